using System;
using Tekla.Structures.Model;
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    public class SystemKindMapper
    {
        /// <summary>
        /// Slabs: cast-in-place maps to HOLLOWCORESLAB, precast to PRESTRESSEDSLAB, and others to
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
                    return IsmSurfaceMemberSystemKind.HOLLOWCORESLAB;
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
        /// Only HOLLOWCORESLAB returns CAST_IN_PLACE. Null and all other kinds give PRECAST, so a
        /// cast-in-place slab survives a round trip but a plain SLAB comes back PRECAST.
        /// </summary>
        public static Tekla.Structures.Model.Part.CastUnitTypeEnum IsmToTsCastUnit(IsmSurfaceMemberSystemKind? ismObj)
        {
            if(ismObj.HasValue)
            {
                if (ismObj == IsmSurfaceMemberSystemKind.HOLLOWCORESLAB)
                {
                    return Tekla.Structures.Model.Part.CastUnitTypeEnum.CAST_IN_PLACE;
                }
            }

            return Tekla.Structures.Model.Part.CastUnitTypeEnum.PRECAST;
        }
    }
}
