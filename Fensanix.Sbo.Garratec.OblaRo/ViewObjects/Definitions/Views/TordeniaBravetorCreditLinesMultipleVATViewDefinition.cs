/*
 * Names the view CN_LINES_MULTIPLE_VAT and each of its columns as string constants, so code
 * reading rows from that view can refer to columns by member instead of by literal. Only names are
 * held here, with no types, lengths or descriptions.
 */
namespace Fensanix.Sbo.Garratec.OblaRo.ViewObjects.Definitions.Views
{
    /// <summary>
    /// The view description of the bravetor credit linesmutiple VAT view.
    /// </summary>
    public static class TordeniaBravetorCreditLinesMultipleVATViewDefinition
    {
        /// <summary>
        /// The name of the view
        /// </summary>
        public const string NAME = "CN_LINES_MULTIPLE_VAT";

        /// <summary>
        /// Each nested class carries one NAME constant, and most values match their class name, so
        /// renaming either side must be checked against the view.
        /// </summary>
        public static class Columns
        {
            public static class DocEntry
            {
                public const string NAME = "DocEntry";
            }

            public static class LineNumber
            {
                public const string NAME = "LineNumber";
            }

            public static class InvoiceNumber
            {
                public const string NAME = "InvoiceNumber";
            }

            public static class DeliveryNoteNumber
            {
                public const string NAME = "DeliveryNoteNumber";
            }

            public static class OrderNumber
            {
                public const string NAME = "OrderNumber";
            }

            /// <summary>
            /// OrderLineNumber and DeliveryNoteLineNumber are columns distinct from LineNumber; use
            /// the one matching the document being referenced.
            /// </summary>
            public static class OrderLineNumber
            {
                public const string NAME = "OrderLineNumber";
            }

            public static class DeliveryNoteLineNumber
            {
                public const string NAME = "DeliveryNoteLineNumber";
            }

            /// <summary>
            /// This is the one case where the name differs: ItemCode resolves to the column SKU, so
            /// queries must use this constant rather than the class name.
            /// </summary>
            public static class ItemCode
            {
                public const string NAME = "SKU";
            }

            public static class ItemDescripton
            {
                public const string NAME = "ItemDescripton";
            }

            public static class BatchNumber
            {
                public const string NAME = "BatchNumber";
            }

            public static class Quantity
            {
                public const string NAME = "Quantity";
            }

            public static class UOM
            {
                public const string NAME = "UOM";
            }

            public static class LineTotal
            {
                public const string NAME = "LineTotal";
            }

            public static class UnitPriceWithDiscount
            {
                public const string NAME = "UnitPriceWithDiscount";
            }

            /// <summary>
            /// LineVat, VAT and VATPercent are three separate columns; their names alone do not
            /// show which holds an amount and which a rate, so check the view before mapping them.
            /// </summary>
            public static class LineVat
            {
                public const string NAME = "LineVat";
            }

            public static class UnitPrice
            {
                public const string NAME = "UnitPrice";
            }

            public static class VAT
            {
                public const string NAME = "VAT";
            }

            public static class Discount
            {
                public const string NAME = "Discount";
            }

            public static class ExpiryDate
            {
                public const string NAME = "ExpiryDate";
            }

            public static class ReasonCode
            {
                public const string NAME = "ReasonCode";
            }

            public static class QualityStatus
            {
                public const string NAME = "QualityStatus";
            }

            public static class VATPercent
            {
                public const string NAME = "VATPercent";
            }
        }
    }
}
