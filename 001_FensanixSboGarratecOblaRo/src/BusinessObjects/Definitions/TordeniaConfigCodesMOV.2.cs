namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions
{
    /// <summary>
    /// Definition for constants toi find all valid config codes
    /// </summary>
    public static class TordeniaConfigCodesMOV
    {
        /// @brief @ref TordeniaConfigCode. Contains the Customer Out Monitor path
        public const string INTERFACE_MONITOR_CUST_OUT_PATH = "IM_O_CP";

        /// @brief @ref TordeniaConfigCode. Contains the Out Monitor archive path - Customer
        public const string INTERFACE_MONITOR_OUT_CUST_ARCHIVE_PATH = "IM_O_ACP";

        /// @brief @ref TordeniaConfigCode. Contains the Out Monitor error path - Customer 
        public const string INTERFACE_MONITOR_OUT_CUST_ERROR_PATH = "IM_O_ECP";

    }
}
