/*
 * Extends the logistic unit ID table definition with one extra column name. Because both the outer
 * class and Columns derive from their base types, the base table's constants and nested column
 * classes remain reachable through this type alongside CustomBatch.
 */
using Fensanix.Sbo.Garratec.Data.BusinessObjects.Definitions.Tables;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    public class TordeniaLogisticUnitIDTableMov : TordeniaLogisticUnitIDTable
    {
        public class Columns : TordeniaLogisticUnitIDTable.Columns
        {
            /// <summary>
            /// Header field for Custom Batch lock flag
            /// </summary>
            public static class CustomBatch
            {
                public const string NAME = "U_MOV_CustomBatch";
                public const string DESCR = "Locking by system";
            }

        }
    }
}
