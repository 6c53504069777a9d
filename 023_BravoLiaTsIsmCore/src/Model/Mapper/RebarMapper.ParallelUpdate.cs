/*
 * Copies an ISM-side longitudinal rebar bean onto the Tekla-side bean that represents the same
 * rebar, then writes each changed Tekla rebar back with Modify.
 * UpdateParallelBeanByIsmParallelRebar checks that both beans have the same runtime type and
 * passes them to the matching per-shape updater. Rectangle, grid and layer beans copy the same set
 * of group properties field by field, pairing groups by side or by index. Circle beans first make
 * the number of Tekla single rebars match the ISM count, inserting copies of the first rebar or
 * deleting trailing ones, and keep GuidMapper in step. IsValidSplicedGeometry separately tests
 * whether a polygon has the four-point, parallel-segment shape of a splice.
 */
using System;
using System.Collections;
using System.Linq;
using Tekla.Structures.Model;
using Tekla.Structures.Plugins;
using Tekla.Structures.Model.UI;
using Bentley.Structural.Ism.Api_5_0;
using Tekla.Structures.Geometry3d;
using log4net;
using BravoLia.TsIsmCore.Model.Bean;
using BravoLia.TsIsmCore.Util;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    public partial class RebarMapper
    {
        /// <summary>
        /// Returns true only for a four-point polygon whose first segment (points 0 to 1) and
        /// second segment (points 2 to 3) point the same way within an angle of 0.001. Any other
        /// point count returns false. Segments that run in opposite directions are about a half
        /// turn apart, so they also return false.
        /// </summary>
        private static bool IsValidSplicedGeometry(Tekla.Structures.Model.Polygon polygon)
        {
            if (polygon.Points.Count == 4) // is splice polygon
            {
                LineSegment lineSegment1 = new LineSegment((Point)polygon.Points[0], (Point)polygon.Points[1]);
                LineSegment lineSegment2 = new LineSegment((Point)polygon.Points[2], (Point)polygon.Points[3]);

                // Extrude direction must be parallel
                if (lineSegment1.GetDirectionVector().GetAngleBetween(lineSegment2.GetDirectionVector()) < 0.001) return true;
            }
            return false;
        }
        
        // every change in a ISM rebar maps in changes in the corresponding Tekla Rebar (see ISM -> Tekla mapping guide)
        private static void UpdateParallelBeanByIsmParallelRebar(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, LongitudinalRebarBean longitudinalBeanFromTS, LongitudinalRebarBean longitudinalBeanFromIsm)
        {
            // do not update if types are mismatched
            if (longitudinalBeanFromTS.GetType() != longitudinalBeanFromIsm.GetType())
            {
                // The log uses the Tekla bean's ISM id, while the mapping message below uses the
                // ISM bean's id.
                Logger.Error("mismatch between longitudinal rebar when updating (" + longitudinalBeanFromTS.IsmRebar.Id + ")");
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(string.Empty, ConversionMessageObjectType.REBAR, ConversionMessageUseCase.UPDATE, "rebar types mismatch"));
                ConversionMessageCenter.AddRebarMappingMessage("updates from ISM rebar " + longitudinalBeanFromIsm.IsmRebar.Id + " are not valid: the rebars are not of the same type");
                return;
            }

            // The exact-type check above means each ISM-side cast in these branches yields a
            // non-null bean of the same class as the Tekla-side one.
            if (longitudinalBeanFromTS is RectangleRebarBean)
            {
                RectangleRebarBean fromTS = longitudinalBeanFromTS as RectangleRebarBean;
                RectangleRebarBean fromISM = longitudinalBeanFromIsm as RectangleRebarBean;
                UpdateRectangleBean(fromTS, fromISM);
            }
            else if (longitudinalBeanFromTS is GridRebarBean)
            {
                GridRebarBean fromTS = longitudinalBeanFromTS as GridRebarBean;
                GridRebarBean fromISM = longitudinalBeanFromIsm as GridRebarBean;
                UpdateGridBean(fromTS, fromISM);
            }
            else if (longitudinalBeanFromTS is LayerRebarBean)
            {
                LayerRebarBean fromTS = longitudinalBeanFromTS as LayerRebarBean;
                LayerRebarBean fromISM = longitudinalBeanFromIsm as LayerRebarBean;
                UpdateLayerBean(fromTS, fromISM);
            }
            else if (longitudinalBeanFromTS is CircleRebarBean)
            {
                CircleRebarBean fromTS = longitudinalBeanFromTS as CircleRebarBean;
                CircleRebarBean fromISM = longitudinalBeanFromIsm as CircleRebarBean;
                UpdateCircleBean(fromTS, fromISM);
            }
            else // CustomRebarBean
            {
                // Any bean type not matched by the four tests above lands here. Both casts are
                // null unless the beans really are CustomRebarBean.
                CustomRebarBean fromTS = longitudinalBeanFromTS as CustomRebarBean;
                CustomRebarBean fromISM = longitudinalBeanFromIsm as CustomRebarBean;
                UpdateCustomBean(fromTS, fromISM);
            }
        }

        /// <summary>
        /// Updates each of the four sides independently. A side is updated only when the Tekla bean
        /// has that group. The ISM bean's same side is then read without a null check, so it must
        /// exist too. Each side copies the same thirteen properties and ends with Modify.
        /// </summary>
        private static void UpdateRectangleBean(RectangleRebarBean fromTS, RectangleRebarBean fromISM)
        {
            // TOP 
            if (fromTS.TopRebars != null)
            {
                fromTS.TopRebars.EndPoint = fromISM.TopRebars.EndPoint;
                fromTS.TopRebars.ExcludeType = fromISM.TopRebars.ExcludeType;
                fromTS.TopRebars.FromPlaneOffset = fromISM.TopRebars.FromPlaneOffset;
                fromTS.TopRebars.Grade = fromISM.TopRebars.Grade;
                fromTS.TopRebars.OnPlaneOffsets = fromISM.TopRebars.OnPlaneOffsets;
                fromTS.TopRebars.Polygons = fromISM.TopRebars.Polygons;
                fromTS.TopRebars.Size = fromISM.TopRebars.Size;
                fromTS.TopRebars.Spacings = fromISM.TopRebars.Spacings;
                fromTS.TopRebars.SpacingType = fromISM.TopRebars.SpacingType;
                fromTS.TopRebars.StartFromPlaneOffset = fromISM.TopRebars.StartFromPlaneOffset;
                fromTS.TopRebars.StartPoint = fromISM.TopRebars.StartPoint;
                fromTS.TopRebars.StartPointOffsetType = fromISM.TopRebars.StartPointOffsetType;
                fromTS.TopRebars.StartPointOffsetValue = fromISM.TopRebars.StartPointOffsetValue;
                // The assignments above only change the Tekla object in memory; Modify is what
                // pushes them into the Tekla model.
                fromTS.TopRebars.Modify();
            }

            // BOTTOM 
            if (fromTS.BottomRebars != null)
            {
                // Same property copy as the top side, applied to the bottom group.
                fromTS.BottomRebars.EndPoint = fromISM.BottomRebars.EndPoint;
                fromTS.BottomRebars.ExcludeType = fromISM.BottomRebars.ExcludeType;
                fromTS.BottomRebars.FromPlaneOffset = fromISM.BottomRebars.FromPlaneOffset;
                fromTS.BottomRebars.Grade = fromISM.BottomRebars.Grade;
                fromTS.BottomRebars.OnPlaneOffsets = fromISM.BottomRebars.OnPlaneOffsets;
                fromTS.BottomRebars.Polygons = fromISM.BottomRebars.Polygons;
                fromTS.BottomRebars.Size = fromISM.BottomRebars.Size;
                fromTS.BottomRebars.Spacings = fromISM.BottomRebars.Spacings;
                fromTS.BottomRebars.SpacingType = fromISM.BottomRebars.SpacingType;
                fromTS.BottomRebars.StartFromPlaneOffset = fromISM.BottomRebars.StartFromPlaneOffset;
                fromTS.BottomRebars.StartPoint = fromISM.BottomRebars.StartPoint;
                fromTS.BottomRebars.StartPointOffsetType = fromISM.BottomRebars.StartPointOffsetType;
                fromTS.BottomRebars.StartPointOffsetValue = fromISM.BottomRebars.StartPointOffsetValue;
                fromTS.BottomRebars.Modify();
            }
            // LEFT
            if (fromTS.LeftRebars != null)
            {
                // Same property copy for the left group.
                fromTS.LeftRebars.EndPoint = fromISM.LeftRebars.EndPoint;
                fromTS.LeftRebars.ExcludeType = fromISM.LeftRebars.ExcludeType;
                fromTS.LeftRebars.FromPlaneOffset = fromISM.LeftRebars.FromPlaneOffset;
                fromTS.LeftRebars.Grade = fromISM.LeftRebars.Grade;
                fromTS.LeftRebars.OnPlaneOffsets = fromISM.LeftRebars.OnPlaneOffsets;
                fromTS.LeftRebars.Polygons = fromISM.LeftRebars.Polygons;
                fromTS.LeftRebars.Size = fromISM.LeftRebars.Size;
                fromTS.LeftRebars.Spacings = fromISM.LeftRebars.Spacings;
                fromTS.LeftRebars.SpacingType = fromISM.LeftRebars.SpacingType;
                fromTS.LeftRebars.StartFromPlaneOffset = fromISM.LeftRebars.StartFromPlaneOffset;
                fromTS.LeftRebars.StartPoint = fromISM.LeftRebars.StartPoint;
                fromTS.LeftRebars.StartPointOffsetType = fromISM.LeftRebars.StartPointOffsetType;
                fromTS.LeftRebars.StartPointOffsetValue = fromISM.LeftRebars.StartPointOffsetValue;
                fromTS.LeftRebars.Modify();
            }

            // RIGHT
            if (fromTS.RightRebars != null)
            {
                // Same property copy for the right group.
                fromTS.RightRebars.EndPoint = fromISM.RightRebars.EndPoint;
                fromTS.RightRebars.ExcludeType = fromISM.RightRebars.ExcludeType;
                fromTS.RightRebars.FromPlaneOffset = fromISM.RightRebars.FromPlaneOffset;
                fromTS.RightRebars.Grade = fromISM.RightRebars.Grade;
                fromTS.RightRebars.OnPlaneOffsets = fromISM.RightRebars.OnPlaneOffsets;
                fromTS.RightRebars.Polygons = fromISM.RightRebars.Polygons;
                fromTS.RightRebars.Size = fromISM.RightRebars.Size;
                fromTS.RightRebars.Spacings = fromISM.RightRebars.Spacings;
                fromTS.RightRebars.SpacingType = fromISM.RightRebars.SpacingType;
                fromTS.RightRebars.StartFromPlaneOffset = fromISM.RightRebars.StartFromPlaneOffset;
                fromTS.RightRebars.StartPoint = fromISM.RightRebars.StartPoint;
                fromTS.RightRebars.StartPointOffsetType = fromISM.RightRebars.StartPointOffsetType;
                fromTS.RightRebars.StartPointOffsetValue = fromISM.RightRebars.StartPointOffsetValue;
                fromTS.RightRebars.Modify();
            }
        }

        /// <summary>
        /// Pairs Tekla and ISM layers by list index. When the counts differ, it reports an error
        /// but still updates the layers the two lists share.
        /// </summary>
        private static void UpdateGridBean(GridRebarBean fromTS, GridRebarBean fromISM)
        {
            int nLayersTS = fromTS.Rebars.Count;
            int nLayersISM = fromISM.Rebars.Count;
            if (nLayersTS != nLayersISM)
            {
                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(string.Empty, ConversionMessageObjectType.REBAR, ConversionMessageUseCase.UPDATE, "grid layers mismatch"));
                ConversionMessageCenter.AddRebarMappingMessage("updates from ISM grid rebar " + fromISM.IsmRebar.Id + " are not valid: the grid layers are mismatching");
                // this will update just the included layers
                // not the best solution, but is the better we can do
            }
            // Example: three Tekla layers and two ISM layers give layers = 2. Indices 0 and 1 are
            // updated, and the third Tekla layer keeps its old values.
            int layers = Math.Min(nLayersTS, nLayersISM);
            for (int i = 0; i < layers; i++)
            {
                fromTS.Rebars[i].EndPoint = fromISM.Rebars[i].EndPoint;
                fromTS.Rebars[i].ExcludeType = fromISM.Rebars[i].ExcludeType;
                fromTS.Rebars[i].FromPlaneOffset = fromISM.Rebars[i].FromPlaneOffset;
                fromTS.Rebars[i].Grade = fromISM.Rebars[i].Grade;
                fromTS.Rebars[i].OnPlaneOffsets = fromISM.Rebars[i].OnPlaneOffsets;
                fromTS.Rebars[i].Polygons = fromISM.Rebars[i].Polygons;
                fromTS.Rebars[i].Size = fromISM.Rebars[i].Size;
                fromTS.Rebars[i].Spacings = fromISM.Rebars[i].Spacings;
                fromTS.Rebars[i].SpacingType = fromISM.Rebars[i].SpacingType;
                fromTS.Rebars[i].StartFromPlaneOffset = fromISM.Rebars[i].StartFromPlaneOffset;
                fromTS.Rebars[i].StartPoint = fromISM.Rebars[i].StartPoint;
                fromTS.Rebars[i].StartPointOffsetType = fromISM.Rebars[i].StartPointOffsetType;
                fromTS.Rebars[i].StartPointOffsetValue = fromISM.Rebars[i].StartPointOffsetValue;
                fromTS.Rebars[i].Modify();
            }
        }

        /// <summary>
        /// A layer bean holds one rebar group, so this is a single copy-and-Modify with no count or
        /// null checks.
        /// </summary>
        private static void UpdateLayerBean(LayerRebarBean fromTS, LayerRebarBean fromISM)
        {
            fromTS.Rebars.EndPoint = fromISM.Rebars.EndPoint;
            fromTS.Rebars.ExcludeType = fromISM.Rebars.ExcludeType;
            fromTS.Rebars.FromPlaneOffset = fromISM.Rebars.FromPlaneOffset;
            fromTS.Rebars.Grade = fromISM.Rebars.Grade;
            fromTS.Rebars.OnPlaneOffsets = fromISM.Rebars.OnPlaneOffsets;
            fromTS.Rebars.Polygons = fromISM.Rebars.Polygons;
            fromTS.Rebars.Size = fromISM.Rebars.Size;
            fromTS.Rebars.Spacings = fromISM.Rebars.Spacings;
            fromTS.Rebars.SpacingType = fromISM.Rebars.SpacingType;
            fromTS.Rebars.StartFromPlaneOffset = fromISM.Rebars.StartFromPlaneOffset;
            fromTS.Rebars.StartPoint = fromISM.Rebars.StartPoint;
            fromTS.Rebars.StartPointOffsetType = fromISM.Rebars.StartPointOffsetType;
            fromTS.Rebars.StartPointOffsetValue = fromISM.Rebars.StartPointOffsetValue;
            fromTS.Rebars.Modify();
        }

        /// <summary>
        /// Each single rebar is handled as its own Tekla object. The order is: empty ISM list,
        /// empty Tekla list, count adjustment, then a per-index copy of grade, size and polygon.
        /// </summary>
        private static void UpdateCircleBean(CircleRebarBean fromTS, CircleRebarBean fromISM)
        {
            // handling 0 count described in table of mapping
            if (fromISM.Rebars.Count == 0)
            {
                // An ISM bean with no rebars removes every Tekla single rebar from the model, and
                // nothing else is copied.
                foreach (var rebarTS in fromTS.Rebars)
                    rebarTS.Delete();
                return;
            }

            // nothing to add on TS
            if (fromTS.Rebars.Count == 0)
                return;

            // Both lists are non-empty here, so index 0 of the Tekla list is available as a
            // template.
            if (fromTS.Rebars.Count != fromISM.Rebars.Count)
            {
                // New rebars inherit every setting from this first Tekla rebar. Only grade, size
                // and polygon are overwritten later from the ISM side.
                SingleRebar fromForCopy = fromTS.Rebars[0];

                // This value is the Tekla count minus the ISM count. Example: 2 Tekla and 5 ISM
                // give -3, so three copies are inserted. 6 Tekla and 4 ISM give 2, so the last two
                // are removed.
                int nIteration = fromTS.Rebars.Count - fromISM.Rebars.Count;

                // we need to add some single rebars
                if (nIteration < 0)
                {
                    for (int i = 0; i < Math.Abs(nIteration); i++)
                    {
                        // The list-valued settings go through CopyList, so the copy gets its own
                        // lists and is not tied to the template's.
                        SingleRebar copy = new SingleRebar();
                        copy.Class = fromForCopy.Class;
                        copy.EndPointOffsetType = fromForCopy.EndPointOffsetType;
                        copy.EndPointOffsetValue = fromForCopy.EndPointOffsetValue;
                        copy.Father = fromForCopy.Father;
                        copy.FromPlaneOffset = fromForCopy.FromPlaneOffset;
                        copy.Grade = fromForCopy.Grade;
                        copy.OnPlaneOffsets = CopyList(fromForCopy.OnPlaneOffsets);
                        copy.Polygon = new Tekla.Structures.Model.Polygon() { Points = CopyList(fromForCopy.Polygon.Points) };
                        copy.RadiusValues = CopyList(fromForCopy.RadiusValues);
                        copy.Size = fromForCopy.Size;
                        copy.StartPointOffsetType = fromForCopy.StartPointOffsetType;
                        copy.StartPointOffsetValue = fromForCopy.StartPointOffsetValue;

                        // Only a successful Insert adds the copy to the list and maps its new GUID
                        // to the ISM rebar id. If an insert fails, the Tekla list stays shorter
                        // than the ISM one. The final loop then updates only the rebars that
                        // exist.
                        if (copy.Insert())
                        {
                            string tsGuid = copy.Identifier.GUID.ToString();
                            fromTS.Rebars.Add(copy);
                            GuidMapper.AddRebarMapping(tsGuid, fromTS.IsmRebar.Id);
                        }
                    }
                }
                else if (nIteration > 0)
                {
                    // we need to remove some single rebars
                    int firstToRemove = fromTS.Rebars.Count - nIteration;
                    // Walks backwards from the end so that RemoveAt does not shift any index still
                    // to be visited. Example: 6 rebars with 2 to remove gives firstToRemove = 4,
                    // so indices 5 and then 4 are removed.
                    for (int i = fromTS.Rebars.Count - 1; i >= firstToRemove; i--)
                    {
                        // The GUID is read before Delete so that its GuidMapper entry can be
                        // removed afterwards.
                        string tsGuid = fromTS.Rebars[i].Identifier.GUID.ToString();
                        fromTS.Rebars[i].Delete();
                        fromTS.Rebars.RemoveAt(i);
                        GuidMapper.RemoveRebarTeklaEntry(tsGuid);
                    }
                }
            }

            // The loop is bounded by the Tekla count, which after the adjustment is at most the
            // ISM count, so the ISM index is in range.
            for (int i = 0; i < fromTS.Rebars.Count; i++)
            {
                fromTS.Rebars[i].Grade = fromISM.Rebars[i].Grade;
                fromTS.Rebars[i].Size = fromISM.Rebars[i].Size;
                // A new polygon is built from a copy of the ISM point list rather than assigning
                // the ISM polygon itself.
                fromTS.Rebars[i].Polygon = new Tekla.Structures.Model.Polygon() { Points = CopyList(fromISM.Rebars[i].Polygon.Points) };
                fromTS.Rebars[i].Modify();
            }
        }

        /// <summary>
        /// Returns a new ArrayList holding the same elements, or an empty list when the source is
        /// null, so callers never receive null.
        /// </summary>
        private static ArrayList CopyList(ArrayList source)
        {
            return source != null ? new ArrayList(source) : new ArrayList();
        }
    }
}
