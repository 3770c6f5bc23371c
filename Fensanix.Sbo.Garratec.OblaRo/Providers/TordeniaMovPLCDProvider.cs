using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.Providers;
using Fensanix.Sbo.Garratec.OblaRo.BusinessObjects;

namespace Fensanix.Sbo.Garratec.OblaRo.Providers
{
    /// <summary>
    /// Reads and writes the collis of pick lists.
    /// </summary>
    public class TordeniaMovPLCDProvider : TordeniaInternalKeyProvider<TordeniaMovPLCD>
    {
        public TordeniaMovPLCDProvider(TordeniaDbConnection conn) : base(conn)
        {
        }
    }
}
