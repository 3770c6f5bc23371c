/*
 * Holds compile-time string constants for one view name and its column names, grouped so that
 * callers write TordeniaBravetorDSPProductionViewDefinition.Columns.Batch.NAME instead of a raw
 * literal. Each column is a nested static class holding a single NAME constant, so the class name
 * and the text it resolves to are separate, and only the text is what callers actually get.
 * Because these are const fields, C# copies their values into every referencing assembly at
 * compile time, so a changed value takes effect elsewhere only after those assemblies are rebuilt.
 */
namespace Fensanix.Sbo.Garratec.OblaRo.ViewObjects.Definitions.Views
{
    public static class TordeniaBravetorDSPProductionViewDefinition
    {
        /// <summary>
        /// Fixed view name used by callers in place of the literal; it has to match the view being
        /// read character for character.
        /// </summary>
        public const string NAME = "TORDENIA_MOV_DSP_PROD";

        /// <summary>
        /// One nested class per column, ordered alphabetically by class name, which need not follow
        /// the column order of the view itself.
        /// </summary>
        public static class Columns
        {
            public static class Address2
            {
                public const string NAME = "address2";
            }
            public static class Batch
            {
                public const string NAME = "batch";
            }
            public static class BatchLineNumber
            {
                public const string NAME = "batchLineNumber";
            }
            public static class Comments
            {
                public const string NAME = "comments";
            }
            public static class DeliveryNoteNumber
            {
                public const string NAME = "deliveryNoteNumber";
            }
            public static class DespatchDate
            {
                public const string NAME = "despatchDate";
            }
            /// <summary>
            /// Unlike most columns in this definition, this value starts with a capital letter, as
            /// do SerialNumberList and the TextField entries; each string is kept exactly as
            /// written, since any change to its casing changes the text callers receive.
            /// </summary>
            public static class DocEntry
            {
                public const string NAME = "DocEntry";
            }
            public static class ExpiryDate
            {
                public const string NAME = "expiryDate";
            }
            public static class ExtraRemarks
            {
                public const string NAME = "extraRemarks";
            }
            public static class ItemDescription
            {
                public const string NAME = "itemDescription";
            }
            public static class LocalPrincipalID
            {
                public const string NAME = "localPrincipalID";
            }
            public static class Name2
            {
                public const string NAME = "name2";
            }
            public static class NumberOfPackages
            {
                public const string NAME = "numberOfPackages";
            }
            public static class OrderLineNumber
            {
                public const string NAME = "orderLineNumber";
            }
            public static class OrderNumber
            {
                public const string NAME = "orderNumber";
            }
            public static class Quantity
            {
                public const string NAME = "quantity";
            }
            public static class ScheduledDeliveryDate
            {
                public const string NAME = "scheduledDeliveryDate";
            }
            public static class SerialNumberList
            {
                public const string NAME = "SerialNumberList";
            }
            public static class ShipToCustomerNumber
            {
                public const string NAME = "shipToCustomerNumber";
            }
            /// <summary>
            /// Sku and Uom are lower case in both class name and value here, while the
            /// invoice-lines definition uses "SKU" and "UOM", so the constants from the two
            /// definitions cannot be swapped for each other.
            /// </summary>
            public static class Sku
            {
                public const string NAME = "sku";
            }
            public static class SupplierPalletID
            {
                public const string NAME = "supplierPalletID";
            }
            /// <summary>
            /// TextField1 to TextField10 are ten independent constants; TextField10 appears after
            /// TextField1 and before TextField2 because the classes are ordered as text, not by
            /// number.
            /// </summary>
            public static class TextField1
            {
                public const string NAME = "TextField1";
            }
            public static class TextField10
            {
                public const string NAME = "TextField10";
            }
            public static class TextField2
            {
                public const string NAME = "TextField2";
            }
            public static class TextField3
            {
                public const string NAME = "TextField3";
            }
            public static class TextField4
            {
                public const string NAME = "TextField4";
            }
            public static class TextField5
            {
                public const string NAME = "TextField5";
            }
            public static class TextField6
            {
                public const string NAME = "TextField6";
            }
            public static class TextField7
            {
                public const string NAME = "TextField7";
            }
            public static class TextField8
            {
                public const string NAME = "TextField8";
            }
            public static class TextField9
            {
                public const string NAME = "TextField9";
            }
            public static class TrackingNumber
            {
                public const string NAME = "trackingNumber";
            }
            public static class Uom
            {
                public const string NAME = "uom";
            }
        }
    }
}
