/*
 * Builds an XML export of one item master record. Export reads the OITM row for the DocEntry
 * through the SboCommands query and writes its code and name as sku and description. It then adds
 * one element for each nested column class of TordeniaItemTable.Columns whose NAME matches a
 * returned column. AppendField formats each value with the invariant culture, so numbers and dates
 * do not depend on the machine's culture. The result is returned as UTF-8 bytes, with a file name
 * built from the item code and the current time.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.Extensions.Interfacing;
using Fensanix.Sbo.Garratec.Data.Extensions.Interfacing;
using Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.OblaRo.Extensions.Interfacing
{
    /// <summary>
    /// Exports one item (OITM, by its DocEntry) as an XML file with its code, name and the item fields of
    /// TordeniaItemTable.
    /// </summary>
    public class SboItemMaserDataInterface : ISboItemMasterDataInterface
    {
        /// <summary>
        /// Returns false with both outputs null when no OITM row has the DocEntry; otherwise it
        /// returns true with the bytes and the name set.
        /// </summary>
        public bool Export(Int32 docEntry, out Byte[] fileBytes, out String fileName, TordeniaDbConnection conn)
        {
            fileBytes = null;
            fileName = null;
            var xmlDoc = new XmlDocument();
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null));
            using (var cmd = conn.CreateCommand(SboCommands.GetQueryGetItemMasterData()))
            {
                cmd.Parameters.AddWithValue("docEntry", docEntry);
                using (var reader = cmd.ExecuteReader())
                {
                    // Only the first returned row is exported.
                    if (!reader.Read())
                    {
                        return false;
                    }
                    XmlElement item = xmlDoc.CreateElement("item");
                    xmlDoc.AppendChild(item);
                    AppendField(item, "sku", reader["ItemCode"]);
                    AppendField(item, "description", reader["ItemName"]);
                    // Each nested type of TordeniaItemTable.Columns counts as one column: its
                    // static NAME field holds the database column name, and the element is named
                    // after the nested class itself. Every nested type must have that field, or
                    // GetField returns null and the call throws.
                    foreach (Type column in typeof(TordeniaItemTable.Columns).GetNestedTypes())
                    {
                        String name = (String)column.GetField("NAME").GetValue(null);
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            // The comparison is case-sensitive, so NAME must match the column name
                            // exactly as the reader reports it; a column the query does not return
                            // adds no element.
                            if (reader.GetName(i) == name)
                            {
                                AppendField(item, column.Name, reader[i]);
                            }
                        }
                    }
                    // The name is built while the reader is still open; the format gives 16 digits
                    // of local time, down to hundredths of a second.
                    fileName = String.Format("ITM_{0}_{1:yyyyMMddHHmmssff}.XML", reader["ItemCode"], DateTime.Now);
                }
            }
            // OuterXml includes the declaration added at the start, and GetBytes writes no byte
            // order mark.
            fileBytes = Encoding.UTF8.GetBytes(xmlDoc.OuterXml);
            return true;
        }

        private static void AppendField(XmlElement parent, String name, Object value)
        {
            XmlElement node = parent.OwnerDocument.CreateElement(name);
            // Formattable values use the invariant culture, so a decimal 1234.5 becomes "1234.5"
            // and not "1234,5"; other values, including DBNull, go through Convert.ToString, which
            // gives an empty string for DBNull.
            node.InnerText = value is IFormattable f ? f.ToString(null, System.Globalization.CultureInfo.InvariantCulture) : Convert.ToString(value);
            parent.AppendChild(node);
        }
    }
}
