/*
 * Holds the sales delivery header columns: the six shared with credit notes and production
 * documents, plus FromBasware and ServiceLevel, which among these classes appear only on this
 * header. FromBasware is the one entry across all these classes that declares a DEFAULT_VALUE.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    public static class TordeniaSalesDeliveryTable
    {
        public static class Columns
        {
            public static class Colli
            {
                public const string NAME = "U_TORDENIA_DR_COLLI";
                public const string DESCR = "Number of colli";
                /// <summary>
                /// The colli count is a numeric column with no size or subtype defined.
                /// </summary>
                public const SboFieldType TYPE = SboFieldType.db_Numeric;
            }

            public static class CustomerPO
            {
                public const string NAME = "U_CUSTOMER_PO";
                public const string DESCR = "CUSTOMER PO";
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                /// <summary>
                /// Uses the same 45-character width as the customer PO on the other headers, so
                /// values move between them without loss.
                /// </summary>
                public const int SIZE = 45;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.NONE;
            }

            public static class FromBasware
            {
                public const string NAME = "U_TORDENIA_MOV_FBAS";
                public const string DESCR = "From Basware";
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                public const int SIZE = 1;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.NONE;
                /// <summary>
                /// The default "N" is one character, matching SIZE 1, and any other flag value
                /// written here must also be a single character.
                /// </summary>
                public const string DEFAULT_VALUE = "N";
            }

            public static class InitiatorCode
            {
                public const string NAME = "U_TORDENIA_DR_IMSC";
                public const string DESCR = "Opdrachtgever code";
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                /// <summary>
                /// The initiator code is capped at 15 characters; the name is kept separately in
                /// U_TORDENIA_DR_IMSN at up to 100.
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
                /// The carrier code is up to 20 characters and is stored as text, like the sales
                /// order number below it.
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

            public static class ServiceLevel
            {
                public const string NAME = "U_TORDENIA_DR_SELE";
                public const string DESCR = "Service level";
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                /// <summary>
                /// The service level fits in two characters, so longer level names must be stored
                /// as short codes.
                /// </summary>
                public const int SIZE = 2;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.NONE;
            }
        }
    }
}
