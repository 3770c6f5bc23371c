/*
 * The SQL queries of the add-on. Callers take a query string, so every value is formatted through
 * SqlCommandHelper.FormatAndEscapeColumnValue (numbers and dates invariant, text quoted). The item and
 * credit note export queries take their DocEntry as parameter @docEntry instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.SqlClient;
using Fensanix.Sbo.Garratec.OblaRo.BusinessObjects;
using Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables;
using Lines = Fensanix.Sbo.Garratec.OblaRo.ViewObjects.Definitions.Views.TordeniaBravetorCreditLinesMultipleVATViewDefinition.Columns;

namespace Fensanix.Sbo.Garratec.OblaRo
{
    /// <summary>
    /// The column aliases set here become element names in the credit note export and the field
    /// names callers read, so renaming an alias changes that output.
    /// </summary>
    public static class SboCommands
    {
        /// <summary>
        /// Formats one value for direct inclusion in the SQL text using the invariant culture,
        /// whatever culture the caller works in.
        /// </summary>
        private static string Value(object value)
        {
            return SqlCommandHelper.FormatAndEscapeColumnValue(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The lines of a goods receipt with their batch, the item's warehouse code and the receipt's custom fields.
        /// </summary>
        public static string GetQueryGetGoodsReceiptData(int docEntry, CultureInfo cultureInfo)
        {
            // Each receipt line joins at most one batch: the lateral subquery takes the OITL/ITL1
            // rows of document type 59 for the same DocEntry and line and keeps the lowest
            // DistNumber. A line spread over several batches therefore shows only that one. The
            // LEFT JOIN ON TRUE keeps lines without a batch, with null DistNumber and ExpDate. The
            // text custom fields are coalesced to empty strings, but U_TORDENIA_RSNC is not.
            return "SELECT T0.\"DocNum\", T0.\"DocDate\", T0.\"Ref2\", T0.\"CardCode\", T1.\"LineNum\", T1.\"ItemCode\", T1.\"Dscription\", T1.\"Quantity\", T1.\"unitMsr\", " +
                "COALESCE(T1.\"U_TORDENIA_QUAN\", '') AS \"U_TORDENIA_QUAN\", COALESCE(T1.\"U_TORDENIA_BATC\", '') AS \"U_TORDENIA_BATC\", COALESCE(T1.\"U_TORDENIA_BBDT\", '') AS \"U_TORDENIA_BBDT\", " +
                "COALESCE(T1.\"U_TORDENIA_QYSC\", '') AS \"U_TORDENIA_QYSC\", COALESCE(T1.\"U_TORDENIA_LUID\", '') AS \"U_TORDENIA_LUID\", T1.\"U_TORDENIA_RSNC\", " +
                "B.\"DistNumber\", B.\"ExpDate\", T1.\"WhsCode\" AS \"TordeniaWhsCode\" " +
                "FROM \"OIGN\" T0 INNER JOIN \"IGN1\" T1 ON T1.\"DocEntry\" = T0.\"DocEntry\" " +
                "LEFT JOIN LATERAL (SELECT N.\"DistNumber\", N.\"ExpDate\" FROM \"OITL\" L0 INNER JOIN \"ITL1\" L1 ON L1.\"LogEntry\" = L0.\"LogEntry\" INNER JOIN \"OBTN\" N ON N.\"AbsEntry\" = L1.\"MdAbsEntry\" " +
                "WHERE L0.\"DocType\" = 59 AND L0.\"DocEntry\" = T1.\"DocEntry\" AND L0.\"DocLine\" = T1.\"LineNum\" ORDER BY N.\"DistNumber\" LIMIT 1) B ON TRUE " +
                "WHERE T0.\"DocEntry\" = " + Value(docEntry) + " ORDER BY T1.\"LineNum\"";
        }

        /// <summary>
        /// An item's master data (OITM) by its DocEntry, taken as parameter @docEntry.
        /// </summary>
        public static string GetQueryGetItemMasterData()
        {
            // SELECT * returns every OITM column, which lets the item export match the
            // TordeniaItemTable columns by name.
            return "SELECT * FROM \"OITM\" WHERE \"DocEntry\" = @docEntry";
        }

        /// <summary>
        /// A sales credit note's header by its DocEntry, taken as parameter @docEntry, with the fields of
        /// TordeniaSalesCreditNoteTable named as their classes.
        /// </summary>
        public static string GetQueryGetSalesCreditNoteHeader()
        {
            // The fixed columns come first, then one column per nested class of
            // TordeniaSalesCreditNoteTable.Columns, with its NAME field as the source and the
            // class name as the alias. For example, a nested class Foo with NAME "U_X" adds "U_X"
            // AS "Foo".
            return "SELECT \"DocNum\", \"DocDate\", \"CardCode\", \"CardName\", \"NumAtCard\", \"DocTotal\", \"VatSum\", \"DocCur\", " +
                String.Join(", ", typeof(TordeniaSalesCreditNoteTable.Columns).GetNestedTypes().Select(c => "\"" + c.GetField("NAME").GetValue(null) + "\" AS \"" + c.Name + "\"")) +
                " FROM \"ORIN\" WHERE \"DocEntry\" = @docEntry";
        }

        /// <summary>
        /// A sales credit note's lines (DocEntry taken as parameter @docEntry) named as the columns of
        /// TordeniaBravetorCreditLinesMultipleVATViewDefinition.
        /// </summary>
        public static string GetQueryGetSalesCreditNoteLines()
        {
            // Each column is aliased to the NAME of the matching view column, and the sixteen
            // placeholders map one to one, in order, to the arguments. Price maps to
            // UnitPriceWithDiscount and PriceBefDi to UnitPrice.
            return String.Format("SELECT T1.\"DocEntry\" AS \"{0}\", T1.\"LineNum\" AS \"{1}\", T0.\"DocNum\" AS \"{2}\", T1.\"BaseEntry\" AS \"{3}\", T1.\"BaseLine\" AS \"{4}\", " +
                "T1.\"ItemCode\" AS \"{5}\", T1.\"Dscription\" AS \"{6}\", T1.\"Quantity\" AS \"{7}\", T1.\"unitMsr\" AS \"{8}\", T1.\"LineTotal\" AS \"{9}\", T1.\"Price\" AS \"{10}\", " +
                "T1.\"VatSum\" AS \"{11}\", T1.\"PriceBefDi\" AS \"{12}\", T1.\"VatGroup\" AS \"{13}\", T1.\"DiscPrcnt\" AS \"{14}\", T1.\"VatPrcnt\" AS \"{15}\" " +
                "FROM \"ORIN\" T0 INNER JOIN \"RIN1\" T1 ON T1.\"DocEntry\" = T0.\"DocEntry\" WHERE T0.\"DocEntry\" = @docEntry ORDER BY T1.\"LineNum\"",
                Lines.DocEntry.NAME, Lines.LineNumber.NAME, Lines.InvoiceNumber.NAME, Lines.OrderNumber.NAME, Lines.OrderLineNumber.NAME, Lines.ItemCode.NAME, Lines.ItemDescripton.NAME,
                Lines.Quantity.NAME, Lines.UOM.NAME, Lines.LineTotal.NAME, Lines.UnitPriceWithDiscount.NAME, Lines.LineVat.NAME, Lines.UnitPrice.NAME, Lines.VAT.NAME, Lines.Discount.NAME, Lines.VATPercent.NAME);
        }

        /// <summary>
        /// Stock on the storage locations of the task's range (and principal), one row per location, item and batch.
        /// </summary>
        public static string GetQueryFindCycleCountTaskLines(TordeniaCycleCountTaskMov task, string isChecked, TordeniaDbConnection conn)
        {
            // Returns one row per bin, item and batch with a nonzero on-hand quantity. LineNum
            // numbers the rows by bin code, item and batch, and ORDER BY 2 sorts by that LineNum.
            // CountedQuantity starts at 0 and Difference starts equal to QuantityOnLocation. A row
            // without a batch gets an empty BatchNumber and key 0. The isChecked text is repeated
            // as the Checked column of every row.
            return "SELECT " + Value(isChecked) + "::varchar AS \"Checked\", (ROW_NUMBER() OVER (ORDER BY T0.\"BinCode\", T1.\"ItemCode\", T3.\"DistNumber\"))::integer AS \"LineNum\", " +
                "T0.\"BinCode\" AS \"LocationCode\", T1.\"ItemCode\", T2.\"ItemName\", COALESCE(T3.\"DistNumber\", '') AS \"BatchNumber\", T3.\"ExpDate\" AS \"ExpiryDate\", " +
                "COALESCE(T1.\"SnBMDAbs\", 0) AS \"ItemTransactionalInfoKey\", 0::numeric AS \"CountedQuantity\", T1.\"OnHandQty\" AS \"QuantityOnLocation\", T1.\"OnHandQty\" AS \"Difference\" " +
                "FROM \"OBIN\" T0 INNER JOIN \"OBBQ\" T1 ON T1.\"BinAbs\" = T0.\"AbsEntry\" INNER JOIN \"OITM\" T2 ON T2.\"ItemCode\" = T1.\"ItemCode\" " +
                "LEFT JOIN \"OBTN\" T3 ON T3.\"AbsEntry\" = T1.\"SnBMDAbs\" " +
                "WHERE T1.\"OnHandQty\" <> 0" + LocationFilter("T0.\"BinCode\"", task) +
                (string.IsNullOrEmpty(task.PrincipalID) ? "" : " AND T2.\"CardCode\" = " + Value(task.PrincipalID)) +
                " ORDER BY 2";
        }

        /// <summary>
        /// Stock picked today from the storage locations of the task's range (and principal, and hours).
        /// </summary>
        public static string GetQueryFindCycleCountTaskLinesTodayPicked(TordeniaCycleCountTaskMov task, string isChecked, TordeniaDbConnection conn)
        {
            // Picked rows are grouped by source location, item, description, batch and key, so
            // several picks of the same stock give one line. On-hand stock is looked up in the bin
            // with that code for the same item and for the batch found by item and DistNumber. IS
            // NOT DISTINCT FROM also matches null to null, so a row without a batch meets bin
            // stock with no SnBMDAbs, and missing stock gives 0. WHERE TRUE lets every filter
            // start with AND. The times compare UpdateTime as an HHMM number: FromTime 800 and
            // ToTime 1200 keep updates from 08:00 to 12:00.
            return "SELECT " + Value(isChecked) + "::varchar AS \"Checked\", (ROW_NUMBER() OVER (ORDER BY T0.\"SrcStorLocCode\", T0.\"ItemCode\", T0.\"BatchNumber\"))::integer AS \"LineNum\", " +
                "T0.\"SrcStorLocCode\" AS \"LocationCode\", T0.\"ItemCode\", T0.\"Dscription\" AS \"ItemName\", COALESCE(T0.\"BatchNumber\", '') AS \"BatchNumber\", " +
                "MAX(T3.\"ExpDate\") AS \"ExpiryDate\", T0.\"ItemTransactionalInfoKey\", 0::numeric AS \"CountedQuantity\", COALESCE(MAX(Q.\"OnHandQty\"), 0) AS \"QuantityOnLocation\", COALESCE(MAX(Q.\"OnHandQty\"), 0) AS \"Difference\" " +
                "FROM \"TORDENIA_MOV_TODAYS_PICKED_STOCK\" T0 LEFT JOIN \"OBTN\" T3 ON T3.\"ItemCode\" = T0.\"ItemCode\" AND T3.\"DistNumber\" = T0.\"BatchNumber\" " +
                "LEFT JOIN (SELECT B.\"BinCode\", Q0.\"ItemCode\", Q0.\"SnBMDAbs\", Q0.\"OnHandQty\" FROM \"OBBQ\" Q0 INNER JOIN \"OBIN\" B ON B.\"AbsEntry\" = Q0.\"BinAbs\") Q " +
                "ON Q.\"BinCode\" = T0.\"SrcStorLocCode\" AND Q.\"ItemCode\" = T0.\"ItemCode\" AND Q.\"SnBMDAbs\" IS NOT DISTINCT FROM T3.\"AbsEntry\" " +
                "WHERE TRUE" + LocationFilter("T0.\"SrcStorLocCode\"", task) +
                (string.IsNullOrEmpty(task.PrincipalID) ? "" : " AND T0.\"CardCode\" = " + Value(task.PrincipalID)) +
                (task.FromTime.HasValue ? " AND TO_CHAR(T0.\"UpdateTime\", 'HH24MI')::integer >= " + Value(task.FromTime.Value) : "") +
                (task.ToTime.HasValue ? " AND TO_CHAR(T0.\"UpdateTime\", 'HH24MI')::integer <= " + Value(task.ToTime.Value) : "") +
                " GROUP BY T0.\"SrcStorLocCode\", T0.\"ItemCode\", T0.\"Dscription\", T0.\"BatchNumber\", T0.\"ItemTransactionalInfoKey\" ORDER BY 2";
        }

        private static string LocationFilter(string column, TordeniaCycleCountTaskMov task)
        {
            // Adds the inclusive bin-code range of the task, skipping each bound that is empty;
            // codes are compared as text, not as numbers.
            return (string.IsNullOrEmpty(task.FromLocation) ? "" : " AND " + column + " >= " + Value(task.FromLocation)) +
                (string.IsNullOrEmpty(task.ToLocation) ? "" : " AND " + column + " <= " + Value(task.ToLocation));
        }

        /// <summary>
        /// The stored lines of a task (none for a task not yet added), only those with a difference when asked.
        /// </summary>
        public static string GetQueryGetAllCycleCountTaskLines(int? docEntry, string isChecked, bool showOnlyDifferences, TordeniaDbConnection conn)
        {
            // Without a docEntry the condition becomes DocEntry = NULL, which matches no row, so a
            // task not yet added gets an empty result with the same columns.
            return "SELECT " + Value(isChecked) + "::varchar AS \"Checked\", T0.\"LineNum\", T0.\"LocationCode\", T0.\"ItemCode\", T0.\"ItemName\", T0.\"BatchNumber\", T0.\"ExpiryDate\", " +
                "COALESCE(T0.\"ItemTransactionalInfoKey\", 0) AS \"ItemTransactionalInfoKey\", T0.\"CountedQuantity\", T0.\"QuantityOnLocation\", T0.\"Difference\" " +
                "FROM \"TORDENIA_CCTL_MOV\" T0 WHERE T0.\"DocEntry\" = " + (docEntry.HasValue ? Value(docEntry.Value) : "NULL") +
                (showOnlyDifferences ? " AND T0.\"Difference\" <> 0" : "") + " ORDER BY T0.\"LineNum\"";
        }

        public static string GetQueryGetCustomerName(string cardCode, TordeniaDbConnection conn)
        {
            // Returns a single CardName column, with no row when the card code is unknown.
            return "SELECT \"CardName\" FROM \"OCRD\" WHERE \"CardCode\" = " + Value(cardCode);
        }

        /// <summary>
        /// The tasks that meet every given filter; the first column is the task's DocEntry, followed by the selected columns.
        /// </summary>
        public static string GetQueryFindCycleCountTask(string fromLocation, string toLocation, int? docEntry, string status, string principalID, string todaysPickedStock,
            string showOnlyDifferences, List<string> selectColumns, TordeniaDbConnection conn)
        {
            // A filter is added only when its value is not null; an empty string still filters, as
            // equality with ''.
            var where = new List<string>();
            Action<string, object> add = (column, value) => { if (value != null) where.Add("T0.\"" + column + "\" = " + Value(value)); };
            add("FromLocation", fromLocation);
            add("ToLocation", toLocation);
            add("DocEntry", docEntry);
            add("DocStatus", status);
            add("PrincipalID", principalID);
            add("TodaysPickedStock", todaysPickedStock);
            add("ShowOnlyDifferences", showOnlyDifferences);
            // Key is always the first column. Each requested column name has its double quotes
            // removed and is then wrapped in quotes, so the name is matched exactly as given,
            // including case.
            return "SELECT T0.\"DocEntry\" AS \"Key\", " + string.Join(", ", selectColumns.Select(c => "T0.\"" + c.Replace("\"", "") + "\"")) +
                " FROM \"TORDENIA_CCTH_MOV\" T0" + (where.Count == 0 ? "" : " WHERE " + string.Join(" AND ", where)) + " ORDER BY T0.\"DocEntry\"";
        }
    }
}
