namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions
{
    /// <summary>
    /// Extension parameter codes
    /// </summary>
    public class TordeniaExtensionParameterCodesMOV
    {
        /// <summary>
        /// The view name - for quality status changes
        /// </summary>
        public const string INTERFACE_QUALITY_CHANGE_VIEW_NAME_QS = "IQS-VQS";

        /// <summary>
        /// The table, how should the result be ordered - for quality status 
        /// </summary>
        public const string INTERFACE_QUALITY_CHANGE_ORDER_BY_QS = "IQS-OQS";

        /// <summary>
        /// Signal the destonation view name - for issue quality changes
        /// </summary>
        public const string INTERFACE_QUALITY_CHANGE_VIEW_NAME_ISSUE = "IQS-VI";

        /// <summary>
        /// The table, how should the result be ordered - for issue quality change.
        /// </summary>
        public const string INTERFACE_QUALITY_CHANGE_ORDER_BY_ISSUE = "IQS-OI";

    }
}
