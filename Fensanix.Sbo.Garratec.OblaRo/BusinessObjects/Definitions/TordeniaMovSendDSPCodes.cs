namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions
{
    /// <summary>
    /// Definitions for sending DSP files when its needed
    /// </summary>
    public class TordeniaMovSendDSPCodes
    {
        /// <summary>
        /// Send DSP files after creation of a Delivery document
        /// </summary>
        public const string AFTER_DELIVERY_CREATED = "AFTER_DELIVERY";

        /// <summary>
        /// Send DSP files after packing
        /// </summary>
        public const string AFTER_PACKING = "AFTER_PACKING";

    }
}
