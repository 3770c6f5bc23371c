namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions
{
    /// <summary>
    /// Static IDs and values for user query names.
    /// </summary>
    public static class TordeniaUserQueryNameMOV
    {
        public const string FLOOR_LOCATIONS = "TORDENIA_FLOOR_LOCATIONS";

        public const string BULCK_LOCATIONS = "TORDENIA_BULCK_LOCATIONS";
    }

}
