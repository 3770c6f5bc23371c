/*
 * Sales order header user-defined columns as constant groups: each nested class under Columns
 * gives one column's stored NAME, a DESCR label, its TYPE and, for text columns, a maximum SIZE
 * and a SUB_TYPE of None. Of the twenty columns, eight names carry U_TORDENIA_DR and eleven (the
 * ten text fields and the tracking number) carry U_TORDENIA_MOV, and CustomerPO has neither. Five
 * columns reuse the exact names, types and sizes of TordeniaSalesInvoiceTable, yet each copy is
 * defined on its own, so the two must be edited together to stay alike.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    public static class TordeniaSalesOrderTable
    {
        public static class Columns
        {
            public static class Address2
            {
                public const string NAME = "U_TORDENIA_DR_ADR2";
                public const string DESCR = "Adres 2";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                /// <summary>
                /// 254 is the largest SIZE in this class, shared only with ExtraRemarks; the other
                /// text columns allow between 2 and 100 characters.
                /// </summary>
                public const int SIZE = 254;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class Colli
            {
                /// <summary>
                /// Colli is the only non-text column in this class, so it alone has no SIZE or
                /// SUB_TYPE.
                /// </summary>
                public const string NAME = "U_TORDENIA_DR_COLLI";
                public const string DESCR = "Number of colli";
                public const SboFieldType TYPE = SboFieldType.st_Float;
            }

            public static class CustomerPO
            {
                /// <summary>
                /// Same NAME, DESCR, TYPE and SIZE as the invoice table's CustomerPO, so both
                /// headers use one column name for the customer reference.
                /// </summary>
                public const string NAME = "U_CUSTOMER_PO";
                public const string DESCR = "CUSTOMER PO";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                public const int SIZE = 45;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class ExtraRemarks
            {
                public const string NAME = "U_TORDENIA_DR_EREM";
                /// <summary>
                /// A single text line of at most 254 characters, in contrast to the st_Text comment
                /// column on order lines, which sets no length.
                /// </summary>
                public const string DESCR = "Extra tekst regel";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                public const int SIZE = 254;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class InitiatorCode
            {
                public const string NAME = "U_TORDENIA_DR_IMSC";
                public const string DESCR = "Opdrachtgever code";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                /// <summary>
                /// Same 15-character limit as the invoice table's InitiatorCode; the matching
                /// InitiatorName allows 100.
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

            public static class Name2
            {
                /// <summary>
                /// Name2 gets the same 100-character limit as InitiatorName, while its companion
                /// Address2 allows 254.
                /// </summary>
                public const string NAME = "U_TORDENIA_DR_NAM2";
                public const string DESCR = "Naam 2";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                public const int SIZE = 100;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class SalesOrderNumber
            {
                /// <summary>
                /// Kept as text, not as a number, so a value such as 000123 keeps its leading
                /// zeros; name and size match the invoice column.
                /// </summary>
                public const string NAME = "U_TORDENIA_DR_SAL_ORDR";
                public const string DESCR = "Sales order number";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                public const int SIZE = 20;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class ServiceLevel
            {
                public const string NAME = "U_TORDENIA_DR_SELE";
                public const string DESCR = "Service level";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                /// <summary>
                /// SIZE 2 allows at most a two-character code, for example A1; a three-character
                /// value does not fit the column.
                /// </summary>
                public const int SIZE = 2;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class TextField1
            {
                /// <summary>
                /// The ten text fields follow one pattern: field n maps to U_TORDENIA_MOV_TXT plus
                /// n as two digits, so TextField1 is TXT01 and TextField10 is TXT10, each 50
                /// characters, with DESCR repeating the class name.
                /// </summary>
                public const string NAME = "U_TORDENIA_MOV_TXT01";
                public const string DESCR = "TextField1";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                public const int SIZE = 50;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class TextField10
            {
                /// <summary>
                /// TextField10 sits between TextField1 and TextField2 because the classes follow
                /// the text order of their names; its stored name TXT10 still sorts last thanks to
                /// the zero padding.
                /// </summary>
                public const string NAME = "U_TORDENIA_MOV_TXT10";
                public const string DESCR = "TextField10";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                public const int SIZE = 50;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class TextField2
            {
                public const string NAME = "U_TORDENIA_MOV_TXT02";
                public const string DESCR = "TextField2";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                public const int SIZE = 50;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class TextField3
            {
                public const string NAME = "U_TORDENIA_MOV_TXT03";
                public const string DESCR = "TextField3";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                public const int SIZE = 50;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class TextField4
            {
                public const string NAME = "U_TORDENIA_MOV_TXT04";
                public const string DESCR = "TextField4";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                public const int SIZE = 50;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class TextField5
            {
                public const string NAME = "U_TORDENIA_MOV_TXT05";
                public const string DESCR = "TextField5";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                public const int SIZE = 50;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class TextField6
            {
                public const string NAME = "U_TORDENIA_MOV_TXT06";
                public const string DESCR = "TextField6";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                public const int SIZE = 50;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class TextField7
            {
                public const string NAME = "U_TORDENIA_MOV_TXT07";
                public const string DESCR = "TextField7";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                public const int SIZE = 50;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class TextField8
            {
                public const string NAME = "U_TORDENIA_MOV_TXT08";
                public const string DESCR = "TextField8";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                public const int SIZE = 50;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class TextField9
            {
                public const string NAME = "U_TORDENIA_MOV_TXT09";
                public const string DESCR = "TextField9";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                public const int SIZE = 50;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            public static class TrackingNumberBravetor
            {
                /// <summary>
                /// At 13 characters this is one of the narrowest columns here, and it shares the
                /// MOV prefix with the text fields rather than the DR prefix of the other order
                /// columns.
                /// </summary>
                public const string NAME = "U_TORDENIA_MOV_TRAC";
                public const string DESCR = "Traceer nummer Bravetor";
                public const SboFieldType TYPE = SboFieldType.st_Alpha;
                public const int SIZE = 13;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }
        }
    }
}
