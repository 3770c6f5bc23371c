using System;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    /// <summary>
    /// Purchase delivery note lines DBE class definition
    /// </summary>
    public class TordeniaPurchaseDeliveryNoteLineTable
    {
        /// <summary>
        /// The name of the delivery note
        /// </summary>
        public const string NAME = "PDN1";

        /// <summary>
        /// Columns definition for the Delivery
        /// </summary>
        public class Columns : SboPurchaseDeliveryNoteLineTable.Columns
        {
            /// <summary>
            /// Document sample
            /// Description and type definitions
            /// </summary>
            public static class DocSample
            {
                /// <summary>
                /// The name of the column
                /// </summary>
                public const string NAME = "U_MOV_DOC_SAMPLE";

                /// <summary>
                /// Column description
                /// </summary>
                public const string DESCR = "Doc sample";

                /// <summary>
                /// Type defininition of UDF
                /// </summary>
                public const SboFieldType TYPE = SboFieldType.Float;
            }

            /// <summary>
            /// Lab sample
            /// Description and type definitions
            /// </summary>
            public static class LabSample
            {
                /// <summary>
                /// The name of the column
                /// </summary>
                public const string NAME = "U_MOV_LAB_SAMPLE";

                /// <summary>
                /// Column description
                /// </summary>
                public const string DESCR = "Lab sample";

                /// <summary>
                /// Type defininition of UDF
                /// </summary>
                public const SboFieldType TYPE = SboFieldType.Float;
            }

            /// <summary>
            /// Damaged quantity
            /// Description and type definitions
            /// </summary>
            public static class DamagedQuantity
            {
                /// <summary>
                /// The name of the column
                /// </summary>
                public const string NAME = "U_MOV_DAMAGED_QTY";

                /// <summary>
                /// Column description
                /// </summary>
                public const string DESCR = "Damaged quantity";

                /// <summary>
                /// Type defininition of UDF
                /// </summary>
                public const SboFieldType TYPE = SboFieldType.Float;
            }
        }
    }
}
