using System;
using Tekla.Structures.Model;
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    public class SystemKindMapper
    {
        /// <summary>
        /// Slabs: precast maps to PRESTRESSEDSLAB, and cast-in-place and others to
        /// SLAB. Other plates become STEELPLATEDECK for steel and SLAB otherwise.
        /// </summary>
        public static IsmSurfaceMemberSystemKind TsToIsmSurfaceMemberSystemKind(ContourPlate tsObj, IIsmMaterial ismMaterial)
        {
            if (tsObj == null)
            {
                return IsmSurfaceMemberSystemKind.NONE;
            }

            if (tsObj.Type == Tekla.Structures.Model.ContourPlate.ContourPlateTypeEnum.SLAB)
            {
                if (tsObj.CastUnitType == Tekla.Structures.Model.Part.CastUnitTypeEnum.CAST_IN_PLACE)
                {
                    return IsmSurfaceMemberSystemKind.SLAB;
                }
                else if (tsObj.CastUnitType == Tekla.Structures.Model.Part.CastUnitTypeEnum.PRECAST)
                {
                    return IsmSurfaceMemberSystemKind.PRESTRESSEDSLAB;
                }
                else
                {
                    return IsmSurfaceMemberSystemKind.SLAB;
                }
            }

            if (ismMaterial is IIsmSteel)
            {
                return IsmSurfaceMemberSystemKind.STEELPLATEDECK;
            }
            else
            {
                return IsmSurfaceMemberSystemKind.SLAB;
            }
        }

        /// <summary>
        /// Only SLAB returns CAST_IN_PLACE. Null and all other kinds give PRECAST, so a
        /// cast-in-place slab survives a round trip and a hollow-core slab comes back PRECAST.
        /// </summary>
        public static Tekla.Structures.Model.Part.CastUnitTypeEnum IsmToTsCastUnit(IsmSurfaceMemberSystemKind? ismObj)
        {
            if(ismObj.HasValue)
            {
                if (ismObj == IsmSurfaceMemberSystemKind.SLAB)
                {
                    return Tekla.Structures.Model.Part.CastUnitTypeEnum.CAST_IN_PLACE;
                }
            }

            return Tekla.Structures.Model.Part.CastUnitTypeEnum.PRECAST;
        }
    }
}
