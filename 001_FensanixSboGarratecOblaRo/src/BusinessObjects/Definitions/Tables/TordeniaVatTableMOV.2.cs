using Fensanix.Foundation.Data.Sbo.Attributes;
using Fensanix.Foundation.Data.Sbo.BusinessObjects.Definitions.Tables;

namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions.Tables
{
    /// <summary>
    /// Bravetor Vat table definitions
    /// </summary>
    [SboCertificationDocGenColumnDescr(typeof(SboUserTableMasterDataColumns))]
    public static class TordeniaVatTableMOV
    {
        /// <summary>
        /// The name of the table
        /// </summary>
        public const string NAME = "@MOV_VAT";

        /// <summary>
        /// Table description
        /// </summary>
        public const string DESCR = "Bravetor VAT";

        /// <summary>
        /// Columns definition for the VAT table
        /// </summary>
        public class Columns : SboUserTableMasterDataColumns { }

    }
}
