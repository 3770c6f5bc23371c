using System;
using System.Collections.Generic;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    /// <summary>
    /// The TORDENIA_MOV_PLCD DBE
    /// </summary>
    public class TordeniaMovPLCDTable
    {
        /// <summary>
        /// Table name
        /// </summary>
        public const string NAME = "TORDENIA_MOV_PLCD";

        /// <summary>
        /// Table description
        /// </summary>
        public const string DESCR = "List of Collis linked to a Carrier and ANWB number";

        /// <summary>
        /// The columns
        /// </summary>
        public class Columns
        {
            /// <summary>
            /// AWB number.
            /// </summary>
            public static class AWBNr
            {
                /// <summary>
                /// Column name
                /// </summary>
                public const string NAME = "AWBNr";

                /// <summary>
                /// Column description
                /// </summary>
                public const string DESCR = "AWBNr";

            }

            public static class Canceled
            {
                public const string NAME = "Canceled";
            }

            /// <summary>
            /// Carrier.
            /// </summary>
            public static class Carrier
            {
                /// <summary>
                /// Column name
                /// </summary>
                public const string NAME = "Carrier";

                /// <summary>
                /// Column description
                /// </summary>
                public const string DESCR = "Carrier";


            }

            /// <summary>
            /// Colli ID.
            /// </summary>
            public static class ColliID
            {
                /// <summary>
                /// Column name
                /// </summary>
                public const string NAME = "ColliID";

                /// <summary>
                /// Column description
                /// </summary>
                public const string DESCR = "ColliID";

            }

            /// <summary>
            /// CreatedDate-
            /// </summary>
            public static class CreateDate
            {
                /// <summary>
                /// Column name
                /// </summary>
                public const string NAME = "CreateDate";

            }

            /// <summary>
            /// Create time
            /// </summary>
            public static class CreateTime
            {
                /// <summary>
                /// Column name
                /// </summary>
                public const string NAME = "CreateTime";

            }

            /// <summary>
            /// Dg Quantity
            /// </summary>
            public static class Dg_Quantity
            {
                /// <summary>
                /// Column name
                /// </summary>
                public const string NAME = "Dg_Quantity";

                /// <summary>
                /// Column description
                /// </summary>
                public const string DESCR = "The dg quantity";


            }

            public static class Height
            {
                public const string NAME = "Height";

                public const string DESCR = "The height";
            }

            /// <summary>
            /// Internel key
            /// </summary>
            public static class InternalKey
            {
                /// <summary>
                /// Column name
                /// </summary>
                public const string NAME = "InternalKey";

            }

            public static class Length
            {
                public const string NAME = "Length";

                public const string DESCR = "The length";
            }

            /// <summary>
            /// PalletID
            /// </summary>
            public static class PalletID
            {
                /// <summary>
                /// Column name
                /// </summary>
                public const string NAME = "PalletID";

                /// <summary>
                /// Column description
                /// </summary>
                public const string DESCR = "PalletID";

            }

            public static class PickListDocEntry
            {
                /// <summary>
                /// Column name
                /// </summary>
                public const string NAME = "PickListDocEntry";

                /// <summary>
                /// Column description
                /// </summary>
                public const string DESCR = "PickListDocEntry";


            }

            public static class Rate
            {
                /// <summary>
                /// Column name
                /// </summary>
                public const string NAME = "Rate";

                /// <summary>
                /// Column description
                /// </summary>
                public const string DESCR = "Rate";


            }

            public static class SalesOrderDocEntry
            {
                /// <summary>
                /// Column name
                /// </summary>
                public const string NAME = "SalesOrderDocEntry";

                /// <summary>
                /// Column description
                /// </summary>
                public const string DESCR = "SalesOrderDocEntry";


            }

            /// <summary>
            /// Updated date.
            /// </summary>
            public static class UpdateDate
            {
                /// <summary>
                /// Column name
                /// </summary>
                public const string NAME = "UpdateDate";

            }

            /// <summary>
            /// Update time
            /// </summary>
            public static class UpdateTime
            {
                /// <summary>
                /// Column name
                /// </summary>
                public const string NAME = "UpdateTime";

            }

            /// <summary>
            /// UserSign
            /// </summary>
            public static class UserSign
            {
                /// <summary>
                /// Column name
                /// </summary>
                public const string NAME = "UserSign";

            }

            /// <summary>
            /// Version
            /// </summary>
            public static class Version
            {
                /// <summary>
                /// Column name
                /// </summary>
                public const string NAME = "Version";

            }

            public static class Weight
            {
                public const string NAME = "Weight";

                public const string DESCR = "The weight";
            }

            public static class Width
            {
                /// <summary>
                /// Column name
                /// </summary>
                public const string NAME = "Width";

                /// <summary>
                /// Column description
                /// </summary>
                public const string DESCR = "The width";
            }


        }

    }
    
}
