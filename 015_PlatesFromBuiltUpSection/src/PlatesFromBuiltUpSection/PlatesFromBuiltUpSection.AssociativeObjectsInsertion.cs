/*
 * Copies cut planes, edge chamfers, fittings, boolean parts and bolt groups from one existing
 * Tekla Structures model object onto each plate in a list of newly created plates. The three
 * InsertObjects extension methods are the entry points. Each returns false for null and otherwise
 * branches on the concrete type to a per-type routine that builds a fresh object, copies the
 * source's settings, binds it to the plate and inserts it. Some results are checked after
 * insertion and deleted again. Failures add an English line to Utility.MessageList and show a
 * localized text through Attributes.ShowMessage.
 */
namespace PlatesFromBuiltUpSection
{
    using Tekla.Structures.Model;
    using Tekla.Structures.Geometry3d;
    using System.Collections.Generic;
    using static PlatesFromBuiltUpSection.LocalizationTools;
    internal static class AssociativeObjectsInsertion
    {
        /// <summary>
        /// Entry point for bolt groups. A null group returns false with no message. Otherwise the
        /// result comes from InsertBoltGroupObjects, so an empty plate list or a group that is not
        /// a BoltArray, BoltCircle or BoltXYList also yields false.
        /// </summary>
        public static bool InsertObjects(this BoltGroup boltGroup, List<ModelObject> createdPlatesList)
        {
            if (boltGroup == null)
            {
                return false;
            }

            var returnValue = InsertBoltGroupObjects(boltGroup, createdPlatesList);

            return returnValue;
        }

        /// <summary>
        /// Entry point for cut planes, edge chamfers and fittings. Null returns false before any
        /// plate is touched, and any other Boolean subtype falls through every branch and returns
        /// false.
        /// </summary>
        public static bool InsertObjects(this Boolean boolean, List<ModelObject> createdPlatesList)
        {
            if (boolean == null)
            {
                return false;
            }

            bool returnValue = false;
            returnValue = InsertBooleanObjects(boolean, createdPlatesList);

            return returnValue;
        }

        /// <summary>
        /// Entry point for boolean parts. Null returns false silently, while failures past this
        /// point are reported by InsertBooleanPartObjects.
        /// </summary>
        public static bool InsertObjects(this BooleanPart originalBooleanPart, List<ModelObject> createdPlatesList)
        {
            if (originalBooleanPart == null)
            {
                return false;
            }

            bool returnValue = false;
            returnValue = InsertBooleanPartObjects(originalBooleanPart, createdPlatesList);

            return returnValue;
        }

