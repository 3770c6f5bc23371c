/*
 * Names the VAT user table; its empty Columns class and its attribute both refer to the standard
 * master-data columns, so no extra fields are declared.
 */
using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    [SboCertificationDocGenColumnDescr(typeof(SboUserTableMasterDataColumns))]
    public static class TordeniaVatTableMOV
    {
        public const string NAME = "@MOV_VAT";
        public const string DESCR = "Bravetor VAT";

        public class Columns : SboUserTableMasterDataColumns
        {
        }
    }
}
