/*
 * Declares, through attributes alone, a document-type user table and a matching user-defined
 * object that can be searched and gets a default form. Its properties map to the built-in Code and
 * Name columns plus user columns for a numeric start range, end range, current number and a
 * two-character prefix.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Base;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation;
using Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects
{
    /// <summary>
    /// Both attributes take their name and description from the same TordeniaTrackingNumberTableMOV
    /// constants, so the table and the object are registered under one name.
    /// </summary>
    [SboTableDefinition(TordeniaTrackingNumberTableMOV.NAME, TordeniaTrackingNumberTableMOV.DESCR, SboUserTableType.Document)]
    [SboUserDefinedObject(TordeniaTrackingNumberTableMOV.NAME, TordeniaTrackingNumberTableMOV.DESCR, CanFind = true, CanCreateDefaultForm = true)]
    public class TordeniaTrackingNumberMOV
    {
        /// <summary>
        /// Code is a built-in column (IsUserField = false) and serves as the primary key.
        /// </summary>
        [SboColumnDefinition("Code", "Code", SboFieldType.Alpha_Char, IsUserField = false, IsPrimaryKey = true)]
        [SboUserDefinedObjectField(true)]
        public string Code { get; set; }

        [SboColumnDefinition("Name", "Name", SboFieldType.Alpha_Char, IsUserField = false)]
        [SboUserDefinedObjectField(true)]
        public string Name { get; set; }

        /// <summary>
        /// Numeric column of size 11 with no subtype, read into an int.
        /// </summary>
        [SboColumnDefinition("U_TORDENIA_STRA", "Start range", SboFieldType.Numeric, 11, SboFieldSubType.st_NONE)]
        [SboUserDefinedObjectField(true, true)]
        public int StartRange { get; set; }

        [SboColumnDefinition("U_TORDENIA_ENRA", "End range", SboFieldType.Numeric, 11, SboFieldSubType.st_NONE)]
        [SboUserDefinedObjectField(true, true)]
        public int EndRange { get; set; }

        [SboColumnDefinition("U_TORDENIA_CURR", "Current number", SboFieldType.Numeric, 11, SboFieldSubType.st_NONE)]
        [SboUserDefinedObjectField(true, true)]
        public int CurrentNumber { get; set; }

        /// <summary>
        /// The column definition limits the prefix to 2 characters.
        /// </summary>
        [SboColumnDefinition("U_TORDENIA_PREF", "Prefix", SboFieldType.Alpha_Char, 2, SboFieldSubType.st_NONE)]
        [SboUserDefinedObjectField(true, true)]
        public string Prefix { get; set; }
    }
}
