/*
 * Names a database view and its twelve columns as constants, so code that queries the view can
 * refer to them without repeating literal strings. Unlike the table definitions, only names are
 * kept here: no description, type or size.
 */
namespace Fensanix.Sbo.Garratec.OblaRo.ViewObjects.Definitions.Views
{
    public static class TordeniaBravetorBatchAllocationViewDefinition
    {
        /// <summary>
        /// The view name uses the TORDENIA_MOV prefix without the U_ that the user-defined column
        /// names carry.
        /// </summary>
        public const string NAME = "TORDENIA_MOV_BATCH_ALLOCATION";

        public static class Columns
        {
            public static class AllowMultipleBatches
            {
                /// <summary>
                /// Column names here carry no U_ prefix, unlike the user-defined fields in the
                /// table definitions.
                /// </summary>
                public const string NAME = "AllowMultipleBatches";
            }

            public static class AllowShelfLife
            {
                public const string NAME = "AllowShelfLife";
            }

            public static class BatchNumber
            {
                public const string NAME = "BatchNumber";
            }

            public static class CardCode
            {
                public const string NAME = "CardCode";
            }

            public static class CardName
            {
                public const string NAME = "CardName";
            }

            public static class DocEntry
            {
                public const string NAME = "DocEntry";
            }

            public static class ItemCode
            {
                public const string NAME = "ItemCode";
            }

            public static class LineNum
            {
                public const string NAME = "LineNum";
            }

            public static class ObjType
            {
                public const string NAME = "ObjType";
            }

            public static class Quantity
            {
                public const string NAME = "Quantity";
            }

            public static class SboWhsCode
            {
                public const string NAME = "SboWhsCode";
            }

            public static class ShipDate
            {
                /// <summary>
                /// Like every column in this class, ShipDate is defined by name only, so its type
                /// is whatever the view returns.
                /// </summary>
                public const string NAME = "ShipDate";
            }
        }
    }
}
