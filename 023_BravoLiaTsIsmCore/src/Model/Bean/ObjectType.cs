/*
 * Numbering starts at 1, so BEAM is 1 and CONTOUR_PLATE is 5.
 */
namespace BravoLia.TsIsmCore.Model.Bean
{
    public enum ObjectType
    {
        BEAM = 1, PANEL,STRIP_FOOTING, PAD_FOOTING, CONTOUR_PLATE
    };
}
