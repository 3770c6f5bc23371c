/*
 * Reads the rows of one goods receipt, given by its DocEntry, and returns them as an XML
 * stock-update file in memory with a generated file name. Export walks the recordset once. It
 * splits each row's pipe-separated fields into parallel per-entry arrays and builds line data in a
 * dictionary keyed by card code, where each card code holds a sorted dictionary keyed by a
 * composite line key. It then writes one stockUpdateList per card code and serialises the document
 * to UTF-8 bytes. The nested SboGoodsReceiptLineData and Definitions classes hold per-line values
 * and the date format that is shared when expiry dates are stored and written.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using Fensanix.Foundation.Collections;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.BusinessObjects;
using Fensanix.Foundation.Data.Sbo.Extensions.Interfacing;
using Fensanix.Foundation.Data.Sbo.Utilities;
using Fensanix.Foundation.Diagnostics;
using Fensanix.Sbo.Garratec.Data.Extensions.Interfacing;


namespace Fensanix.Sbo.Garratec.OblaRo.Extensions.Interfacing
{
    public class SboGoodsReceiptInterface : ISboGoodsReceiptInterface
    {
        /// <summary>
        /// Returns false, with both out values null, when the query yields no rows. Otherwise it
        /// returns true with the XML bytes and the file name.
        /// </summary>
        public bool Export(Int32 docEntry, out Byte[] fileBytes, out String fileName, TordeniaDbConnection conn)
        {
            var xmlDoc = new XmlDocument();
            fileBytes = null;
            fileName = null;

            String query = SboCommands.GetQueryGetGoodsReceiptData(docEntry, conn.DbCultureInfo);

            using (ISboRecordset sboRs = SboRecordsetHelper.RunQuery(s_log, query, conn))
            {
                if (sboRs.EoF)
                {
                    return false;
                }

                // The name combines the document number with the current time down to hundredths
                // of a second. Two exports of the same document therefore get different names
                // unless they fall in the same hundredth.
                fileName = String.Format("STU_StockTransacties_{0}_{1:yyyyMMddHHmmssff}.XML", sboRs["DocNum"], DateTime.Now);

                // The date and Ref2 are read from the first row only and reused in every header
                // written below.
                DateTime movementDate = sboRs.GetTypedValue<DateTime>("DocDate");

                String transactionRef = Convert.ToString(sboRs["Ref2"]);

                String movementType = Definitions.INTERNAL;



                XmlDeclaration stockUpdateDeclaration = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(stockUpdateDeclaration);

                XmlElement stockUpdateNode = xmlDoc.CreateElement("stockUpdate");
                xmlDoc.AppendChild(stockUpdateNode);

                // The outer key is the card code. The inner sorted dictionary orders lines by
                // their line key, and the key begins with the item description, so lines come out
                // by description rather than by row order.
                TordeniaDictionary<String, TordeniaSortedDictionary<String, SboGoodsReceiptLineData>> cardCodeOrderedLines = new TordeniaDictionary<String, TordeniaSortedDictionary<String, SboGoodsReceiptLineData>>();

                while (!sboRs.EoF)
                {
                    String cardCode = Convert.ToString(sboRs["CardCode"]);
                    if (!cardCodeOrderedLines.ContainsKey(cardCode))
                    {
                        cardCodeOrderedLines.Add(cardCode, new TordeniaSortedDictionary<string, SboGoodsReceiptLineData>());
                    }
                    TordeniaSortedDictionary<string, SboGoodsReceiptLineData> orderedLines = cardCodeOrderedLines[cardCode];

                    // All five fields are split on '|' and read at the same index i. The entry
                    // count of U_TORDENIA_QUAN decides how many entries each row produces. A field
                    // without '|' splits into one element, so a length above 1 marks a
                    // multi-valued field.
                    String[] quantities = Convert.ToString(sboRs["U_TORDENIA_QUAN"]).Split('|');
                    String[] batchNumbers = Convert.ToString(sboRs["U_TORDENIA_BATC"]).Split('|');
                    String[] bestBeforeDates = Convert.ToString(sboRs["U_TORDENIA_BBDT"]).Split('|');
                    String[] qualityStatuses = Convert.ToString(sboRs["U_TORDENIA_QYSC"]).Split('|');
                    String[] logicalUnitsId = Convert.ToString(sboRs["U_TORDENIA_LUID"]).Split('|');

                    // Maps logical unit ids to custom batch names. It is looked up below for each
                    // entry's parsed id.
                    TordeniaDictionary<Int32, String> customBatchNumbers = SboWarehouseTransferInterface.GetCustomBatchNumbers(logicalUnitsId, conn);


                    for (int i = 0; i < quantities.Length; i++)
                    {
                        #region Line information

                        Int32 lineNr = Convert.ToInt32(sboRs["LineNum"]);
                        String itemCode = Convert.ToString(sboRs["ItemCode"]);
                        String itemDescription = Convert.ToString(sboRs["Dscription"]);
                        // With several batch entries, entry i is used, falling back to the row's
                        // DistNumber when that entry is empty. With a single entry, DistNumber is
                        // always used.
                        String batchNr = batchNumbers.Length > 1 ? (String.IsNullOrEmpty(batchNumbers[i]) ? Convert.ToString(sboRs["DistNumber"]) : batchNumbers[i]) : Convert.ToString(sboRs["DistNumber"]);

                        String customBatch = null;
                        Int32? logicalUnitId = null;
                        Int32 logicalUnitIdInt;
                        // A multi-valued LUID field gives each entry its own id; otherwise every
                        // entry shares the first one. Text that is not an integer leaves the id
                        // null, so no custom batch is found.
                        if (Int32.TryParse((logicalUnitsId.Length > 1 ? logicalUnitsId[i] : logicalUnitsId[0]), out logicalUnitIdInt))
                        {
                            logicalUnitId = logicalUnitIdInt;
                        }


                        if (logicalUnitId.HasValue && customBatchNumbers.ContainsKey(logicalUnitId.Value))
                        {
                            customBatch = customBatchNumbers[logicalUnitId.Value];
                        }

                        // Multi-valued entries are parsed with the invariant culture, so "2.5|1"
                        // yields 2.5 and 1. A single entry takes the row's Quantity column
                        // instead.
                        Double quantity = quantities.Length > 1 ? Convert.ToDouble(quantities[i], CultureInfo.InvariantCulture) : Convert.ToDouble(sboRs["Quantity"]);

                        // The key includes the document line number and the custom batch, so only
                        // entries of the same receipt line can merge. An empty expiry part is used
                        // when the date field is single-valued.
                        String linekey = String.Format("{0}/{1}/{2}/{3}/{4}/{5}/{6}", itemDescription, (bestBeforeDates.Length > 1 ? bestBeforeDates[i] : ""), batchNr, qualityStatuses[i], itemCode, lineNr, customBatch);


                        // An entry whose key already exists is merged into that line. For example,
                        // entries "5|3" with equal keys become one line of 8.
                        if (orderedLines.ContainsKey(linekey))
                        {
                            orderedLines[linekey].Quantity += quantity;
                        }
                        else
                        {
                            var lineData = new SboGoodsReceiptLineData();
                            lineData.ItemCode = itemCode;
                            lineData.ItemDescr = itemDescription;
                            lineData.BatchNr = batchNr;
                            lineData.CustomBatch = customBatch;                            
                            // Entry i's date is used only when batches and dates are multi-valued
                            // and entry i's batch is non-empty. Otherwise the row's ExpDate is
                            // formatted as yyyyMMdd, or left empty when it is null.
                            lineData.BestBeforeDate = batchNumbers.Length > 1 && bestBeforeDates.Length > 1 ? (String.IsNullOrEmpty(batchNumbers[i]) ? (sboRs.GetTypedValue<DateTime?>("ExpDate").HasValue ? sboRs.GetTypedValue<DateTime?>("ExpDate").Value.ToString(Definitions.DATE_FORMAT) : "") : bestBeforeDates[i]) : (sboRs.GetTypedValue<DateTime?>("ExpDate").HasValue ? sboRs.GetTypedValue<DateTime?>("ExpDate").Value.ToString(Definitions.DATE_FORMAT) : "");
                            lineData.Quantity = quantity;
                            lineData.Uom = Convert.ToString(sboRs["unitMsr"]);
                            lineData.WhsCode = Convert.ToString(sboRs["TordeniaWhsCode"]);
                            lineData.QualityStatusCode = qualityStatuses[i];
                            
                            // An empty or missing reason code becomes "SD".
                            String reasonCode = Convert.ToString(sboRs["U_TORDENIA_RSNC"]);
                            if (String.IsNullOrEmpty(reasonCode))
                            {
                                reasonCode = "SD";
                            }
                            lineData.ReasonCode = reasonCode;

                            orderedLines.Add(linekey, lineData);
                        }

                        #endregion
                    }
                    sboRs.MoveNext();
                }

                // Each card code becomes its own stockUpdateList, with a header carrying the card
                // code as localPrincipalID.
                foreach (var principalId in cardCodeOrderedLines.Keys)
                {
                    XmlElement stockUpdatesNode = xmlDoc.CreateElement("stockUpdateList");
                    stockUpdateNode.AppendChild(stockUpdatesNode);
                    
                    XmlElement headerNode = xmlDoc.CreateElement("stockUpdateHeader");
                    stockUpdatesNode.AppendChild(headerNode);

                    XmlElement node = xmlDoc.CreateElement("localPrincipalID");
                    headerNode.AppendChild(node);
                    node.AppendChild(xmlDoc.CreateTextNode(principalId));

                    node = xmlDoc.CreateElement("DocDate");
                    headerNode.AppendChild(node);
                    // The document date is written as yyyyMMdd, the same pattern as expiry dates.
                    node.AppendChild(xmlDoc.CreateTextNode(String.Format("{0:yyyyMMdd}", movementDate)));

                    node = xmlDoc.CreateElement("transactionReference");
                    headerNode.AppendChild(node);
                    node.AppendChild(xmlDoc.CreateTextNode(transactionRef));

                    node = xmlDoc.CreateElement("transactionType");
                    headerNode.AppendChild(node);
                    node.AppendChild(xmlDoc.CreateTextNode(movementType));

                    XmlElement lineListNode = xmlDoc.CreateElement("stockUpdateLineList");
                    stockUpdatesNode.AppendChild(lineListNode);

                    foreach (var line in cardCodeOrderedLines[principalId].Values)
                    {                        
                        
                        XmlElement lineNode = xmlDoc.CreateElement("stockUpdateLine");
                        lineListNode.AppendChild(lineNode);
                        
                        node = xmlDoc.CreateElement("sku");
                        lineNode.AppendChild(node);
                        node.AppendChild(xmlDoc.CreateTextNode(line.ItemCode));

                        node = xmlDoc.CreateElement("quantity");
                        lineNode.AppendChild(node);
                        // XmlConvert writes the double culture-independently, so 2.5 is always
                        // written as "2.5", never "2,5".
                        node.AppendChild(xmlDoc.CreateTextNode(XmlConvert.ToString(line.Quantity)));

                        node = xmlDoc.CreateElement("expiryDate");
                        lineNode.AppendChild(node);
                        if (!String.IsNullOrEmpty(line.BestBeforeDate))
                        {
                            // The stored text is parsed and re-formatted with the same pattern. A
                            // value not matching yyyyMMdd makes ParseExact throw a
                            // FormatException.
                            node.AppendChild(xmlDoc.CreateTextNode(DateTime.ParseExact(line.BestBeforeDate, Definitions.DATE_FORMAT, null).ToString(Definitions.DATE_FORMAT)));
                        }
                        else
                        {
                            // A missing expiry date still produces an expiryDate element, with
                            // empty text.
                            node.AppendChild(xmlDoc.CreateTextNode(""));
                        }

                        node = xmlDoc.CreateElement("uom");
                        lineNode.AppendChild(node);
                        node.AppendChild(xmlDoc.CreateTextNode(line.Uom));

                        node = xmlDoc.CreateElement("batch");
                        lineNode.AppendChild(node);
                        node.AppendChild(xmlDoc.CreateTextNode(line.BatchNr));

                        node = xmlDoc.CreateElement("customBatchName");
                        lineNode.AppendChild(node);
                        // Falls back to the batch number when no custom batch name was found.
                        node.AppendChild(xmlDoc.CreateTextNode(String.IsNullOrEmpty(line.CustomBatch) ? line.BatchNr : line.CustomBatch));

                        node = xmlDoc.CreateElement("oldStatus");
                        lineNode.AppendChild(node);
                        node.AppendChild(xmlDoc.CreateTextNode(""));

                        node = xmlDoc.CreateElement("newStatus");
                        lineNode.AppendChild(node);
                        node.AppendChild(xmlDoc.CreateTextNode(line.QualityStatusCode));

                        node = xmlDoc.CreateElement("reasonCode");
                        lineNode.AppendChild(node);
                        node.AppendChild(xmlDoc.CreateTextNode(line.ReasonCode));

                        node = xmlDoc.CreateElement("UpdateType");
                        lineNode.AppendChild(node);
                        node.AppendChild(xmlDoc.CreateTextNode("QP"));

                        node = xmlDoc.CreateElement("fromStorageLocation");
                        lineNode.AppendChild(node);
                        // The warehouse of the receipt line the entry came from.
                        node.AppendChild(xmlDoc.CreateTextNode(line.WhsCode));

                        node = xmlDoc.CreateElement("toStorageLocation");
                        lineNode.AppendChild(node);

                    }

                }
            }
            // The document is saved through a writer into memory. The writer is flushed before
            // ToArray so that the returned bytes hold the full XML.
            MemoryStream ms = new MemoryStream(16384);
            using (XmlTextWriter tw = new XmlTextWriter(ms, Encoding.UTF8))
            {
                xmlDoc.Save(tw);
                tw.Flush();
                fileBytes = ms.ToArray();
                tw.Close();
            }

            return true;
        }

        /// <summary>
        /// Logger for this class, handed to RunQuery when the goods receipt query runs.
        /// </summary>
        private static readonly ILog s_log = LogProvider.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        #region SboGoodsReceiptLineData

        /// <summary>
        /// Holds one merged output line. Quantity is the only field that changes after creation,
        /// when later entries with the same key are added to it.
        /// </summary>
        private class SboGoodsReceiptLineData
        {
            public String ItemCode;
            public String ItemDescr;
            public String BatchNr;
            public String BestBeforeDate;
            public Double Quantity;
            public String Uom;
            public String QualityStatusCode;
            public String ReasonCode;
            public String CustomBatch;
            public String WhsCode;
        }

        #endregion

        private static class Definitions
        {
            /// <summary>
            /// Used both for building expiry dates from ExpDate and for parsing them again when the
            /// XML is written.
            /// </summary>
            public const String DATE_FORMAT = "yyyyMMdd";
            public const String INTERNAL = "Internal";              
        }
    }


}
