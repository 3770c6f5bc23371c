using Fensanix.Sbo.Garratec.Data.BusinessObjects.Definitions.Tables;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
  #region TABLE DEFINITION

  public class TordeniaBusinessPartnerDRTable : TordeniaBusinessPartnerTable
  {
    public TordeniaBusinessPartnerDRTable() { }

    #region COLUMNS

    public new class Columns : TordeniaBusinessPartnerTable.Columns
    {
      public Columns() : base() { }

      public static class OpdrachtgeverCode
      {
        public const string NAME = "U_TORDENIA_DR_LISC";
        public const string DESCR = "Opdrachtgever code";
        public const SboFieldType TYPE = SboFieldType.Alpha;
        public const int SIZE = 50;
        public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
      }
    }

    #endregion
  }

  #endregion

  #region TRACKING NUMBER TABLE DEFINITION

  /// <summary>
  /// Defines the Tracking number range user table
  /// </summary>
  [SboCertificationDocGenColumnDescr(typeof(SboUserTableMasterDataColumns))]
  public static class TordeniaTrackingNumberTableMOV
  {
    /// <summary>
    /// An SAP user table's name (without "@")
    /// </summary>
    public const string NAME = "@TORDENIA_MOV_TRACR";
    /// <summary>
    /// Then user table's description
    /// </summary>
    public const string DESCR = "Tracking number range";
    /// <summary>
    /// Data class of Tordenia Tracking number range user table
    /// </summary>
    public class Columns : SboUserTableMasterDataColumns
    {
      /// <summary>
      /// Column with name of <c>U_TORDENIA_CURR</c> /
      /// <b>Current number</b>
      /// </summary>
      public static class CurrentNumber
      {
        /// <summary>
        /// Name is <c>U_TORDENIA_CURR</c>
        /// </summary>
        public const string NAME = "U_TORDENIA_CURR";
        /// <summary>
        /// <c>Current number</c>
        /// </summary>
        public const string DESCR = "Current number";
        /// <summary>
        /// <see cref="SboFieldType.Numeric"/>
        /// </summary>
        public const SboFieldType TYPE = SboFieldType.Numeric;
        /// <summary>
        /// Size is 11
        /// </summary>
        public const int SIZE = 11;
        /// <summary>
        /// <see cref="SboFieldSubType.None"/>
        /// </summary>
        public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
      }
      /// <summary>
      /// Column with name of <c>U_TORDENIA_ENRA</c> /
      /// <b>End range</b>
      /// </summary>
      public static class EndRange
      {
        /// <summary>
        /// Name is <c>U_TORDENIA_ENRA</c>
        /// </summary>
        public const string NAME = "U_TORDENIA_ENRA";
        /// <summary>
        /// <c>End range</c>
        /// </summary>
        public const string DESCR = "End range";
        /// <summary>
        /// <see cref="SboFieldType.Numeric"/>
        /// </summary>
        public const SboFieldType TYPE = SboFieldType.Numeric;
        /// <summary>
        /// Size is 11
        /// </summary>
        public const int SIZE = 11;
        /// <summary>
        /// <see cref="SboFieldSubType.None"/>
        /// </summary>
        public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
      }
      /// <summary>
      /// Column with name of <c>U_TORDENIA_PREF</c> /
      /// <b>Prefix</b>
      /// </summary>
      public static class Prefix
      {
        /// <summary>
        /// Name is <c>U_TORDENIA_PREF</c>
        /// </summary>
        public const string NAME = "U_TORDENIA_PREF";
        /// <summary>
        /// <c>Prefix</c>
        /// </summary>
        public const string DESCR = "Prefix";
        /// <summary>
        /// <see cref="SboFieldType.Alpha"/>
        /// </summary>
        public const SboFieldType TYPE = SboFieldType.Alpha;
        /// <summary>
        /// Size is 2
        /// </summary>
        public const int SIZE = 2;
        /// <summary>
        /// <see cref="SboFieldSubType.None"/>
        /// </summary>
        public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
      }
      /// <summary>
      /// Column with name of <c>U_TORDENIA_STRA</c> /
      /// <b>Start range</b>
      /// </summary>
      public static class StartRange
      {
        /// <summary>
        /// Name is <c>U_TORDENIA_STRA</c>
        /// </summary>
        public const string NAME = "U_TORDENIA_STRA";
        /// <summary>
        /// <c>Start range</c>
        /// </summary>
        public const string DESCR = "Start range";
        /// <summary>
        /// <see cref="SboFieldType.Numeric"/>
        /// </summary>
        public const SboFieldType TYPE = SboFieldType.Numeric;
        /// <summary>
        /// Size is 11
        /// </summary>
        public const int SIZE = 11;
        /// <summary>
        /// <see cref="SboFieldSubType.None"/>
        /// </summary>
        public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
      }
    }
  }

  #endregion
}
