/*
 * Holds the configuration codes for the custom export paths, which the setup tool passes to
 * AddUpdateTordeniaConfig as record keys.
 */
namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions
{
    public static class TordeniaConfigCodesMOV
    {
        public const string INTERFACE_MONITOR_CUST_OUT_PATH = "IM_O_CP";                        // Custom export path  
        public const string INTERFACE_MONITOR_OUT_CUST_ARCHIVE_PATH = "IM_O_ACP";               // Custom export archive path
        public const string INTERFACE_MONITOR_OUT_CUST_ERROR_PATH = "IM_O_ECP";                 // Custom export error path
    }
}
