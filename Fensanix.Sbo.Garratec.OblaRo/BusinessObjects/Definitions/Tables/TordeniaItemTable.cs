/*
 * Defines compile-time constants for each custom item column, with one nested class per field
 * under Columns: the database column name and, for most entries, its label, field type, size and
 * subtype. Nothing here runs, and callers read the constants directly. C# copies const values into
 * the calling code at compile time, so code in another assembly only sees a changed value after it
 * is rebuilt.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    /// <summary>
    /// Holds only nested static classes and no state, so every use is a constant lookup such as
    /// TordeniaItemTable.Columns.BaseVat1.NAME.
    /// </summary>
    public static class TordeniaItemTable
    {
        public static class Columns
        {
            /// <summary>
            /// Carries only NAME, like DecommissioningChannel and IsSerialized below, so no type,
            /// size or subtype can be read for these columns from here.
            /// </summary>
            public static class AuthenticityCheckChannel
            {
                public const string NAME = "U_MOV_CHAN_VAL";
            }

            /// <summary>
            /// BaseVat1 and BaseVat2 differ only in the trailing digit of NAME and DESCR, so a
            /// third rate would copy the same pattern with a new suffix.
            /// </summary>
            public static class BaseVat1
            {
                public const string NAME = "U_MOV_BASE_VAT1";
                public const string DESCR = "Mvh BTW Percentage 1";
                public const SboFieldType TYPE = SboFieldType.db_Float;
                public const int SIZE = 11;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.st_Price;
            }

            public static class BaseVat2
            {
                public const string NAME = "U_MOV_BASE_VAT2";
                public const string DESCR = "Mvh BTW Percentage 2";
                public const SboFieldType TYPE = SboFieldType.db_Float;
                public const int SIZE = 11;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.st_Price;
            }

            public static class Categorie
            {
                public const string NAME = "U_TORDENIA_DR_CATEGORIE";
                public const string DESCR = "Categorie";
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                /// <summary>
                /// A one-character alphanumeric column, so a category value must be a single
                /// character to fit.
                /// </summary>
                public const int SIZE = 1;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.NONE;
            }

            public static class DecommissioningChannel
            {
                public const string NAME = "U_MOV_CHAN_DEC";
            }

            public static class IsSerialized
            {
                public const string NAME = "U_MOV_SERIAL";
            }

            public static class Dg_Class
            {
                /// <summary>
                /// Has a label but no TYPE, SIZE or SUB_TYPE, like Dg_PackingGroup, Dg_UnCode and
                /// HasDangerousGoods, so references to those constants on these entries will not
                /// compile.
                /// </summary>
                public const string NAME = "U_TORDENIA_DG_CLASS";
                public const string DESCR = "Dg Class";
            }

            public static class Dg_LiquidOrSolid
            {
                public const string NAME = "U_TORDENIA_DG_LIQSOL";
                public const string DESCR = "Dg liquid or solid";
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                public const int SIZE = 10;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.NONE;

                /// <summary>
                /// Stored values are one letter each, well inside the declared size of 10.
                /// Comparing the column against these constants instead of literal strings keeps
                /// readers and writers in step.
                /// </summary>
                public const string SOLID = "S";
                public const string LIQUID = "L";
            }

            public static class Dg_PackingGroup
            {
                public const string NAME = "U_TORDENIA_DG_PKGGRP";
                public const string DESCR = "Dg package group";
            }

            public static class Dg_UnCode
            {
                public const string NAME = "U_TORDENIA_DG_UNCODE";
                public const string DESCR = "Dg Un Code";
            }

            /// <summary>
            /// The liquid and solid volumes use separate float columns with the same type, size and
            /// subtype, so only NAME and DESCR tell them apart.
            /// </summary>
            public static class Dg_VolumeLiquid
            {
                public const string NAME = "U_TORDENIA_DG_VOLSKU";
                public const string DESCR = "Dg Volume liquid";
                public const SboFieldType TYPE = SboFieldType.db_Float;
                public const int SIZE = 0;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.st_Quantity;
            }

            public static class Dg_VolumeSolide
            {
                public const string NAME = "U_TORDENIA_DG_VOLKVE";
                public const string DESCR = "Dg Volume solid";
                public const SboFieldType TYPE = SboFieldType.db_Float;
                public const int SIZE = 0;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.st_Quantity;
            }

            public static class HasDangerousGoods
            {
                public const string NAME = "U_TORDENIA_DG_EQ";
                public const string DESCR = "Dangerous goods?";
            }

            public static class NationalCode
            {
                public const string NAME = "U_TORDENIA_DR_NAT_CODE";
                public const string DESCR = "National code";
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                /// <summary>
                /// Text of up to 50 characters, so national codes keep any leading zeros and
                /// letters exactly as entered.
                /// </summary>
                public const int SIZE = 50;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.NONE;
            }

            public static class VatAmount1
            {
                public const string NAME = "U_MOV_VAT1_AMOUNT";
                public const string DESCR = "BTW bedrag 1";
                public const SboFieldType TYPE = SboFieldType.db_Float;
                public const int SIZE = 11;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.st_Price;
            }

            public static class VatAmount2
            {
                public const string NAME = "U_MOV_VAT2_AMOUNT";
                public const string DESCR = "BTW bedrag 2";
                public const SboFieldType TYPE = SboFieldType.db_Float;
                public const int SIZE = 11;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.st_Price;
            }

            public static class VatPercentage1
            {
                public const string NAME = "U_MOV_VAT1";
                public const string DESCR = "BTW Percentage 1";
                /// <summary>
                /// Alphanumeric, unlike the float base and amount columns, because the value is
                /// tied to the user-defined table in LINKED_TABLE; the leading @ marks such tables
                /// in Business One.
                /// </summary>
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                public const int SIZE = 30;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.NONE;
                public const string LINKED_TABLE = "@MOV_VAT";
            }

            public static class VatPercentage2
            {
                public const string NAME = "U_MOV_VAT2";
                public const string DESCR = "BTW Percentage 2";
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                public const int SIZE = 30;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.NONE;
                /// <summary>
                /// Both percentage columns point at the same table, so they share one list of
                /// entries.
                /// </summary>
                public const string LINKED_TABLE = "@MOV_VAT";
            }
        }
    }
}
