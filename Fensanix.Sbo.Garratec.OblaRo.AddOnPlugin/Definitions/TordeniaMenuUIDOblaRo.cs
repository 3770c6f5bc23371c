/*
 * Groups menu UID string constants; the cycle count task value is the same string as its
 * permission code.
 */
namespace Fensanix.Sbo.Garratec.OblaRo.AddOnPlugin.Definitions
{
    public static class TordeniaMenuUIDOblaRo
    {
        public const string DR_BATCH_ALLOCATIONMENU = "TORDENIA_DR_BAAL";
        public const string MOV_CYCLE_COUNT_TASK = "TORDENIA_MOV_CYCT";
    }
}
