using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
  #region  TABLE DEFINITION
  
  public static class TordeniaPurchaseOrderLineTable
  {    
    #region COLUMNS

    public static class Columns
    {
      public static class BatchLineNumber
      {
        public const string NAME = "U_TORDENIA_DR_BAT_LINENUM";
        public const string DESCR = "Batch line number";
        public const SboFieldType TYPE = SboFieldType.Numeric;
      }

      public static class CommentsLine
      {
        public const string NAME = "U_TORDENIA_DR_COMMENTS";
        public const string DESCR = "Comments line";
        public const SboFieldType TYPE = SboFieldType.Memo;
      }

      public static class SalesOrderLineNumber
      {
        public const string NAME = "U_TORDENIA_DR_SAL_LINENUM";
        public const string DESCR = "Sales order line number";
        public const SboFieldType TYPE = SboFieldType.Numeric;
      }
      
      public static class SerialNumber
      {
        public const string NAME = "U_TORDENIA_DR_SENU";
        public const string DESCR = "Serienummer";
        public const SboFieldType TYPE = SboFieldType.Alpha;
        public const int SIZE = 32;
        public const SboFieldSubType SUB_TYPE = SboFieldSubType.None;
      }
    }
    #endregion
  }
  #endregion
}
