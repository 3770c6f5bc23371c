/*
 * Groups permission code strings; as const fields, each value is copied into the code that uses it
 * when that code is compiled.
 */
namespace Fensanix.Sbo.Garratec.OblaRo.AddOnPlugin.Definitions
{
    public static class TordeniaUserPermissionCodesOblaRo
    {
        public const string BATCH_ALLOCATION = "TORDENIA_MOV_BAAL";
        public const string MOV_CYCLE_COUNT_TASK = "TORDENIA_MOV_CYCT";
    }
}