        /// <summary>
        /// The type test is repeated for each plate and returnValue is overwritten on each pass.
        /// With plates A and B, where A succeeds and B fails, the method returns false. An empty
        /// list returns false with no message.
        /// </summary>
        private static bool InsertBooleanObjects(Boolean boolean, List<ModelObject> createdPlatesList)
        {
            bool returnValue = false;
            foreach (var modelObject in createdPlatesList)
            {
                if (boolean is CutPlane)
                {
                    returnValue = InsertCutPlane(boolean, modelObject);
                }
                else if (boolean is EdgeChamfer)
                {
                    returnValue = InsertEdgeChamfer(boolean, modelObject);
                }
                else if (boolean is Fitting)
                {
                    returnValue = InsertFitting(boolean, modelObject);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Builds a new Fitting on the plate with the source's plane. The plane stays at its
        /// default only when the cast fails, which the type check in InsertBooleanObjects rules
        /// out.
        /// </summary>
        private static bool InsertFitting(Boolean boolean, ModelObject modelObject)
        {
            bool returnValue = false;

            Fitting fitting = boolean as Fitting;
            Fitting insetFitting = new Fitting();
            if (fitting != null)
            {
                insetFitting.Plane = fitting.Plane;
            }

            insetFitting.Father = modelObject;
            bool insert = insetFitting.Insert();

            if (insert)
            {
                returnValue = true;
            }

            if (!returnValue)
            {
                Utility.MessageList.Add("InsertFitting method fail: Fitting insertion failed");
                var message = Localization.GetText("albl_Fitting_insertion_failed");
                Attributes.ShowMessage(message);
            }

            return returnValue;
        }

        /// <summary>
        /// Copies the chamfer onto the plate at the source's end points and then reads the inserted
        /// chamfer back. If the ends read back differ from the source's, the copy is deleted again.
        /// </summary>
        private static bool InsertEdgeChamfer(Boolean boolean, ModelObject modelObject)
        {
            bool returnValue = false;

            EdgeChamfer originalEdgeChamfer = boolean as EdgeChamfer;
            if (originalEdgeChamfer != null)
            {
                Point point1 = originalEdgeChamfer.FirstEnd;
                Point point2 = originalEdgeChamfer.SecondEnd;
                EdgeChamfer createdEdgeChamfer = CreateEdgeChamfer(originalEdgeChamfer, modelObject, point1, point2);
                bool insert = createdEdgeChamfer.Insert();

                if (insert)
                {
                    returnValue = true;
                    // Select reloads the chamfer from the model, so FirstEnd and SecondEnd below
                    // hold the values the model kept rather than those set before Insert.
                    createdEdgeChamfer.Select();
                    Point point1After = new Point(createdEdgeChamfer.FirstEnd);
                    Point point2After = new Point(createdEdgeChamfer.SecondEnd);
                    bool changedFirstEnd = originalEdgeChamfer.FirstEnd != point1After;
                    bool changedSecondEnd = originalEdgeChamfer.SecondEnd != point2After;
                    // Example: a source FirstEnd of (100,0,0) read back as (100,0,20) sets
                    // changedFirstEnd and the copy is deleted. returnValue stays true because it
                    // was set when the insert succeeded.
                    if (changedFirstEnd || changedSecondEnd)
                    {
                        bool delete = createdEdgeChamfer.Delete();

                        if (!delete)
                        {
                            Utility.MessageList.Add("InsertEdgeChamfer method fail: Not needed EdgeChamfer deletion failed");
                            var message = Localization.GetText("albl_Not_needed_EdgeChamfer_deletion_failed");
                            Attributes.ShowMessage(message);
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Same shape as InsertFitting, but it returns the Insert result directly after reporting
        /// any failure.
        /// </summary>
        private static bool InsertCutPlane(Boolean boolean, ModelObject modelObject)
        {
            CutPlane cutPlane = boolean as CutPlane;
            CutPlane insertCutPlane = new CutPlane();
            if (cutPlane != null)
            {
                insertCutPlane.Plane = cutPlane.Plane;
            }

            insertCutPlane.Father = modelObject;
            bool insert = insertCutPlane.Insert();
            if (!insert)
            {
                Utility.MessageList.Add("InsertCutPlane method fail: CutPlane insertion failed");
                var message = Localization.GetText("albl_CutPlane_insertion_failed");
                Attributes.ShowMessage(message);
            }

            return insert;
        }

        /// <summary>
        /// Builds, without inserting, a chamfer that copies end types, bevel dimensions and the
        /// chamfer X and Y from the source. The ends are new Point objects, so the chamfer shares
        /// no Point instance with the caller.
        /// </summary>
        private static EdgeChamfer CreateEdgeChamfer(EdgeChamfer originalEdgeChamfer, ModelObject modelObject, Point firstEnd, Point secondEnd)
        {
            var returnValue = new EdgeChamfer();
            returnValue.FirstChamferEndType = originalEdgeChamfer.FirstChamferEndType;
            returnValue.SecondChamferEndType = originalEdgeChamfer.SecondChamferEndType;
            returnValue.FirstBevelDimension = originalEdgeChamfer.FirstBevelDimension;
            returnValue.SecondBevelDimension = originalEdgeChamfer.SecondBevelDimension;
            returnValue.FirstEnd = new Point(firstEnd);
            returnValue.SecondEnd = new Point(secondEnd);
            returnValue.Chamfer.X = originalEdgeChamfer.Chamfer.X;
            returnValue.Chamfer.Y = originalEdgeChamfer.Chamfer.Y;
            returnValue.Father = modelObject;

            return returnValue;
        }

        /// <summary>
        /// Branches per plate like InsertBooleanObjects and keeps only the last result. Only the
        /// final plate's outcome is returned, and an empty list gives false.
        /// </summary>
        private static bool InsertBoltGroupObjects(BoltGroup boltGroup, List<ModelObject> createdPlatesList)
        {
            bool returnValue = false;

            foreach (var modelObject in createdPlatesList)
            {
                if (boltGroup is BoltArray)
                {
                    returnValue = InsertBoltArray(boltGroup, modelObject);
                }
                else if (boltGroup is BoltCircle)
                {
                    returnValue = InsertBoltCircle(boltGroup, modelObject);
                }
                else if (boltGroup is BoltXYList)
                {
                    returnValue = InsertBoltXyList(boltGroup, modelObject);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Builds the XY-list copy through CreateBoltGroup, appends the source's X and Y distances
        /// and inserts it. DeleteUnneededBoltGroup may then remove it, but the returned value is
        /// still the Insert result even when the group is removed.
        /// </summary>
        private static bool InsertBoltXyList(BoltGroup boltGroup, ModelObject modelObject)
        {
            bool returnValue = false;

            BoltXYList boltGroupAsBoltXyList = boltGroup as BoltXYList;
            BoltXYList boltXyList = new BoltXYList();

            BoltXYList createdBoltXyList = CreateBoltGroup(boltXyList, boltGroupAsBoltXyList, modelObject) as BoltXYList;
            // CreateBoltGroup returns the instance it was given, so this check only guards the
            // cast.
            if (createdBoltXyList != null)
            {
                AddBoltXyDistance(createdBoltXyList, boltGroupAsBoltXyList);
                returnValue = createdBoltXyList.Insert();

                DeleteUnneededBoltGroup(createdBoltXyList);
            }

            return returnValue;
        }

        /// <summary>
        /// Besides the shared settings, a circle needs its bolt count and diameter. For example, a
        /// source with 6 bolts on a diameter of 120 gives a copy with 6 and 120.
        /// </summary>
        private static bool InsertBoltCircle(BoltGroup boltGroup, ModelObject modelObject)
        {
            bool returnValue = false;

            BoltCircle boltGroupAsBoltCircle = boltGroup as BoltCircle;
            BoltCircle boltCircle = new BoltCircle();

            BoltCircle createdBoltCircle = CreateBoltGroup(boltCircle, boltGroupAsBoltCircle, modelObject) as BoltCircle;
            if (createdBoltCircle != null)
            {
                if (boltGroupAsBoltCircle != null)
                {
                    createdBoltCircle.NumberOfBolts = boltGroupAsBoltCircle.NumberOfBolts;
                    createdBoltCircle.Diameter = boltGroupAsBoltCircle.Diameter;
                }

                returnValue = createdBoltCircle.Insert();

                DeleteUnneededBoltGroup(createdBoltCircle);
            }

            return returnValue;
        }

        /// <summary>
        /// Works like InsertBoltXyList, except that the plate is selected first so its fields are
        /// reloaded from the model before it is set as the bolted part.
        /// </summary>
        private static bool InsertBoltArray(BoltGroup boltGroup, ModelObject modelObject)
        {
            bool returnValue = false;

            BoltArray boltGroupAsBoltArray = boltGroup as BoltArray;
            modelObject.Select();
            BoltArray boltArray = new BoltArray();

            BoltArray createdBoltArray = CreateBoltGroup(boltArray, boltGroupAsBoltArray, modelObject) as BoltArray;
            if (createdBoltArray != null)
            {
                AddBoltXyDistance(createdBoltArray, boltGroupAsBoltArray);
                returnValue = createdBoltArray.Insert();

                DeleteUnneededBoltGroup(createdBoltArray);
            }

            return returnValue;
        }

        /// <summary>
        /// Fills the given empty group from the source and returns the same instance. The plate
        /// becomes both the part to be bolted and the part to bolt to. A plate that is neither Beam
        /// nor PolyBeam leaves both unset.
        /// </summary>
        private static BoltGroup CreateBoltGroup(BoltGroup createdBoltGroup, BoltGroup originalBoltGroup, ModelObject modelObject)
        {
            if (modelObject is Beam)
            {
                createdBoltGroup.PartToBeBolted = (modelObject as Beam);
                createdBoltGroup.PartToBoltTo = (modelObject as Beam);
            }
            else if (modelObject is PolyBeam)
            {
                createdBoltGroup.PartToBeBolted = (modelObject as PolyBeam);
                createdBoltGroup.PartToBoltTo = (modelObject as PolyBeam);
            }

            // Positions are copied into new Point objects, so the new group does not share point
            // instances with the source.
            createdBoltGroup.FirstPosition = new Point(originalBoltGroup.FirstPosition);
            createdBoltGroup.SecondPosition = new Point(originalBoltGroup.SecondPosition);
            createdBoltGroup.BoltSize = originalBoltGroup.BoltSize;
            createdBoltGroup.Tolerance = originalBoltGroup.Tolerance;
            createdBoltGroup.BoltStandard = originalBoltGroup.BoltStandard;
            createdBoltGroup.BoltType = originalBoltGroup.BoltType;
            createdBoltGroup.CutLength = originalBoltGroup.CutLength;
            createdBoltGroup.Length = originalBoltGroup.Length;
            createdBoltGroup.ExtraLength = originalBoltGroup.ExtraLength;
            createdBoltGroup.ThreadInMaterial = originalBoltGroup.ThreadInMaterial;
            createdBoltGroup.StartPointOffset = originalBoltGroup.StartPointOffset;
            createdBoltGroup.EndPointOffset = originalBoltGroup.EndPointOffset;
            createdBoltGroup.Position.PlaneOffset = originalBoltGroup.Position.PlaneOffset;
            createdBoltGroup.Position.RotationOffset = originalBoltGroup.Position.RotationOffset;
            createdBoltGroup.Position.DepthOffset = originalBoltGroup.Position.DepthOffset;
            createdBoltGroup.Position.Depth = originalBoltGroup.Position.Depth;
            createdBoltGroup.Position.Plane = originalBoltGroup.Position.Plane;
            createdBoltGroup.Position.Rotation = originalBoltGroup.Position.Rotation;
            // Bolt is set to false instead of copied, while the washer, nut, hole and slot
            // settings below follow the source.
            createdBoltGroup.Bolt = false;
            createdBoltGroup.Washer1 = originalBoltGroup.Washer1;
            createdBoltGroup.Washer2 = originalBoltGroup.Washer2;
            createdBoltGroup.Washer3 = originalBoltGroup.Washer3;
            createdBoltGroup.Nut1 = originalBoltGroup.Nut1;
            createdBoltGroup.Nut2 = originalBoltGroup.Nut2;
            createdBoltGroup.Hole1 = originalBoltGroup.Hole1;
            createdBoltGroup.Hole2 = originalBoltGroup.Hole2;
            createdBoltGroup.Hole3 = originalBoltGroup.Hole3;
            createdBoltGroup.Hole4 = originalBoltGroup.Hole4;
            createdBoltGroup.Hole5 = originalBoltGroup.Hole5;
            createdBoltGroup.SlottedHoleX = originalBoltGroup.SlottedHoleX;
            createdBoltGroup.SlottedHoleY = originalBoltGroup.SlottedHoleY;
            createdBoltGroup.RotateSlots = originalBoltGroup.RotateSlots;

            return createdBoltGroup;
        }

        /// <summary>
        /// Reads the solid of the inserted group by giving its Identifier to an otherwise empty
        /// Beam. When both bounding points are at the origin, the group is treated as unneeded and
        /// deleted. Returns true only when a delete ran and succeeded, and no caller uses the
        /// result.
        /// </summary>
        private static bool DeleteUnneededBoltGroup(BoltGroup createdBoltGroup)
        {
            Beam boltSolid = new Beam();
            bool deleted = false;
            boltSolid.Identifier = createdBoltGroup.Identifier;
            Solid solid = boltSolid.GetSolid(Solid.SolidCreationTypeEnum.NORMAL);
            Point zeroPointCoordinates = new Point(0, 0, 0);
            // Both extremes must be at the origin. A box from (0,0,0) to (0,0,10) keeps the group.
            if (solid.MaximumPoint == zeroPointCoordinates && solid.MinimumPoint == zeroPointCoordinates)
            {
                deleted = createdBoltGroup.Delete();
                if (!deleted)
                {
                    Utility.MessageList.Add("DeleteUnneededBoltGroup method fail: UnneededBoltGroup deletion failed");
                    var message = Localization.GetText("albl_Unneeded_BoltGroup_deletion_failed");
                    Attributes.ShowMessage(message);
                }
            }

            return deleted;
        }

        /// <summary>
        /// Copies the X and Y spacings in order. Example: X spacings 50, 70, 90 stay 50, 70, 90.
        /// </summary>
        private static void AddBoltXyDistance(BoltArray createdBoltGroup, BoltArray boltGroupAsBoltArray)
        {
            // The counts come from the source. Each value is appended to the target, so any
            // distances the target already holds stay in front of the copied ones.
            int boltDistXCount = boltGroupAsBoltArray.GetBoltDistXCount();
            int boltDistYCount = boltGroupAsBoltArray.GetBoltDistYCount();

            for (int i = 0; i < boltDistXCount; i++)
            {
                createdBoltGroup.AddBoltDistX(boltGroupAsBoltArray.GetBoltDistX(i));
            }

            for (int i = 0; i < boltDistYCount; i++)
            {
                createdBoltGroup.AddBoltDistY(boltGroupAsBoltArray.GetBoltDistY(i));
            }
        }

        /// <summary>
        /// Same rule as the BoltArray overload. Example: Y spacings 40, 60 stay 40, 60.
        /// </summary>
        private static void AddBoltXyDistance(BoltXYList createdBoltGroup, BoltXYList boltGroupAsBoltXyList)
        {
            int boltDistXCount = boltGroupAsBoltXyList.GetBoltDistXCount();
            int boltDistYCount = boltGroupAsBoltXyList.GetBoltDistYCount();

            for (int i = 0; i < boltDistXCount; i++)
            {
                createdBoltGroup.AddBoltDistX(boltGroupAsBoltXyList.GetBoltDistX(i));
            }

            for (int i = 0; i < boltDistYCount; i++)
            {
                createdBoltGroup.AddBoltDistY(boltGroupAsBoltXyList.GetBoltDistY(i));
            }
        }

        /// <summary>
        /// Creates one BooleanPart per plate, with the plate as father and the source's Type. Each
        /// one goes to the branch for the operative part's concrete type. An operative part of
        /// another type, or an empty plate list, leaves returnValue false and triggers the message
        /// below.
        /// </summary>
        private static bool InsertBooleanPartObjects(BooleanPart originalBooleanPart, List<ModelObject> createdPlatesList)
        {
            bool returnValue = false;
            // Read once before the loop, so every plate is handed the same operative part object.
            var operativePartOfOriginalBooleanPart = originalBooleanPart.OperativePart;
            foreach (var modelObject in createdPlatesList)
            {
                BooleanPart createdBooleanPart = new BooleanPart();
                createdBooleanPart.Father = modelObject;
                createdBooleanPart.Type = originalBooleanPart.Type;
                if (operativePartOfOriginalBooleanPart is Beam)
                {
                    returnValue = InsertBooleanPartAsBeam(createdBooleanPart, operativePartOfOriginalBooleanPart);
                }
                else if (operativePartOfOriginalBooleanPart is PolyBeam)
                {
                    returnValue = InsertBooleanPartAsPolyBeam(createdBooleanPart, operativePartOfOriginalBooleanPart);
                }
                else if (operativePartOfOriginalBooleanPart is ContourPlate)
                {
                    returnValue = InsertBooleanPartAsContourPlate(createdBooleanPart, operativePartOfOriginalBooleanPart);
                }
            }

            // Only the last plate's result reaches this check, because each loop pass overwrites
            // returnValue.
            if (!returnValue)
            {
                Utility.MessageList.Add("InsertBooleanPartObjects method fail: Boolean objects insertion failed");
                var message = Localization.GetText("albl_Boolean_objects_insertion_failed");
                Attributes.ShowMessage(message);
            }

            return returnValue;
        }

        /// <summary>
        /// Passes the source's own ContourPlate object, not a copy, to CreateOperativePart. The
        /// poly beam and beam variants below differ only in the cast and the message text.
        /// </summary>
        private static bool InsertBooleanPartAsContourPlate(BooleanPart createdBooleanPart, Part operativePartOfOriginalBooleanPart)
        {
            var contourPlate = operativePartOfOriginalBooleanPart as ContourPlate;
            ContourPlate createdContourPlateBooleanPart = contourPlate;

            bool newOperativePartCreated = CreateOperativePart(createdBooleanPart, createdContourPlateBooleanPart);
            if (!newOperativePartCreated)
            {
                Utility.MessageList.Add("InsertBooleanPartAsContourPlate method fail: Boolean part as contour plate insertion failed");
                var message = Localization.GetText("albl_Boolean_part_as_contour_plate_insertion_failed");
                Attributes.ShowMessage(message);
            }

            return newOperativePartCreated;
        }

        /// <summary>
        /// Same as the contour plate variant, with the operative part cast to PolyBeam.
        /// </summary>
        private static bool InsertBooleanPartAsPolyBeam(BooleanPart createdBooleanPart, Part operativePartOfOriginalBooleanPart)
        {
            var polyBeam = operativePartOfOriginalBooleanPart as PolyBeam;
            PolyBeam createdPolyBeamBooleanPart = polyBeam;

            bool newOperativePartCreated = CreateOperativePart(createdBooleanPart, createdPolyBeamBooleanPart);
            if (!newOperativePartCreated)
            {
                Utility.MessageList.Add("InsertBooleanPartAsPolyBeam method fail: Boolean part as poly beam insertion failed");
                var message = Localization.GetText("albl_Boolean_part_as_poly_beam_insertion_failed");
                Attributes.ShowMessage(message);
            }

            return newOperativePartCreated;
        }

        /// <summary>
        /// Same as the contour plate variant, with the operative part cast to Beam.
        /// </summary>
        private static bool InsertBooleanPartAsBeam(BooleanPart createdBooleanPart, Part operativePartOfOriginalBooleanPart)
        {
            var beam = operativePartOfOriginalBooleanPart as Beam;
            Beam createdBeamBooleanPart = beam;

            bool newOperativePartCreated = CreateOperativePart(createdBooleanPart, createdBeamBooleanPart);
            if (!newOperativePartCreated)
            {
                Utility.MessageList.Add("InsertBooleanPartAsBeam method fail: Boolean part as beam insertion failed");
                var message = Localization.GetText("albl_Boolean_part_as_beam_insertion_failed");
                Attributes.ShowMessage(message);
            }

            return newOperativePartCreated;
        }

        /// <summary>
        /// Inserts the given part, sets its class, attaches it as the operative part and inserts
        /// the boolean part. The operative part is deleted only after that last insert succeeds. If
        /// the boolean part insert fails, the method returns false without a message and the
        /// inserted operative part remains in the model.
        /// </summary>
        private static bool CreateOperativePart(BooleanPart createdBooleanPart, Part newOperativePart)
        {
            var returnValue = false;

            // The null check short-circuits, so a null part goes to the else branch without Insert
            // being called.
            bool insert = newOperativePart != null && newOperativePart.Insert();
            if (insert)
            {
                newOperativePart.Class = "BlOpCl";
                createdBooleanPart.SetOperativePart(newOperativePart);
                bool insertBooleanPart = createdBooleanPart.Insert();

                if (insertBooleanPart)
                {
                    returnValue = true;

                    // returnValue is already true here, so a failed delete is reported but does
                    // not change the result.
                    bool delete = newOperativePart.Delete();

                    if (!delete)
                    {
                        Utility.MessageList.Add("CreateOperativePart method fail: New Operative part deletion failed");
                        var message = Localization.GetText("albl_New_Operative_part_deletion_failed");
                        Attributes.ShowMessage(message);
                    }
                }
            }
            else
            {
                Utility.MessageList.Add("CreateOperativePart method fail: Operative part insertion failed");
                var message = Localization.GetText("albl_Operative_part_insertion_failed");
                Attributes.ShowMessage(message);
            }

            return returnValue;
        }
    }
}
