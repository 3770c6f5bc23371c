/*
 * Defines a business partner table that adds one alphanumeric user field to its base table
 * definition, grouped under a Columns class derived from the base Columns.
 */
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

    /// <summary>
    /// Declared with new, so it hides the base Columns while deriving from it; any column
    /// definitions nested in the base Columns stay reachable through this class.
    /// </summary>
    public new class Columns : TordeniaBusinessPartnerTable.Columns
    {
      public Columns() : base() { }

      public static class OpdrachtgeverCode
      {
        public const string NAME = "U_TORDENIA_DR_LISC";
        public const string DESCR = "Opdrachtgever code";
        public const SboFieldType TYPE = SboFieldType.Alpha;
        /// <summary>
        /// Field length of 50 for this Alpha field.
        /// </summary>
        public const int SIZE = 50;
        public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
      }
    }

    #endregion
  }

  #endregion
}
