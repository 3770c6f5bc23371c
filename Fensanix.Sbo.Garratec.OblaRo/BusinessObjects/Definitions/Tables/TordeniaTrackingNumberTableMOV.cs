/*
 * Describes a master-data user table holding a tracking number range. Each nested class under
 * Columns bundles the name, description, type, size and subtype of one user field. These are the
 * same values that SboColumnDefinitionAttribute takes in its constructor, so a caller can build
 * each field from these constants.
 */
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    [SboCertificationDocGenColumnDescr(typeof(SboUserTableMasterDataColumns))]
    public static class TordeniaTrackingNumberTableMOV
    {
        /// <summary>
        /// The name begins with @, the prefix the platform uses for user-defined tables.
        /// </summary>
        public const string NAME = "@TORDENIA_MOV_TRACR";
        public const string DESCR = "Tracking number range";

        public class Columns : SboUserTableMasterDataColumns
        {
            #region TrackingNumberRangeTable

            /// <summary>
            /// Numeric field of size 11, the same width as StartRange and EndRange.
            /// </summary>
            public static class CurrentNumber
            {
                public const string NAME = "U_TORDENIA_CURR";
                public const string DESCR = "Current number";
                public const SboFieldType TYPE = SboFieldType.db_Numeric;
                public const int SIZE = 11;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.st_NotApplicable;
            }

            public static class EndRange
            {
                public const string NAME = "U_TORDENIA_ENRA";
                public const string DESCR = "End range";
                public const SboFieldType TYPE = SboFieldType.db_Numeric;
                public const int SIZE = 11;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.st_NotApplicable;
            }

            /// <summary>
            /// Alphanumeric with size 2, so a stored prefix holds at most two characters.
            /// </summary>
            public static class Prefix
            {
                public const string NAME = "U_TORDENIA_PREF";
                public const string DESCR = "Prefix";
                public const SboFieldType TYPE = SboFieldType.db_Alpha;
                public const int SIZE = 2;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.st_NotApplicable;
            }

            public static class StartRange
            {
                public const string NAME = "U_TORDENIA_STRA";
                public const string DESCR = "Start range";
                public const SboFieldType TYPE = SboFieldType.db_Numeric;
                public const int SIZE = 11;
                public const SboFieldSubType SUB_TYPE = SboFieldSubType.st_NotApplicable;
            }
            #endregion
        }
    }
}
