/*
 * Declares delivery line columns: the batch line number, sales order line number and comment
 * columns shared with other line classes, plus a Basware SKU column that appears only here.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    public static class TordeniaSalesDeliveryLineTable
    {
        public static class Columns
        {
            public static class BaswareSKU
            {
                public const string NAME = "U_TORDENIA_MOV_BSKU";
                public const string DESCR = "Basware SKU";
                /// <summary>
                /// Stored as text of up to 50 characters, so SKUs with letters or leading zeros are
                /// kept as given.
                /// </summary>
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                public const int SIZE = 50;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.st_Quantity;
            }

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
                /// <summary>
                /// A memo column with no size constant, for free-text line comments.
                /// </summary>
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
