/*
 * Only column-name constants are defined here, with no view-name constant; GRNRefNum and
 * QualityStatusTo are reached through Columns like the other definitions.
 */
namespace Fensanix.Sbo.Garratec.OblaRo.ViewObjects.Definitions.Views
{
    public static class TordeniaBravetorStockMoveStatusChangeIssueViewDefinition
    {
        public static class Columns
        {
            public static class GRNRefNum
            {
                public const string NAME = "GRNRefNum";
            }
            public static class QualityStatusTo
            {
                public const string NAME = "QualityStatusTo";
            }
        }
    }
}
