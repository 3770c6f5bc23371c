/*
 * Provides a view name and its column-name constants, each column a nested class with one NAME
 * value, used like the other definitions through Columns.X.NAME.
 */
namespace Fensanix.Sbo.Garratec.OblaRo.ViewObjects.Definitions.Views
{
    public static class TordeniaBravetorTodaysPickedStockViewDefinition
    {
        public const string NAME = "TORDENIA_MOV_TODAYS_PICKED_STOCK";

        public static class Columns
        {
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
            /// <summary>
            /// Class name and value are both spelled Dscription; callers receive exactly that text.
            /// </summary>
            public static class Dscription
            {
                public const string NAME = "Dscription";
            }
            public static class ItemCode
            {
                public const string NAME = "ItemCode";
            }
            public static class ItemTransactionalInfoKey
            {
                public const string NAME = "ItemTransactionalInfoKey";
            }
            /// <summary>
            /// The class is named StorageLocation but resolves to "SrcStorLocCode", so the text
            /// callers receive differs from the class name.
            /// </summary>
            public static class StorageLocation
            {
                public const string NAME = "SrcStorLocCode";
            }
            public static class UpdateTime
            {
                public const string NAME = "UpdateTime";
            }
        }
    }
}
