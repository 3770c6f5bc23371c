namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions
{
    /// <summary>
    /// Extension codes
    /// </summary>
    public class TordeniaExtensionCodesMOV
    {
        /// @brief The signal sending should use the stock quality status information
        public const string INTERFACE_STOCK_QUALITY_STATUS = "DRL_ISQS";
 
    }
}
