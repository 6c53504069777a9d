/*
 * Two enums numbered from 1: MAP is 1 and DELETE 4; MATERIAL is 1 and PERPENDICULARREBAR 16.
 */
using Tekla.Structures.Model;
using log4net;
using BravoLia.TsIsmCore.Model.Bean;

namespace BravoLia.TsIsmCore.Util
{
    public enum ConversionMessageUseCase
    {
        MAP=1, CREATION, UPDATE, DELETE
    };

    public enum ConversionMessageObjectType
    {
        MATERIAL=1, PROFILE, BEAM, CONTOURPLATE, PANEL, PADFOOTING, STRIPFOOTING, CUT, NODE, SURFACEMODIFIER, GRID, STORY, LOADCASE, LOAD, REBAR, PERPENDICULARREBAR
    };
}
