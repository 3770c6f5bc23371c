namespace Fensanix.Sbo.Garratec.OblaRo.Extensions.Interfacing
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Xml;
    using Fensanix.Foundation.Core;
    using Fensanix.Foundation.Diagnostics;
    using Fensanix.Foundation.Data.Sbo.BusinessObjects;
    using Fensanix.Foundation.Data.Sbo.Utilities;
    using Fensanix.Foundation.Data.Sbo;
    using Fensanix.Sbo.Garratec.Data.Extensions.Interfacing;

    /// <summary>
    /// Goods Receipt serializer to XML format used by OblaRo.
    /// </summary>
    public class SboGoodsReceiptInterface : ISboGoodsReceiptInterface
    {
        private static readonly ILog s_log = LogProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Definitions used in the serializer.
        /// </summary>
        private static class Definitions
        {
            /// <summary>
            /// Format of date in XML.
            /// </summary>
            public const string DATE_FORMAT = "yyyyMMdd";
        }

        private class SboGoodsReceiptLineData
        {
            public string ItemCode;
            public string ItemDescr;
            public string BatchNr;
            public string BestBeforeDate;
            public double Quantity;
            public string Uom;
            public string QualityStatusCode;
            public string ReasonCode;
        }

        /// <summary>
        /// Export the document data used in interfacing process.
        /// </summary>
        /// <param name="docEntry">DocEntry value of the document.</param>
        /// <param name="fileBytes">After successful export the output array contains the XML data converted to byte array.</param>
        /// <param name="fileName">After successful export the output contains the name of XML file with data.</param>
        /// <param name="conn">Connection object.</param>
        /// <returns>True if the export was successful, otherwise false.</returns>
        public bool Export(int docEntry, out byte[] fileBytes, out string fileName, TordeniaDbConnection conn)
        {
            var xmlDoc = new XmlDocument();
            fileBytes = null;
            fileName = null;

            //// Get data for the OblaRo Goods receipt
            var qry = SboCommands.GetQueryGetGoodsReceiptData(docEntry, conn.DbCultureInfo);
            using (var rs = SboRecordsetHelper.RunQuery(s_log, qry, conn))
            {
                if (rs.EoF)
                {
                    return false;
                }

                //// Export XML data.
                //// <?xml version="1.0" encoding="UTF-8"?>
                //// <stockUpdate>
                ////      <stockUpdateList>
                ////          <stockUpdateHeader>
                ////              <localPrincipalID>{{ business partner code }}</localPrincipalID>
                ////              <DocDate>{{ date in yyyyMMdd format }}</DocDate>
                ////          </stockUpdateHeader>
                ////          <stockUpdateLineList>
                ////              <stockUpdateLine>
                ////                  <sku>{{code of article}}</sku>
                ////                  <quantity>{{quantity of article}}</quantity>
                ////                  <expiryDate>{{date in yyyyMMdd format}}</expiryDate>
                ////                  <uom>{{unit of measure}}</uom>
                ////                  <batch>{{batch number}}</batch>
                ////                  <oldStatus></oldStatus>
                ////                  <newStatus>{{quality status}}</newStatus>
                ////                  <reasonCode>{{reason code, SD by default}}</reasonCode>
                ////                  <UpdateType>QP</UpdateType>
                ////                  <fromStorageLocation>{{warehouse code}}</fromStorageLocation>
                ////                  <toStorageLocation></toStorageLocation>
                ////              </stockUpdateLine>
                ////          </stockUpdateLineList>
                ////     </stockUpdateList>
                //// </stockUpdate>

                //// Fill data into the XML
                fileName = string.Format("STU_StockTransacties_{0}_{1:yyyyMMddHHmmssff}.XML", rs["DocNum"], DateTime.Now);
                var docDate = rs.GetTypedValue<DateTime>("DocDate");
                var xmlDeclar = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmlDoc.AppendChild(xmlDeclar);
                var root = xmlDoc.CreateElement("stockUpdate");
                xmlDoc.AppendChild(root);
                var stockUpdateList = new Dictionary<string, SortedDictionary<string, SboGoodsReceiptLineData>>();
                while (!rs.EoF)
                {
                    var tordeniaWhsCode = Convert.ToString(rs["CardCode"]);
                    if (!stockUpdateList.ContainsKey(tordeniaWhsCode))
                    {
                        stockUpdateList.Add(tordeniaWhsCode, new SortedDictionary<string, SboGoodsReceiptLineData>());
                    }

                    var intfLines = stockUpdateList[tordeniaWhsCode];
                    var arrQty = Convert.ToString(rs["U_TORDENIA_QUAN"]).Split('|');
                    var arrBatc = Convert.ToString(rs["U_TORDENIA_BATC"]).Split('|');
                    var arrBbdt = Convert.ToString(rs["U_TORDENIA_BBDT"]).Split('|');
                    var arrQysc = Convert.ToString(rs["U_TORDENIA_QYSC"]).Split('|');
                    for (var i = 0; i < arrQty.Length; i++)
                    {
                        var lineNum = Convert.ToInt32(rs["LineNum"]);
                        var itemCode = Convert.ToString(rs["ItemCode"]);
                        var itemDescr = Convert.ToString(rs["Dscription"]);
                        var qty = arrQty.Length > 1 ? Convert.ToDouble(arrQty[i], CultureInfo.InvariantCulture) : Convert.ToDouble(rs["Quantity"]);
                        var key = string.Format("{0}/{1}/{2}/{3}/{4}/{5}", itemDescr, arrBbdt.Length > 1 ? arrBbdt[i] : string.Empty, arrBatc.Length > 1 ? arrBatc[i] : string.Empty, arrQysc[i], itemCode, lineNum);
                        if (intfLines.ContainsKey(key) && arrQty.Length > 1 && arrBatc.Length > 1 && arrBbdt.Length > 1)
                        {
                            // NOTE - Potential issue. In case that multi batches are splitted to several lines in GRPO the export sums and creates only one interface line. If for some reason batch and/or exp date wil not be send it must be corrected!
                            intfLines[key].Quantity += qty;
                        }
                        else
                        {
                            var data = new SboGoodsReceiptLineData();
                            data.ItemCode = itemCode;
                            data.ItemDescr = itemDescr;
                            data.BatchNr = arrBatc.Length > 1 ? (string.IsNullOrEmpty(arrBatc[i]) ? Convert.ToString(rs["DistNumber"]) : arrBatc[i]) : Convert.ToString(rs["DistNumber"]);
                            data.BestBeforeDate = arrBatc.Length > 1 ? (string.IsNullOrEmpty(arrBatc[i]) ? (rs.GetTypedValue<DateTime?>("ExpDate").HasValue ? rs.GetTypedValue<DateTime?>("ExpDate").Value.ToString(Definitions.DATE_FORMAT) : string.Empty) : arrBbdt[i]) : (rs.GetTypedValue<DateTime?>("ExpDate").HasValue ? rs.GetTypedValue<DateTime?>("ExpDate").Value.ToString(Definitions.DATE_FORMAT) : string.Empty);
                            data.Quantity = qty;
                            data.Uom = Convert.ToString(rs["unitMsr"]);
                            data.QualityStatusCode = arrQysc[i];
                            var reasonCode = Convert.ToString(rs["U_TORDENIA_RSNC"]);
                            if (string.IsNullOrEmpty(reasonCode))
                            {
                                reasonCode = "SD";
                            }

                            data.ReasonCode = reasonCode;
                            intfLines.Add(key, data);
                        }
                    }

                    rs.MoveNext();
                }

                foreach (var key in stockUpdateList.Keys)
                {
                    var stockUpdateNode = xmlDoc.CreateElement("stockUpdateList");
                    root.AppendChild(stockUpdateNode);
                    var headerNode = xmlDoc.CreateElement("stockUpdateHeader");
                    stockUpdateNode.AppendChild(headerNode);
                    var headerNodeChild = xmlDoc.CreateElement("localPrincipalID");
                    headerNode.AppendChild(headerNodeChild);
                    headerNodeChild.AppendChild(xmlDoc.CreateTextNode(key));
                    headerNodeChild = xmlDoc.CreateElement("DocDate");
                    headerNode.AppendChild(headerNodeChild);
                    headerNodeChild.AppendChild(xmlDoc.CreateTextNode(string.Format("{0:yyyyMMdd}", docDate)));
                    var lineListNode = xmlDoc.CreateElement("stockUpdateLineList");
                    stockUpdateNode.AppendChild(lineListNode);

                    var intfLines = stockUpdateList[key];
                    foreach (var data in intfLines.Values)
                    {
                        var lineNode = xmlDoc.CreateElement("stockUpdateLine");
                        lineListNode.AppendChild(lineNode);
                        var lineNodeChild = xmlDoc.CreateElement("sku");
                        lineNode.AppendChild(lineNodeChild);
                        lineNodeChild.AppendChild(xmlDoc.CreateTextNode(data.ItemCode));
                        lineNodeChild = xmlDoc.CreateElement("quantity");
                        lineNode.AppendChild(lineNodeChild);
                        lineNodeChild.AppendChild(xmlDoc.CreateTextNode(XmlConvert.ToString(data.Quantity)));
                        lineNodeChild = xmlDoc.CreateElement("expiryDate");
                        lineNode.AppendChild(lineNodeChild);
                        if (!string.IsNullOrEmpty(data.BestBeforeDate))
                        {
                            lineNodeChild.AppendChild(xmlDoc.CreateTextNode(DateTime.ParseExact(data.BestBeforeDate, Definitions.DATE_FORMAT, null).ToString(Definitions.DATE_FORMAT)));
                        }
                        else
                        {
                            lineNodeChild.AppendChild(xmlDoc.CreateTextNode(string.Empty));
                        }

                        lineNodeChild = xmlDoc.CreateElement("uom");
                        lineNode.AppendChild(lineNodeChild);
                        lineNodeChild.AppendChild(xmlDoc.CreateTextNode(data.Uom));
                        lineNodeChild = xmlDoc.CreateElement("batch");
                        lineNode.AppendChild(lineNodeChild);
                        lineNodeChild.AppendChild(xmlDoc.CreateTextNode(data.BatchNr));
                        lineNodeChild = xmlDoc.CreateElement("oldStatus");
                        lineNode.AppendChild(lineNodeChild);
                        lineNodeChild.AppendChild(xmlDoc.CreateTextNode(string.Empty));
                        lineNodeChild = xmlDoc.CreateElement("newStatus");
                        lineNode.AppendChild(lineNodeChild);
                        lineNodeChild.AppendChild(xmlDoc.CreateTextNode(data.QualityStatusCode));
                        lineNodeChild = xmlDoc.CreateElement("reasonCode");
                        lineNode.AppendChild(lineNodeChild);
                        lineNodeChild.AppendChild(xmlDoc.CreateTextNode(data.ReasonCode));
                        lineNodeChild = xmlDoc.CreateElement("UpdateType");
                        lineNode.AppendChild(lineNodeChild);
                        lineNodeChild.AppendChild(xmlDoc.CreateTextNode("QP"));
                        lineNodeChild = xmlDoc.CreateElement("fromStorageLocation");
                        lineNode.AppendChild(lineNodeChild);
                        lineNodeChild.AppendChild(xmlDoc.CreateTextNode(rs.GetTypedValue<string>("TordeniaWhsCode")));
                        lineNodeChild = xmlDoc.CreateElement("toStorageLocation");
                        lineNode.AppendChild(lineNodeChild);
                    }
                }
            }

            //// Create array of bytes - with data of the encoded XML data
            using (var ms = new MemoryStream(1024 * 16))
            {
                using (var writer = new XmlTextWriter(ms, System.Text.Encoding.UTF8))
                {
                    xmlDoc.Save(writer);
                    writer.Flush();
                    fileBytes = ms.ToArray();
                    return true;
                }
            }
        }
    }
}
