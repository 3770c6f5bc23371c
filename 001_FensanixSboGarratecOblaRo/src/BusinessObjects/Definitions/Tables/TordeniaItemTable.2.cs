using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
  #region TABLE DEFINITION

  public static class TordeniaItemTable
  {
    #region COLUMNS

    public static class Columns
    {
      public static class Categorie
      {
        public const string NAME = "U_TORDENIA_DR_CATEGORIE";
        public const string DESCR = "Categorie";
        public const SboFieldType TYPE = SboFieldType.Alpha;
        public const int SIZE = 1;
        public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
      }

      public static class NationalCode
      {
        public const string NAME = "U_TORDENIA_DR_NAT_CODE";
        public const string DESCR = "National code";
        public const SboFieldType TYPE = SboFieldType.Alpha;
        public const int SIZE = 50;
        public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
      }
    }

    #endregion
  }

  #endregion
}
