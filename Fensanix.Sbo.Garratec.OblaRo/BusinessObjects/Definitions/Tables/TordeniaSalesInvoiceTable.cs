/*
 * Sales invoice user-defined columns, kept as compile-time constants: each nested class under
 * Columns holds one column's stored NAME, its DESCR label and its TYPE, and the text columns add a
 * maximum SIZE and a SUB_TYPE of None. Because the values are const, C# copies them into each
 * caller's compiled code, so a change here reaches other assemblies only after they are rebuilt.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    public static class TordeniaSalesInvoiceTable
    {
        public static class Columns
        {
            public static class Colli
            {
                /// <summary>
                /// The same NAME, DESCR and TYPE appear in TordeniaSalesOrderTable.Columns.Colli,
                /// but the two are separate constants, so editing one leaves the other unchanged.
                /// </summary>
                public const string NAME = "U_TORDENIA_DR_COLLI";
                public const string DESCR = "Number of colli";
                /// <summary>
                /// Unlike the text columns in this file, this float column defines no SIZE or
                /// SUB_TYPE.
                /// </summary>
                public const SboFieldType TYPE = SboFieldType.st_Float;
            }

            public static class CustomerPO
            {
                /// <summary>
                /// Unlike the other names in this file, this one has no TORDENIA_DR part; it is
                /// exactly the name used by the order table's CustomerPO.
                /// </summary>
                public const string NAME = "U_CUSTOMER_PO";
                public const string DESCR = "CUSTOMER PO";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                public const int SIZE = 45;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class InitiatorCode
            {
                public const string NAME = "U_TORDENIA_DR_IMSC";
                public const string DESCR = "Opdrachtgever code";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                /// <summary>
                /// The code and the name of the same party get separate limits: 15 characters here
                /// against 100 for InitiatorName below.
                /// </summary>
                public const int SIZE = 15;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class InitiatorName
            {
                public const string NAME = "U_TORDENIA_DR_IMSN";
                public const string DESCR = "Opdrachtgever naam";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                public const int SIZE = 100;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class LogisticCarrierCode
            {
                public const string NAME = "U_TORDENIA_DR_LOGCAR";
                public const string DESCR = "Logistic carrier code";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                public const int SIZE = 20;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class SalesOrderNumber
            {
                /// <summary>
                /// The order number is held as text of up to 20 characters, with the same name and
                /// size as TordeniaSalesOrderTable.Columns.SalesOrderNumber.
                /// </summary>
                public const string NAME = "U_TORDENIA_DR_SAL_ORDR";
                public const string DESCR = "Sales order number";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                public const int SIZE = 20;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }
        }
    }
}
