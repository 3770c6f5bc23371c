/*
 * Names three per-line columns for production issue lines: two numeric line references and a memo
 * comment. The same NAME values appear in the receipt, purchase order and delivery line classes,
 * so a change here has to be repeated there or one column name would carry different definitions
 * across document types.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    public static class TordeniaProductionIssueLineTableDR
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
