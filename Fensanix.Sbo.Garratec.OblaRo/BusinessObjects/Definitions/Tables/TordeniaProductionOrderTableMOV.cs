using Fensanix.Sbo.Garratec.Data.BusinessObjects.Definitions.Tables;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    /// <summary>
    /// TordeniaProductionOrderTableMOV definition
    /// </summary>
    public class TordeniaProductionOrderTableMOV : TordeniaProductionOrderTable
    {
        /// <summary>
        /// Columns
        /// </summary>
        public class Columns : TordeniaProductionOrderTable.Columns
        {
            /// <summary>
            /// PrincipalRef Field
            /// </summary>
            public static class PrincipalRef
            {
                /// <summary>
                /// Field name
                /// </summary>
                public const string NAME = "U_MOV_PRINCIPAL_REF";
                /// <summary>
                /// Field description
                /// </summary>
                public const string DESCR = "Principal reference";
                /// <summary>
                /// Field type
                /// </summary>
                public const SboFieldType TYPE = SboFieldType.Alphanumeric;
                /// <summary>
                /// Field size
                /// </summary>
                public const int SIZE = 100;
                /// <summary>
                /// Field subtype
                /// </summary>
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }

            /// <summary>
            /// PrincipalsID Field
            /// </summary>
            public static class PrincipalsID
            {
                /// <summary>
                /// Field name
                /// </summary>
                public const string NAME = "U_MOV_PRINCIPAL_ID";
                /// <summary>
                /// Field description
                /// </summary>
                public const string DESCR = "Principal ID";
                /// <summary>
                /// Field type
                /// </summary>
                public const SboFieldType TYPE = SboFieldType.Alphanumeric;
                /// <summary>
                /// Field size
                /// </summary>
                public const int SIZE = 50;
                /// <summary>
                /// Field subtype
                /// </summary>
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
            }
        }

    }
}
