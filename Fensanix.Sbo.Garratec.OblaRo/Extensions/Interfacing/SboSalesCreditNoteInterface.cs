/*
 * Builds an XML export of one sales credit note. The creditNote root holds a header element filled
 * from the header query and a lines element with one line element for each row of the lines query;
 * both queries come from SboCommands with the DocEntry bound as @docEntry. Every column becomes a
 * child element named after the column the query returns, so the element names follow the aliases
 * set in those queries. The header query must run first, because it decides whether anything is
 * exported and supplies DocNum for the file name.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.Extensions.Interfacing;
using Fensanix.Sbo.Garratec.Data.Extensions.Interfacing;

namespace Fensanix.Sbo.Garratec.OblaRo.Extensions.Interfacing
{
    /// <summary>
    /// Exports one sales credit note (ORIN) as an XML file: its header and its lines with the fields of
    /// TordeniaBravetorCreditLinesMultipleVATViewDefinition.
    /// </summary>
    public class SboSalesCreditNoteInterface : ISboSalesCreditNoteInterface
    {
        public bool Export(Int32 docEntry, out Byte[] fileBytes, out String fileName, TordeniaDbConnection conn)
        {
            fileBytes = null;
            fileName = null;
            var xmlDoc = new XmlDocument();
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));
            // The root is created here but attached only once a header row exists, so a missing
            // credit note returns false with no document body.
            XmlElement creditNote = xmlDoc.CreateElement("creditNote");
            using (var cmd = conn.CreateCommand(SboCommands.GetQueryGetSalesCreditNoteHeader()))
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
                    // Each header column becomes an element named after its alias; an alias that
                    // is not a valid XML name makes CreateElement throw.
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        Append(header, reader.GetName(i), reader[i]);
                    }
                    // The file is named by DocNum, not DocEntry: CN_, the DocNum, then 16 digits
                    // of local time down to hundredths of a second.
                    fileName = String.Format("CN_{0}_{1:yyyyMMddHHmmssff}.XML", reader["DocNum"], DateTime.Now);
                }
            }
            // The lines element is added even when the note has no lines, and then stays empty.
            XmlElement lines = Append(creditNote, "lines", null);
            // The header reader has already been disposed at this point, because both queries run
            // on the same connection.
            using (var cmd = conn.CreateCommand(SboCommands.GetQueryGetSalesCreditNoteLines()))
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

        /// <summary>
        /// Returns the new element so that callers can nest the header, lines and line elements
        /// under it.
        /// </summary>
        private static XmlElement Append(XmlElement parent, String name, Object value)
        {
            XmlElement node = parent.OwnerDocument.CreateElement(name);
            // A null value, as passed for the container elements, leaves the element empty; a
            // DBNull column value goes through Convert.ToString and also ends up empty.
            if (value != null)
            {
                // A DateTime is written as yyyyMMdd, so any time part is dropped; other
                // formattable values use the invariant culture, so a VatSum of 19.5 stays "19.5".
                node.InnerText = value is DateTime d ? d.ToString("yyyyMMdd", CultureInfo.InvariantCulture) : value is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : Convert.ToString(value);
            }
            parent.AppendChild(node);
            return node;
        }
    }
}
