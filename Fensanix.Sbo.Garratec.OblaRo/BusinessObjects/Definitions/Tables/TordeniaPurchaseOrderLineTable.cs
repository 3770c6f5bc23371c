/*
 * Declares purchase order line columns: the three line fields shared with production and delivery
 * lines, two numeric sample fields and a text serial number. The shared ones reuse the same NAME
 * values as those classes. Among the classes here, the sample and serial columns appear only on
 * this one.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    public static class TordeniaPurchaseOrderLineTable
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

            public static class DocSample
            {
                public const string NAME = "U_MOV_DOC_SAMPLE";
                public const string DESCR = "Doc sample";
                /// <summary>
                /// DocSample and LabSample are plain numerics with no size or subtype, and differ
                /// only in NAME and DESCR.
                /// </summary>
                public const SboFieldType TYPE = SboFieldType.db_Numeric;
            }

            public static class LabSample
            {
                public const string NAME = "U_MOV_LAB_SAMPLE";
                public const string DESCR = "Lab sample";
                public const SboFieldType TYPE = SboFieldType.db_Numeric;
            }

            public static class SalesOrderLineNumber
            {
                public const string NAME = "U_TORDENIA_DR_SAL_LINENUM";
                public const string DESCR = "Sales order line number";
                public const SboFieldType TYPE = SboFieldType.db_Numeric;
            }

            public static class SerialNumber
            {
                public const string NAME = "U_TORDENIA_DR_SENU";
                public const string DESCR = "Serienummer";
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                /// <summary>
                /// The serial number is text of up to 32 characters, so alphanumeric serials and
                /// leading zeros are stored as given.
                /// </summary>
                public const int SIZE = 32;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.NONE;
            }
        }
    }
}
