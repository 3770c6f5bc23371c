/*
 * Names a view with only two columns, a source and a destination storage location, exposed as
 * constants under Columns for use instead of string literals.
 */
namespace Fensanix.Sbo.Garratec.OblaRo.ViewObjects.Definitions.Views
{
    public static class TordeniaBravetorMoveExportLocationsViewDefinition
    {
        public const string NAME = "TORDENIA_MOV_MOVE_EXPORT_LOCATIONS";

        public static class Columns
        {
            public static class DestinationStorageLocation
            {
                public const string NAME = "DestinationStorageLocation";
            }
            public static class SourceStorageLocation
            {
                public const string NAME = "SourceStorageLocation";
            }
        }
    }
}
