/*
 * Gives sales credit notes the same six header columns as sales deliveries and production
 * documents, each with the same NAME, label, type and size. The delivery header's FromBasware and
 * ServiceLevel columns are not included. A width change here, such as the 45-character customer
 * PO, has to be mirrored in those classes, or values carried between document types may not fit.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    public static class TordeniaSalesCreditNoteTable
    {
        public static class Columns
        {
            public static class Colli
            {
                public const string NAME = "U_TORDENIA_DR_COLLI";
                public const string DESCR = "Number of colli";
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
                /// The code is 15 characters wide while the name column allows 100, so the code has
                /// to be a short key rather than the full name.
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
                public const int SIZE = 20;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.NONE;
            }

            public static class SalesOrderNumber
            {
                public const string NAME = "U_TORDENIA_DR_SAL_ORDR";
                public const string DESCR = "Sales order number";
                /// <summary>
                /// Sales order number as 20-character text; a value from a delivery, which uses the
                /// same definition, fits unchanged.
                /// </summary>
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                public const int SIZE = 20;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.NONE;
            }
        }
    }
}
