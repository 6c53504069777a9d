/*
 * Moves openings between Tekla Structures and ISM in both directions. A Tekla BooleanPart cut
 * becomes an opening on the ISM surface member mapped to its father part, and an ISM opening
 * becomes a Tekla cut made by a ContourPlate cutter. GuidMapper links member GUIDs on the two
 * sides and is read before anything is written, so that mapped objects are found again and new
 * pairs are recorded. Insert and update share IsmToTsInsertOrUpdate to shape the cutter, and
 * failures on the Tekla side are logged and reported to ConversionMessageCenter as CUT errors
 * instead of being thrown.
 */
using BravoLia.TsIsmCore.Util;
using Tekla.Structures.Model;
using Bentley.Structural.Ism.Api_5_0;
using log4net;
using BravoLia.TsIsmCore.Data.Handler.Impl;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    public class CutMapper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(CutMapper));

        /// <summary>
        /// An opening is only written when the cut's father part maps to an ISM surface member that
        /// exists in ismModel; otherwise nothing happens. guidTS is null for a cut that has not
        /// been converted yet.
        /// </summary>
        public static void TsToIsm(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, BooleanPart tsObj)
        {
            if (tsObj == null)
                return;

            string tsId = tsModel.GetGUIDByIdentifier(tsObj.Identifier);
            string guidTS = GuidMapper.GetIsmMemberGuidByTeklaGuid(tsId);

            ModelObject parent = ((Boolean)tsObj).Father;

            string guidTsParent = GuidMapper.GetIsmMemberGuidByTeklaGuid(tsModel.GetGUIDByIdentifier(parent.Identifier));

            if (guidTsParent != null)
            {
                IIsmSurfaceMember ismParent = ismModel.FindSurfaceMember(guidTsParent);

                if (ismParent != null)
                {
                    IIsmSurfaceMemberOpening ism = ismParent.AddOpening(guidTS);

                    // The mapping is only added on a first conversion, and it pairs the cut's
                    // Tekla GUID with the id of the opening that AddOpening returned.
                    if (guidTS == null)
                    {
                        GuidMapper.AddMemberMapping(tsId, ism.Id);
                    }

                    Part operativePart = tsObj.OperativePart;

                    // The opening only gets a planar boundary when the operative part is a
                    // ContourPlate, and other cutter types leave the boundary unset here.
                    if (operativePart is ContourPlate)
                    {
                        IIsmPoint3D[] points 
                            = ContourMapper.TsToIsm((operativePart as ContourPlate).Contour);

                        ism.SetPlanarBoundary(
                            IsmDataHandler.Api.GeometryApi.NewClosedPolyline3D(points));
                    }

                    // This runs after the opening is added, whatever the cutter type is.
                    Util.GeometricUtils.AdjustIsmSurfaceMemberBoundary(ismParent);
                }
            }
        }

        /// <summary>
        /// Finds the Tekla cut mapped to the opening, rewrites its ContourPlate cutter from the ISM
        /// data, and then modifies the cutter before the cut. Any exception inside the try,
        /// including one caused by a null tsCut, is logged and reported as a CUT UPDATE error. A
        /// cutter of any other type is left unchanged.
        /// </summary>
        public static void IsmToTsUpdate(Tekla.Structures.Model.Model tsModel, IIsmSurfaceMemberOpening ismObj)
        {
            if (ismObj == null)
                return;

            string guidTS = GuidMapper.GetTeklaMemberGuidByIsmGuid(ismObj.Id);

            BooleanPart tsCut = tsModel.SelectModelObject(tsModel.GetIdentifierByGUID(guidTS)) as BooleanPart;

            try
            {
                Part tsCutter = tsCut.OperativePart;
                if (tsCutter is ContourPlate)
                {
                    IsmToTsInsertOrUpdate(tsModel, ismObj, tsCutter as ContourPlate);
                    tsCutter.Modify();
                    tsCut.Modify();
                }
            }
            catch (System.Exception e)
            {
                Logger.Error("cut update error", e);

                ConversionMessageCenter.AddErrorMessage(
                    new ConversionMessageInfo(ismObj.Id, ConversionMessageObjectType.CUT,
                                              ConversionMessageUseCase.UPDATE));
            }
        }

        /// <summary>
        /// The cutter is inserted first. Only if that succeeds is the Tekla part mapped to the
        /// opening's parent surface member looked up and used as the father of a new BooleanPart
        /// that has the cutter as its operative part.
        /// </summary>
        public static void IsmToTsInsert(Tekla.Structures.Model.Model tsModel, IIsmSurfaceMemberOpening ismObj)
        {
            if (ismObj == null)
                return;

            BooleanPart cut = new BooleanPart();
            ContourPlate tsObjTheCutter = new ContourPlate();

            bool isOK_tsObjTheCutter = false;
            bool isOK_cut = false;

            try
            {
                IsmToTsInsertOrUpdate(tsModel, ismObj, tsObjTheCutter);

                isOK_tsObjTheCutter = tsObjTheCutter.Insert();
                if (isOK_tsObjTheCutter)
                {
                    IIsmSurfaceMember ismParent = ismObj.SurfaceMember;
                    string guidISM = ismParent.Id;
                    string guidTS = GuidMapper.GetTeklaMemberGuidByIsmGuid(guidISM);

                    ModelObject tsParent = tsModel.SelectModelObject(tsModel.GetIdentifierByGUID(guidTS));

                    cut.Father = tsParent;
                    cut.OperativePart = tsObjTheCutter;

                    isOK_cut = cut.Insert();
                }
            }
            catch (System.Exception e)
            {
                Logger.Error("cut creation error", e);
                isOK_cut = false;

                ConversionMessageCenter.AddErrorMessage(
                    new ConversionMessageInfo(
                            ismObj.Id,
                            ConversionMessageObjectType.CUT,
                            ConversionMessageUseCase.CREATION));
            }
            finally
            {
                // The cutter is deleted whenever its own Insert succeeded, whether the cut insert
                // then succeeded, failed or threw.
                if (isOK_tsObjTheCutter)
                {
                    tsObjTheCutter.Delete();
                }
            }

            if (isOK_cut)
            {
                // The GUID is read after Insert, because inserting is what gives the new cut its
                // model Identifier.
                string guidTS = tsModel.GetGUIDByIdentifier(cut.Identifier);

                GuidMapper.AddMemberMapping(guidTS, ismObj.Id);
            }
        }

        /// <summary>
        /// Fills a new or existing ContourPlate from the opening. The contour comes from the planar
        /// boundary; depth and depth offset come from the parent surface member's placement surface
        /// and offset; material comes from its material; and a plate profile comes from its
        /// thickness. A null thickness gives no profile, and a profile string of one space is used
        /// instead.
        /// </summary>
        private static void IsmToTsInsertOrUpdate(Tekla.Structures.Model.Model tsModel, IIsmSurfaceMemberOpening ismObj, ContourPlate tsObjTheCutter)
        {
            IIsmCurve3D curve = ismObj.GetPlanarBoundary();

            Contour contour = ContourMapper.IsmToTs(curve);
            tsObjTheCutter.Contour = contour;

            tsObjTheCutter.Position.Depth =
                PositionMapper.IsmToTsPlacementSurface(
                    ismObj.SurfaceMember.PlacementSurface);
            tsObjTheCutter.Position.DepthOffset =
                PositionMapper.IsmToTsOffset(
                    ismObj.SurfaceMember.Offset, ismObj.SurfaceMember.PlacementSurface);

            tsObjTheCutter.Material.MaterialString =
                MaterialMapper.IsmToTs(
                    ismObj.SurfaceMember.Material);

            Profile profile =
                ProfileMapper.IsmThicknessToTsProfile(ismObj.SurfaceMember.Thickness);

            if (profile == null)
            {
                Logger.Debug("no valid thickness for ism object: " + ismObj.Id);
                profile = new Profile();
                profile.ProfileString = " ";
            }

            tsObjTheCutter.Profile = profile;
            tsObjTheCutter.Class = "BlOpCl";
        }
    }
}
