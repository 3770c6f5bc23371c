/*
 * Groups the form type string constants for the batch allocation and cycle count task forms in one
 * static class.
 */
namespace Fensanix.Sbo.Garratec.OblaRo.AddOnPlugin.Definitions
{
    public static class TordeniaFormTypeOblaRo
    {
        public const string BRAVETOR_BATCH_ALLOCATION = "TORDENIA_MOV_01";
        public const string BRAVETOR_CYCLE_COUNT_TASK = "TORDENIA_MOV_02";
    }
}
