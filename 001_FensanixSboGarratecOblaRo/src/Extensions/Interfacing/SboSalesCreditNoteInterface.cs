using System;
using System.Globalization;
using System.Text;
using System.Xml;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.Extensions.Interfacing;
using Fensanix.Sbo.Garratec.OblaRo.ViewObjects.Definitions.Views;
using Lines = Fensanix.Sbo.Garratec.OblaRo.ViewObjects.Definitions.Views.TordeniaBravetorCreditLinesMultipleVATViewDefinition.Columns;

namespace Fensanix.Sbo.Garratec.OblaRo.Extensions.Interfacing
{
    /// <summary>
    /// Exports one sales credit note (ORIN) as an XML file: its header and its lines with the fields of
    /// TordeniaBravetorCreditLinesMultipleVATViewDefinition.
    /// </summary>
    public class SboSalesCreditNoteInterface : ISboExportInterface
    {
        public bool Export(Int32 docEntry, out Byte[] fileBytes, out String fileName, TordeniaDbConnection conn)
        {
            fileBytes = null;
            fileName = null;
            var xmlDoc = new XmlDocument();
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));
            XmlElement creditNote = xmlDoc.CreateElement("creditNote");
            using (var cmd = conn.CreateCommand("SELECT \"DocNum\", \"DocDate\", \"CardCode\", \"CardName\", \"NumAtCard\", \"DocTotal\", \"VatSum\", \"DocCur\" FROM \"ORIN\" WHERE \"DocEntry\" = @docEntry"))
            {
                cmd.Parameters.AddWithValue("docEntry", docEntry);
                using (var reader = cmd.ExecuteReader())
                {
                    if (!reader.Read())
                    {
                        return false;
                    }
                    xmlDoc.AppendChild(creditNote);
                    XmlElement header = Append(creditNote, "header", null);
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        Append(header, reader.GetName(i), reader[i]);
                    }
                    fileName = String.Format("CN_{0}_{1:yyyyMMddHHmmssff}.XML", reader["DocNum"], DateTime.Now);
                }
            }
            XmlElement lines = Append(creditNote, "lines", null);
            using (var cmd = conn.CreateCommand(String.Format("SELECT T1.\"DocEntry\" AS \"{0}\", T1.\"LineNum\" AS \"{1}\", T0.\"DocNum\" AS \"{2}\", T1.\"BaseEntry\" AS \"{3}\", T1.\"BaseLine\" AS \"{4}\", " +
                "T1.\"ItemCode\" AS \"{5}\", T1.\"Dscription\" AS \"{6}\", T1.\"Quantity\" AS \"{7}\", T1.\"unitMsr\" AS \"{8}\", T1.\"LineTotal\" AS \"{9}\", T1.\"Price\" AS \"{10}\", " +
                "T1.\"VatSum\" AS \"{11}\", T1.\"PriceBefDi\" AS \"{12}\", T1.\"VatGroup\" AS \"{13}\", T1.\"DiscPrcnt\" AS \"{14}\", T1.\"VatPrcnt\" AS \"{15}\" " +
                "FROM \"ORIN\" T0 INNER JOIN \"RIN1\" T1 ON T1.\"DocEntry\" = T0.\"DocEntry\" WHERE T0.\"DocEntry\" = @docEntry ORDER BY T1.\"LineNum\"",
                Lines.DocEntry.NAME, Lines.LineNumber.NAME, Lines.InvoiceNumber.NAME, Lines.OrderNumber.NAME, Lines.OrderLineNumber.NAME, Lines.ItemCode.NAME, Lines.ItemDescripton.NAME,
                Lines.Quantity.NAME, Lines.UOM.NAME, Lines.LineTotal.NAME, Lines.UnitPriceWithDiscount.NAME, Lines.LineVat.NAME, Lines.UnitPrice.NAME, Lines.VAT.NAME, Lines.Discount.NAME, Lines.VATPercent.NAME)))
            {
                cmd.Parameters.AddWithValue("docEntry", docEntry);
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        XmlElement line = Append(lines, "line", null);
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            Append(line, reader.GetName(i), reader[i]);
                        }
                    }
                }
            }
            fileBytes = Encoding.UTF8.GetBytes(xmlDoc.OuterXml);
            return true;
        }

        private static XmlElement Append(XmlElement parent, String name, Object value)
        {
            XmlElement node = parent.OwnerDocument.CreateElement(name);
            if (value != null)
            {
                node.InnerText = value is DateTime d ? d.ToString("yyyyMMdd", CultureInfo.InvariantCulture) : value is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : Convert.ToString(value);
            }
            parent.AppendChild(node);
            return node;
        }
    }
}
