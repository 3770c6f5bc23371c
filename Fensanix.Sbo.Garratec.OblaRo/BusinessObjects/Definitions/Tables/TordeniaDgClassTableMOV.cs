/*
 * Names the DG class user table; its empty Columns class leaves it with only the inherited
 * master-data columns.
 */
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    public static class TordeniaDgClassTableMOV
    {
        public const string NAME = "@TORDENIA_DG_CLASS";
        public const string DESCR = "DG class";

        public class Columns : SboUserTableMasterDataColumns
        {
        }
    }
}
