/*
 * Names the DG Un Code user table, whose empty Columns class adds nothing to the inherited
 * master-data columns.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    public static class TordeniaDgUnCodeTableMOV
    {
        public const string NAME = "@TORDENIA_DG_UNCODE";
        public const string DESCR = "DG Un Code";

        public class Columns : SboUserTableMasterDataColumns
        {
        }
    }
}
