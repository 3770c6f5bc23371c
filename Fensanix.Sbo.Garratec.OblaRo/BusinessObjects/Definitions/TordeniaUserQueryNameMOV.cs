/*
 * Holds the user query names TORDENIA_FLOOR_LOCATIONS and TORDENIA_BULCK_LOCATIONS as constants.
 */
namespace Fensanix.Sbo.Garratec.OblaRo.BusinessObjects.Definitions
{
    public static class TordeniaUserQueryNameMOV
    {
        public const string FLOOR_LOCATIONS = "TORDENIA_FLOOR_LOCATIONS";
        public const string BULCK_LOCATIONS = "TORDENIA_BULCK_LOCATIONS";
    }
}
