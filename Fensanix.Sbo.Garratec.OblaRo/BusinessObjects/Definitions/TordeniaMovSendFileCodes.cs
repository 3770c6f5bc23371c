namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions
{
    /// <summary>
    /// Codes for Bravetor custom interface File Delivery
    /// </summary>
    public class TordeniaMovSendFileCodes
    {
        /// <summary>
        /// PCF file code
        /// </summary>
        public const string PCF_FILE = "PCF";

        /// <summary>
        /// DSP file code
        /// </summary>
        public const string DSP_FILE = "DSP";
    }
}
