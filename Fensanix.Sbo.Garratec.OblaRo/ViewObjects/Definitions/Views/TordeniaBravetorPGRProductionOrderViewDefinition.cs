/*
 * Supplies a view name and its column-name constants, reached as Columns.X.NAME like the other
 * definitions. The values are mostly lower camelCase, with SKU and UOM in capitals. Several
 * columns carry the same text as in the DSP production definition (batch, comments, expiryDate,
 * itemDescription, localPrincipalID, orderNumber, quantity), but they are separate constants, so a
 * change made in one definition does not carry over to the other.
 */
namespace Fensanix.Sbo.Garratec.OblaRo.ViewObjects.Definitions.Views
{
    public static class TordeniaBravetorPGRProductionOrderViewDefinition
    {
        public const string NAME = "TORDENIA_MOV_PGR_PROD";

        public static class Columns
        {
            public static class AsnLineID
            {
                public const string NAME = "asnLineID";
            }
            public static class Batch
            {
                public const string NAME = "batch";
            }
            public static class Comments
            {
                public const string NAME = "comments";
            }
            /// <summary>
            /// damagedQuantity, quantity and sampleQuantity are three distinct columns; because all
            /// are plain strings, picking the wrong constant reads a different column with no
            /// compile-time error.
            /// </summary>
            public static class DamagedQuantity
            {
                public const string NAME = "damagedQuantity";
            }
            public static class ExpiryDate
            {
                public const string NAME = "expiryDate";
            }
            public static class ItemDescription
            {
                public const string NAME = "itemDescription";
            }
            public static class LocalPrincipalID
            {
                public const string NAME = "localPrincipalID";
            }
            public static class OrderNumber
            {
                public const string NAME = "orderNumber";
            }
            public static class Quantity
            {
                public const string NAME = "quantity";
            }
            public static class ReceiptDate
            {
                public const string NAME = "receiptDate";
            }
            public static class ReceiptNoteNumber
            {
                public const string NAME = "receiptNoteNumber";
            }
            /// <summary>
            /// Capitalised here as SKU and UOM, unlike sku and uom in the DSP production
            /// definition.
            /// </summary>
            public static class SKU
            {
                public const string NAME = "SKU";
            }
            public static class SampleQuantity
            {
                public const string NAME = "sampleQuantity";
            }
            public static class Status
            {
                public const string NAME = "status";
            }
            public static class UOM
            {
                public const string NAME = "UOM";
            }
            public static class VendorCode
            {
                public const string NAME = "vendorCode";
            }
        }
    }
}
