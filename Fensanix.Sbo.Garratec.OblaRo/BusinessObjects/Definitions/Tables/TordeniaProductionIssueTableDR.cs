/*
 * Declares the production issue header columns: a numeric colli count and text columns for
 * customer PO, initiator code and name, carrier code and sales order number. Every NAME, type and
 * size here matches the receipt, credit note and delivery header classes, so these classes have to
 * be edited together to keep one definition per column name.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    public static class TordeniaProductionIssueTableDR
    {
        public static class Columns
        {
            public static class Colli
            {
                public const string NAME = "U_TORDENIA_DR_COLLI";
                public const string DESCR = "Number of colli";
                /// <summary>
                /// Numeric, with no SIZE or SUB_TYPE constants, like the other numeric columns in
                /// these classes.
                /// </summary>
                public const SboFieldType TYPE = SboFieldType.db_Numeric;
            }

            public static class CustomerPO
            {
                public const string NAME = "U_CUSTOMER_PO";
                public const string DESCR = "CUSTOMER PO";
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                /// <summary>
                /// A customer reference must fit in 45 characters.
                /// </summary>
                public const int SIZE = 45;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.NONE;
            }

            public static class InitiatorCode
            {
                /// <summary>
                /// Code and name sit in separate columns, 15 and 100 characters wide, so each is
                /// written on its own.
                /// </summary>
                public const string NAME = "U_TORDENIA_DR_IMSC";
                public const string DESCR = "Opdrachtgever code";
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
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
                /// Held as 20-character text rather than a number, so order numbers are compared as
                /// strings.
                /// </summary>
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                public const int SIZE = 20;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.NONE;
            }
        }
    }
}
