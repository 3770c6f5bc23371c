/*
 * Sales order line user-defined columns: two float line numbers and one free-text comment, using
 * exactly the same constants as TordeniaSalesReturnLineTableDR. Only the class they sit in tells
 * the two sets apart.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    public static class TordeniaSalesOrderLineTable
    {
        public static class Columns
        {
            public static class BatchLineNumber
            {
                public const string NAME = "U_TORDENIA_DR_BAT_LINENUM";
                public const string DESCR = "Batch line number";
                /// <summary>
                /// Line numbers are stored as st_Float with no SIZE, like the other numeric columns
                /// in these definitions.
                /// </summary>
                public const SboFieldType TYPE = SboFieldType.st_Float;
            }

            public static class CommentsLine
            {
                public const string NAME = "U_TORDENIA_DR_COMMENTS";
                public const string DESCR = "Comments line";
                public const SboFieldType TYPE = SboFieldType.st_Text;
            }

            public static class SalesOrderLineNumber
            {
                public const string NAME = "U_TORDENIA_DR_SAL_LINENUM";
                public const string DESCR = "Sales order line number";
                public const SboFieldType TYPE = SboFieldType.st_Float;
            }
        }
    }
}
