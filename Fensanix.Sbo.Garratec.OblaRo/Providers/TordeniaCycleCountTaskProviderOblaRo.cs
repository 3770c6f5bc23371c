using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.Providers;
using Fensanix.Sbo.Garratec.OblaRo.BusinessObjects;

namespace Fensanix.Sbo.Garratec.OblaRo.Providers
{
    /// <summary>
    /// Reads and writes cycle count tasks with their lines.
    /// </summary>
    public class TordeniaCycleCountTaskProviderOblaRo : TordeniaBasicDocumentProvider<TordeniaCycleCountTaskMov, TordeniaCycleCountTaskLineMov>
    {
        public TordeniaCycleCountTaskProviderOblaRo(TordeniaDbConnection conn) : base(conn)
        {
        }
    }
}
