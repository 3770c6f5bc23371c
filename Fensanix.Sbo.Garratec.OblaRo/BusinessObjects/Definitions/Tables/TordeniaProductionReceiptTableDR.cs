/*
 * Lists the production receipt header columns, which match the production issue header in name,
 * label, type and size, so both documents carry the same colli, customer PO, initiator, carrier
 * and sales order fields. These are const strings compiled into callers. Renaming one here without
 * the matching issue, credit note and delivery entries would leave callers writing two different
 * columns for what reads as the same field.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    public static class TordeniaProductionReceiptTableDR
    {
        public static class Columns
        {
            public static class Colli
            {
                public const string NAME = "U_TORDENIA_DR_COLLI";
                public const string DESCR = "Number of colli";
                /// <summary>
                /// A numeric count with no size or subtype declared.
                /// </summary>
                public const SboFieldType TYPE = SboFieldType.db_Numeric;
            }

            public static class CustomerPO
            {
                public const string NAME = "U_CUSTOMER_PO";
                public const string DESCR = "CUSTOMER PO";
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                public const int SIZE = 45;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.NONE;
            }

            public static class InitiatorCode
            {
                public const string NAME = "U_TORDENIA_DR_IMSC";
                public const string DESCR = "Opdrachtgever code";
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                /// <summary>
                /// U_TORDENIA_DR_IMSC is 15 characters wide, while InitiatorName beside it allows 100.
                /// </summary>
                public const int SIZE = 15;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.NONE;
            }

            public static class InitiatorName
            {
                public const string NAME = "U_TORDENIA_DR_IMSN";
                public const string DESCR = "Opdrachtgever naam";
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                public const int SIZE = 100;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.NONE;
            }

            public static class LogisticCarrierCode
            {
                public const string NAME = "U_TORDENIA_DR_LOGCAR";
                public const string DESCR = "Logistic carrier code";
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                /// <summary>
                /// The carrier code takes up to 20 characters, the same width as SalesOrderNumber.
                /// </summary>
                public const int SIZE = 20;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.NONE;
            }

            public static class SalesOrderNumber
            {
                public const string NAME = "U_TORDENIA_DR_SAL_ORDR";
                public const string DESCR = "Sales order number";
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                public const int SIZE = 20;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.NONE;
            }
        }
    }
}
