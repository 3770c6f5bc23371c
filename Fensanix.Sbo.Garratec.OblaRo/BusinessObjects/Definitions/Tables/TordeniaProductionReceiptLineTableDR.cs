/*
 * Defines the same three line-level columns as the production issue line class, with identical
 * NAME, TYPE and DESCR values: batch line number and sales order line number as numerics, plus a
 * memo comment. Because the values are identical, one column name refers to the same field on both
 * production documents.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    public static class TordeniaProductionReceiptLineTableDR
    {
        public static class Columns
        {
            public static class BatchLineNumber
            {
                public const string NAME = "U_TORDENIA_DR_BAT_LINENUM";
                public const string DESCR = "Batch line number";
                public const SboFieldType TYPE = SboFieldType.db_Numeric;
            }

            public static class CommentsLine
            {
                public const string NAME = "U_TORDENIA_DR_COMMENTS";
                public const string DESCR = "Comments line";
                public const SboFieldType TYPE = SboFieldType.db_Memo;
            }

            public static class SalesOrderLineNumber
            {
                public const string NAME = "U_TORDENIA_DR_SAL_LINENUM";
                public const string DESCR = "Sales order line number";
                public const SboFieldType TYPE = SboFieldType.db_Numeric;
            }
        }
    }
}
