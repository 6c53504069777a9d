using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Tekla.Structures;
using Tekla.Structures.Model;
using Tekla.Structures.Filtering;
using Tekla.Structures.Filtering.Categories;
using Solid = Tekla.Structures.Model.Solid;
using Boolean = Tekla.Structures.Model.Boolean;
using ModelObject = Tekla.Structures.Model.ModelObject;
using Task = System.Threading.Tasks.Task;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Geometry3d;
using Point = Tekla.Structures.Geometry3d.Point;
using Tekla.Structures.Plugins;
using Tekla.Structures.Dialog;
using ExecuteMethodBase = System.Reflection.MethodBase;
using System.Reflection;

namespace PlateBeamConverter
{
	/// <summary>
	/// Extension methods that carry objects from the converted beam or polybeam onto the new
	/// plates. Every failure is appended in English to Utility.MessageList and also shown as a
	/// localized prompt, and the outcome comes back as the bool result.
	/// </summary>
	internal static class AssociativeObjectsInsertion
	{
		#region ReMapBoltGroup Functions

		/// <summary>
		/// A null group returns false without touching the model. The Beam and PolyBeam overloads
		/// differ only in which stored GUID is matched when the group is re-pointed.
		/// </summary>
		public static bool ReMapObjects(this BoltGroup boltGroup, List<ModelObject> createdPlatesList, OriginalBeamProperties originalBeamProperties)
		{
			if (boltGroup == null)
			{ return false; }

			//remap Bolt Group
			bool isSuccessfullyReMapedBolt = ReMapBoltGroupObjects(boltGroup, createdPlatesList, originalBeamProperties);

			return isSuccessfullyReMapedBolt;
		}
		public static bool ReMapObjects(this BoltGroup boltGroup, List<ModelObject> createdPlatesList, OriginalPolyBeamProperties originalPolyBeamProperties)
		{
			if (boltGroup == null)
			{ return false; }

			//remap Bolt Group
			bool isSuccessfullyReMapedBolt = ReMapBoltGroupObjects(boltGroup, createdPlatesList, originalPolyBeamProperties);

			return isSuccessfullyReMapedBolt;
		}

		#endregion
		
		#region Insert Boolean Objects

		/// <summary>
		/// A null Boolean returns false. Otherwise its runtime type decides whether a cut plane,
		/// edge chamfer or fitting is copied. Any other type returns false without a prompt.
		/// </summary>
		public static bool InsertObjects(this Boolean boolean, List<ModelObject> createdPlatesList)
		{
			if (boolean == null)
			{
				return false;
			}
			bool isSuccessfullyInsertedBoolean = InsertBooleanObjects(boolean, createdPlatesList);
			return isSuccessfullyInsertedBoolean;
		}

		/// <summary>
		/// A null boolean part returns false without a prompt. Otherwise the kind of its operative
		/// part decides how the copy is inserted.
		/// </summary>
		public static bool InsertObjects(this BooleanPart originalBooleanPart, List<ModelObject> createdPlatesList)
		{
			if (originalBooleanPart == null)
			{ return false; }
			bool isSuccessfullyInsertedBoolean = InsertBooleanPartObjects(originalBooleanPart, createdPlatesList);
			return isSuccessfullyInsertedBoolean;
		}

		/// <summary>
		/// Inserts Boolean Objects
		/// </summary>
		/// <param name="boolean"></param>
		/// <param name="createdPlatesList"></param>
		private static bool InsertBooleanObjects(Boolean boolean, List<ModelObject> createdPlatesList)
		{
			bool isSuccess = false;
			// For cut planes and fittings the flag is overwritten on each plate, so the result
			// reflects the last plate only. For edge chamfers it stays true once any plate
			// succeeds. An empty list returns false.
			foreach (ModelObject modelObject in createdPlatesList)
			{
				//Insert CutPlane
				if (boolean is CutPlane)
				{
					// Each plate gets its own new object with that plate as father; the original
					// Boolean is only read.
					isSuccess = InsertCutPlane(boolean, modelObject);
				}
				else if (boolean is EdgeChamfer)
				{
					//Insert EdgeChamfer
					bool isEdgeChamferInserted = InsertEdgeChamfer(boolean, modelObject);
					if (isEdgeChamferInserted)
					{
						isSuccess = true;
					}
				}
                else if (boolean is Fitting)
                {
					// Insert Fitting
					isSuccess = InsertFitting(boolean, modelObject);
                }
			}
			return isSuccess;
		}

		/// <summary>
		/// Insert Fitting
		/// </summary>
		/// <param name="boolean">Fitting to insert</param>
		/// <param name="modelObject">Father to set Fitting</param>
		private static bool InsertFitting(Boolean boolean, ModelObject modelObject)
		{
			bool isSuccess = false;
			Fitting originalFitting = boolean as Fitting;
			Fitting newFitting = new Fitting();
			// When the argument is not a Fitting, nothing is inserted, false is returned and no
			// prompt is shown.
			if (originalFitting != null)
			{
				newFitting.Plane = originalFitting.Plane;
				newFitting.Father = modelObject;
				isSuccess = newFitting.Insert();
				if (!isSuccess)
				{
					Utility.MessageList.Add("InsertFitting method fail: Fitting insertion failed");
					string text = LocalizationTools.Localization.GetText("albl_Fitting_insertion_failed");
					Operation.DisplayPrompt(text);
				}
			}
			return isSuccess;
		}

		/// <summary>
		/// Insert EdgeChamfer
		/// </summary>
		/// <param name="boolean">EdgeChamfer to insert</param>
		/// <param name="modelObject">Father to set EdgeChamfer</param>
		private static bool InsertEdgeChamfer(Boolean boolean, ModelObject modelObject)
		{
			bool isSuccess = false;
			EdgeChamfer originalEdgeChamfer = boolean as EdgeChamfer;
			if (originalEdgeChamfer != null)
			{
				Point firstEnd = originalEdgeChamfer.FirstEnd;
				Point secondEnd = originalEdgeChamfer.SecondEnd;
				EdgeChamfer newEdgeChamfer = CreateEdgeChamfer(originalEdgeChamfer, modelObject, firstEnd, secondEnd);
				bool isEdgeChamferInserted = newEdgeChamfer.Insert();

				if (isEdgeChamferInserted)
				{
					isSuccess = true;

					//EdgeChamfer doesn't automatically calculate FirstEnd and SecondEnd so that we have to check if FirstEnd and SecondEnd are equal and delete the object that have different ends
					//because it is redundant to have two same objects
					newEdgeChamfer.Select();

					// The ends are read after Select has refreshed the inserted object, and are
					// copied into new points before the comparison.
					Point edgeChamferFirstEnd = new Point(newEdgeChamfer.FirstEnd);
					Point edgeChamferSecondEnd = new Point(newEdgeChamfer.SecondEnd);
					bool isFirstEndEqual = originalEdgeChamfer.FirstEnd != edgeChamferFirstEnd;
					bool isSecondEndEqual = originalEdgeChamfer.SecondEnd != edgeChamferSecondEnd;
					if (isFirstEndEqual || isSecondEndEqual)
					{
						// isSuccess stays true after this delete, so a chamfer dropped as
						// redundant still counts as inserted. A failed delete is reported but does
						// not change the result.
						bool isSuccessfullyDeleted = newEdgeChamfer.Delete();
						if (!isSuccessfullyDeleted)
						{
							Utility.MessageList.Add("InsertEdgeChamfer method fail: Not needed EdgeChamfer deletion failed");
							string text = LocalizationTools.Localization.GetText("albl_Not_needed_EdgeChamfer_deletion_failed");
							Operation.DisplayPrompt(text);
						}

					}
				}
			}
			return isSuccess;
		}

		/// <summary>
		/// Insert CutPlane
		/// </summary>
		/// <param name="boolean">CutPlane to insert</param>
		/// <param name="modelObject">Father to set CutPlane</param>
		private static bool InsertCutPlane(Boolean boolean, ModelObject modelObject)
		{
			//Insert CutPlane
			CutPlane originalCutPlane = boolean as CutPlane;
			CutPlane newCutPlane = new CutPlane();
			// The caller passes only CutPlane instances here, so the cast succeeds on that path.
			// Otherwise the new cut plane would keep its default Plane.
			if (originalCutPlane != null)
			{
				newCutPlane.Plane = originalCutPlane.Plane;
			}

			newCutPlane.Father = modelObject;
			bool isSuccess = newCutPlane.Insert();
			if (!isSuccess)
			{
				Utility.MessageList.Add("InsertCutPlane method fail: CutPlane insertion failed");
				string text = LocalizationTools.Localization.GetText("albl_CutPlane_insertion_failed");
				Operation.DisplayPrompt(text);
			}
			return isSuccess;
		}

		/// <summary>
		/// Create an EdgeChamfer as new
		/// </summary>
		/// <param name="originalEdgeChamfer">original EdgeChamfer</param>
		/// <param name="modelObject">father of original EdgeChamfer</param>
		/// <param name="firstEnd">original EdgeChamfer first end</param>
		/// <param name="secondEnd">original EdgeChamfer second end</param>
		private static EdgeChamfer CreateEdgeChamfer(EdgeChamfer originalEdgeChamfer, ModelObject modelObject, Point firstEnd, Point secondEnd)
		{
			EdgeChamfer newEdgeChamfer = new EdgeChamfer();
			newEdgeChamfer.FirstChamferEndType = originalEdgeChamfer.FirstChamferEndType;
			newEdgeChamfer.SecondChamferEndType = originalEdgeChamfer.SecondChamferEndType;
			newEdgeChamfer.FirstBevelDimension = originalEdgeChamfer.FirstBevelDimension;
			newEdgeChamfer.SecondBevelDimension = originalEdgeChamfer.SecondBevelDimension;
			newEdgeChamfer.FirstEnd = new Point(firstEnd);
			newEdgeChamfer.SecondEnd = new Point(secondEnd);
			newEdgeChamfer.Chamfer.X = originalEdgeChamfer.Chamfer.X;
			newEdgeChamfer.Chamfer.Y = originalEdgeChamfer.Chamfer.Y;
			newEdgeChamfer.Father = modelObject;
			return newEdgeChamfer;
		}

		#endregion

		#region ReMapBoltGroup Methods

		/// <summary>
		/// insert new bolt group objects as fake then deletes the original object and inserts modified object using the scheme of the original object
		/// </summary>
		/// <param name="boltGroup">Bolt group that will be re-mapped as fakely and add modified as original</param>
		/// <param name="createdPlatesList">list of created plates</param>
		/// <param name="originalBeamProperties">original beam properties</param>
		/// <returns>returns true if objects are successfully created as fake and returns to the original objects, returns false if not</returns>
		private static bool ReMapBoltGroupObjects(BoltGroup boltGroup, List<ModelObject> createdPlatesList, OriginalBeamProperties originalBeamProperties)
		{
			//flag
			bool isSuccessfullyReMapedBolthole = false;

			//get working plane
			TransformationPlane tekWorkTransformationPlane = PlateBeamConverterTools.WorkingModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

			// Each entry is cast with "as Part" and the callee calls Select on it at once, so
			// every entry must be a Part. The flag turns true once any plate succeeds and stays
			// true. An empty list, or a group that is none of the three types, returns false.
			foreach (ModelObject createdPlateModelObject in createdPlatesList)
			{
				//creates bolt arrays
				if (boltGroup is BoltArray)
				{
					bool isSuccessfullyRemapedBoltArrayhole = RemapBoltGroupUsingFakeBoltArrayHole(boltGroup, createdPlateModelObject as Part, originalBeamProperties);
					if (isSuccessfullyRemapedBoltArrayhole)
					{
						isSuccessfullyReMapedBolthole = true;
					}
				}
				//create bolt circles
				else if (boltGroup is BoltCircle)
				{
					bool isSuccessfullyRemapedBoltCirclehole = RemapBoltGroupUsingFakeBoltCircleHole(boltGroup, createdPlateModelObject as Part, originalBeamProperties);
					if (isSuccessfullyRemapedBoltCirclehole)
					{
						isSuccessfullyReMapedBolthole = true;
					}
				}
				//create bolt xyLists
				else if (boltGroup is BoltXYList)
				{
					bool isSuccessfullyRemapedBoltXyListhole = RemapBoltGroupUsingFakeBoltXyListHole(boltGroup, createdPlateModelObject as Part, originalBeamProperties);
					if (isSuccessfullyRemapedBoltXyListhole)
					{
						isSuccessfullyReMapedBolthole = true;
					}
				}
			}
			//set the working plane
			PlateBeamConverterTools.WorkingModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(tekWorkTransformationPlane);

			// The work plane captured before the loop has just been set back, so the caller sees
			// it unchanged whatever the per-plate steps did to it.
			return isSuccessfullyReMapedBolthole;
		}

		/// <summary>
		/// insert new bolt group objects as fake then deletes the original object and inserts modified object using the scheme of the original object
		/// </summary>
		/// <param name="boltGroup">Bolt group that will be re-mapped as fakely and add modified as original</param>
		/// <param name="createdPlatesList">list of created plates</param>
		/// <param name="originalPolyBeamProperties">original polyBeam properties</param>
		/// <returns>returns true if objects are successfully created as fake and returns to the original objects, returns false if not</returns>
		private static bool ReMapBoltGroupObjects(BoltGroup boltGroup, List<ModelObject> createdPlatesList, OriginalPolyBeamProperties originalPolyBeamProperties)
		{
			//flag
			bool isSuccessfullyReMapedBolthole = false;

			//get working plane
			TransformationPlane tekWorkTransformationPlane = PlateBeamConverterTools.WorkingModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();

			// Same rules as the beam overload: every entry must be a Part, any single success
			// makes the result true, and an empty list returns false.
			foreach (ModelObject createdPlateModelObject in createdPlatesList)
			{
				//creates bolt arrays
				if (boltGroup is BoltArray)
				{
					bool isSuccessfullyRemapedBoltArrayhole = RemapBoltGroupUsingFakeBoltArrayHole(boltGroup, createdPlateModelObject as Part, originalPolyBeamProperties);
					if (isSuccessfullyRemapedBoltArrayhole)
					{
						isSuccessfullyReMapedBolthole = true;
					}
				}
				//create bolt circles
				else if (boltGroup is BoltCircle)
				{
					bool isSuccessfullyRemapedBoltCirclehole = RemapBoltGroupUsingFakeBoltCircleHole(boltGroup, createdPlateModelObject as Part, originalPolyBeamProperties);
					if (isSuccessfullyRemapedBoltCirclehole)
					{
						isSuccessfullyReMapedBolthole = true;
					}
				}
				//create bolt xyLists
				else if (boltGroup is BoltXYList)
				{
					bool isSuccessfullyRemapedBoltXyListhole = RemapBoltGroupUsingFakeBoltXyListHole(boltGroup, createdPlateModelObject as Part, originalPolyBeamProperties);
					if (isSuccessfullyRemapedBoltXyListhole)
					{
						isSuccessfullyReMapedBolthole = true;
					}
				}
			}
			//set the working plane
			PlateBeamConverterTools.WorkingModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(tekWorkTransformationPlane);

			return isSuccessfullyReMapedBolthole;
		}

		/// <summary>
		/// inserts new BoltArray as fake then deletes the original object and inserts modified object using the scheme of the original object
		/// </summary>
		/// <param name="originalBoltGroup">BoltGroup to remap</param>
		/// <param name="plateBeam">plate to add to remapped BoltArray</param>
		/// <param name="originalBeamProperties">original beam properties</param>
		/// <returns>returns true if BoltArray is successfully created as fake and returns to the original BoltArray, returns false if not</returns>
		private static bool RemapBoltGroupUsingFakeBoltArrayHole(BoltGroup originalBoltGroup, Part plateBeam, OriginalBeamProperties originalBeamProperties)
		{
			//flag
			bool isSuccessfullyReMapedObject = false;

			//get bolt array
			BoltArray originalBoltGroupAsBoltGroup = originalBoltGroup as BoltArray;

			//get bolted to and too parts of original bolt group
			Part originalPartToBeBolted = originalBoltGroup.PartToBeBolted;
			// Both parts are captured before the test insert because the re-mapping step reuses
			// them as the side that is kept.
			Part originalPartToBoltTo = originalBoltGroup.PartToBoltTo;

			//set as work plane
			plateBeam.Select();

			//create bolt group
			BoltArray createdBolt = new BoltArray();

			//create bolt array and change to needed data
			BoltArray createdBoltArray = CreateBoltGroup(createdBolt, originalBoltGroupAsBoltGroup, plateBeam) as BoltArray;
			// Per plate, a holes-only copy bound to this plate is built, inserted and its solid
			// checked. If the solid is empty, the copy is deleted and the original is left
			// untouched. Otherwise the original is re-pointed to the plate and the copy is
			// deleted. The method returns true only when the original's Modify succeeded.
			if (createdBoltArray != null)
			{
				// Spacing is not part of CreateBoltGroup. Arrays and XY lists get it here, and
				// circles get count and diameter instead.
				AddBoltXyDistance(createdBoltArray, originalBoltGroupAsBoltGroup);

				//insert original bolt group as fake to re-allocate new bolt group for
				bool isInserted = createdBoltArray.Insert();

				if (isInserted)
				{
					//delete unneeded bolts and bolt groups
					bool isSuccessfullyDeletedUnneededBoltGroup = DeleteUnneededBoltGroup(createdBoltArray);
					// False means the test group is still in the model, which is the signal to
					// move the original group onto this plate. The test group is removed only on
					// this branch.
					if (!isSuccessfullyDeletedUnneededBoltGroup)
					{
						isSuccessfullyReMapedObject = ReMapOriginalBoltArray(originalBoltGroup, plateBeam, originalBeamProperties, originalPartToBeBolted, originalPartToBoltTo);
						createdBoltArray.Delete();
					}
				}
			}
			return isSuccessfullyReMapedObject;
		}

		/// <summary>
		/// inserts new BoltArray as fake then deletes the original object and inserts modified object using the scheme of the original object
		/// </summary>
		/// <param name="originalBoltGroup">BoltGroup to remap</param>
		/// <param name="plateBeam">plate to add to remapped BoltArray</param>
		/// <param name="originalPolyBeamProperties">original polyBeam properties</param>
		/// <returns>returns true if BoltArray is successfully created as fake and returns to the original BoltArray, returns false if not</returns>
		private static bool RemapBoltGroupUsingFakeBoltArrayHole(BoltGroup originalBoltGroup, Part plateBeam, OriginalPolyBeamProperties originalPolyBeamProperties)
		{
			//flag
			bool isSuccessfullyReMapedObject = false;

			//get bolt array
			BoltArray originalBoltGroupAsBoltGroup = originalBoltGroup as BoltArray;

			//get bolted to and too parts of original bolt group
			Part originalPartToBeBolted = originalBoltGroup.PartToBeBolted;
			Part originalPartToBoltTo = originalBoltGroup.PartToBoltTo;

			//set as work plane
			plateBeam.Select();

			//create bolt group
			BoltArray createdBolt = new BoltArray();

			//create bolt array and change to needed data
			BoltArray createdBoltArray = CreateBoltGroup(createdBolt, originalBoltGroupAsBoltGroup, plateBeam) as BoltArray;
			if (createdBoltArray != null)
			{
				AddBoltXyDistance(createdBoltArray, originalBoltGroupAsBoltGroup);

				//insert original bolt group as fake to re-allocate new bolt group for
				bool isInserted = createdBoltArray.Insert();

				if (isInserted)
				{
					//delete unneeded bolts and bolt groups
					bool isSuccessfullyDeletedUnneededBoltGroup = DeleteUnneededBoltGroup(createdBoltArray);
					if (!isSuccessfullyDeletedUnneededBoltGroup)
					{
						isSuccessfullyReMapedObject = ReMapOriginalBoltArray(originalBoltGroup, plateBeam, originalPolyBeamProperties, originalPartToBeBolted, originalPartToBoltTo);
						createdBoltArray.Delete();
					}
				}
			}
			return isSuccessfullyReMapedObject;
		}

		/// <summary>
		/// Re maps the BoltArray
		/// </summary>
		/// <param name="originalBoltGroup">remapped BoltArray</param>
		/// <param name="plateBeam">new plate object</param>
		/// <param name="originalBeamProperties">original beam properties</param>
		/// <param name="partToBeBolted">Original BoltArray partToBeBolted</param>
		/// <param name="partToBoltTo">Original BoltArray partToBoltTo</param>
		private static bool ReMapOriginalBoltArray(BoltGroup originalBoltGroup, Part plateBeam, OriginalBeamProperties originalBeamProperties, Part partToBeBolted, Part partToBoltTo)
		{
			//re map to original objects
			bool isSuccessfullyReMapedObject;
			// The same-part test separates a two-part connection from a group bolted to a single
			// part. In the two-part case, only the side whose GUID equals the beam's is replaced
			// by the plate, and the other side keeps its value from before the test insert. If
			// neither side matches, no part is reassigned but Modify still runs. A group bolted to
			// one part gets the plate on both sides.
			Guid partToBoltToIdentifier = originalBoltGroup.PartToBoltTo.Identifier.GUID;
			if (partToBoltToIdentifier.ToString() != originalBoltGroup.PartToBeBolted.Identifier.GUID.ToString())
			{
				// GUIDs are matched as strings, so BeamIdentifierGuid must be in the form
				// Guid.ToString() yields: lower-case hex with hyphens. Once Modify has re-pointed
				// the group to a plate, a later call for another plate no longer finds the beam's
				// GUID on the side that was swapped.
				if (partToBeBolted.Identifier.GUID.ToString() == originalBeamProperties.BeamIdentifierGuid)
				{
					originalBoltGroup.PartToBeBolted = plateBeam;
					originalBoltGroup.PartToBoltTo = partToBoltTo;
				}
				else if (partToBoltTo.Identifier.GUID.ToString() == originalBeamProperties.BeamIdentifierGuid)
				{
					originalBoltGroup.PartToBoltTo = plateBeam;
					originalBoltGroup.PartToBeBolted = partToBeBolted;
				}
			}
			else
			{
				originalBoltGroup.PartToBoltTo = plateBeam;
				originalBoltGroup.PartToBeBolted = plateBeam;
			}
			isSuccessfullyReMapedObject = originalBoltGroup.Modify();
			if (!isSuccessfullyReMapedObject)
			{
				Utility.MessageList.Add("ReMapOriginalBoltArray method fail: Re mapping failed");
				string text = LocalizationTools.Localization.GetText("albl_Bolt_group_re_mapping_failed");
				Operation.DisplayPrompt(text);
			}
			return isSuccessfullyReMapedObject;
		}

		/// <summary>
		/// Re maps the BoltArray
		/// </summary>
		/// <param name="originalBoltGroup">remapped BoltArray</param>
		/// <param name="plateBeam">new plate object</param>
		/// <param name="originalPolyBeamProperties">original polyBeam properties</param>
		/// <param name="partToBeBolted">Original BoltArray partToBeBolted</param>
		/// <param name="partToBoltTo">Original BoltArray partToBoltTo</param>
		private static bool ReMapOriginalBoltArray(BoltGroup originalBoltGroup, Part plateBeam, OriginalPolyBeamProperties originalPolyBeamProperties, Part partToBeBolted, Part partToBoltTo)
		{
			//re map to original objects
			bool isSuccessfullyReMapedObject;
			Guid partToBoltToIdentifier = originalBoltGroup.PartToBoltTo.Identifier.GUID;
			if (partToBoltToIdentifier.ToString() != originalBoltGroup.PartToBeBolted.Identifier.GUID.ToString())
			{
				// Same matching as the beam overload, against PolyBeamIdentifierGuid. The stored
				// string must be in Guid.ToString() format for a match.
				if (partToBeBolted.Identifier.GUID.ToString() == originalPolyBeamProperties.PolyBeamIdentifierGuid)
				{
					originalBoltGroup.PartToBeBolted = plateBeam;
					originalBoltGroup.PartToBoltTo = partToBoltTo;
				}
				else if (partToBoltTo.Identifier.GUID.ToString() == originalPolyBeamProperties.PolyBeamIdentifierGuid)
				{
					originalBoltGroup.PartToBoltTo = plateBeam;
					originalBoltGroup.PartToBeBolted = partToBeBolted;
				}
			}
			else
			{
				originalBoltGroup.PartToBoltTo = plateBeam;
				originalBoltGroup.PartToBeBolted = plateBeam;
			}
			isSuccessfullyReMapedObject = originalBoltGroup.Modify();
			if (!isSuccessfullyReMapedObject)
			{
				Utility.MessageList.Add("ReMapOriginalBoltArray method fail: Re mapping failed");
				string text = LocalizationTools.Localization.GetText("albl_Bolt_group_re_mapping_failed");
				Operation.DisplayPrompt(text);
			}
			return isSuccessfullyReMapedObject;
		}

		/// <summary>
		/// inserts new BoltCircle as fake then deletes the original object and inserts modified object using the scheme of the original object
		/// </summary>
		/// <param name="originalBoltGroup">BoltGroup to remap</param>
		/// <param name="plateBeam">plate to add to remapped BoltCircle</param>
		/// <param name="originalBeamProperties">original beam properties</param>
		/// <returns>returns true if BoltArray is successfully created as fake and returns to the original BoltCircle, returns false if not</returns>
		private static bool RemapBoltGroupUsingFakeBoltCircleHole(BoltGroup originalBoltGroup, Part plateBeam, OriginalBeamProperties originalBeamProperties)
		{
			//flag
			bool isSuccessfullyReMapedObject = false;

			//get bolt array
			BoltCircle originalBoltGroupAsBoltGroup = originalBoltGroup as BoltCircle;

			//get bolted to and too parts of original bolt group
			Part originalPartToBeBolted = originalBoltGroup.PartToBeBolted;
			Part originalPartToBoltTo = originalBoltGroup.PartToBoltTo;

			//set as work plane
			plateBeam.Select();

			//create bolt group
			BoltCircle createdBolt = new BoltCircle();
			BoltCircle createdBoltCircle = CreateBoltGroup(createdBolt, originalBoltGroupAsBoltGroup, plateBeam) as BoltCircle;
			if (createdBoltCircle != null)
			{
				if (originalBoltGroupAsBoltGroup != null)
				{
					// NumberOfBolts and Diameter are not on BoltGroup, so CreateBoltGroup cannot
					// copy them. They stay unset when the original is not a BoltCircle.
					createdBoltCircle.NumberOfBolts = originalBoltGroupAsBoltGroup.NumberOfBolts;
					createdBoltCircle.Diameter = originalBoltGroupAsBoltGroup.Diameter;
				}

				//insert original bolt group as fake to re-allocate new bolt group for
				bool isInserted = createdBoltCircle.Insert();

				if (isInserted)
				{
					//delete unneeded bolts and bolt groups
					bool isSuccessfullyDeletedUnneededBoltGroup = DeleteUnneededBoltGroup(createdBoltCircle);
					if (!isSuccessfullyDeletedUnneededBoltGroup)
					{
						isSuccessfullyReMapedObject = ReMapOriginalBoltCircle(originalBoltGroup, plateBeam, originalBeamProperties, originalPartToBeBolted, originalPartToBoltTo);
						createdBoltCircle.Delete();
					}
				}
			}
			return isSuccessfullyReMapedObject;
		}

		/// <summary>
		/// inserts new BoltCircle as fake then deletes the original object and inserts modified object using the scheme of the original object
		/// </summary>
		/// <param name="originalBoltGroup">BoltGroup to remap</param>
		/// <param name="plateBeam">plate to add to remapped BoltCircle</param>
		/// <param name="originalPolyBeamProperties">original polyBeam properties</param>
		/// <returns>returns true if BoltArray is successfully created as fake and returns to the original BoltCircle, returns false if not</returns>
		private static bool RemapBoltGroupUsingFakeBoltCircleHole(BoltGroup originalBoltGroup, Part plateBeam, OriginalPolyBeamProperties originalPolyBeamProperties)
		{
			//flag
			bool isSuccessfullyReMapedObject = false;

			//get bolt array
			BoltCircle originalBoltGroupAsBoltGroup = originalBoltGroup as BoltCircle;

			//get bolted to and too parts of original bolt group
			Part originalPartToBeBolted = originalBoltGroup.PartToBeBolted;
			Part originalPartToBoltTo = originalBoltGroup.PartToBoltTo;

			//set as work plane
			plateBeam.Select();

			//create bolt group
			BoltCircle createdBolt = new BoltCircle();
			BoltCircle createdBoltCircle = CreateBoltGroup(createdBolt, originalBoltGroupAsBoltGroup, plateBeam) as BoltCircle;
			if (createdBoltCircle != null)
			{
				if (originalBoltGroupAsBoltGroup != null)
				{
					createdBoltCircle.NumberOfBolts = originalBoltGroupAsBoltGroup.NumberOfBolts;
					createdBoltCircle.Diameter = originalBoltGroupAsBoltGroup.Diameter;
				}

				//insert original bolt group as fake to re-allocate new bolt group for
				bool isInserted = createdBoltCircle.Insert();

				if (isInserted)
				{
					//delete unneeded bolts and bolt groups
					bool isSuccessfullyDeletedUnneededBoltGroup = DeleteUnneededBoltGroup(createdBoltCircle);
					if (!isSuccessfullyDeletedUnneededBoltGroup)
					{
						isSuccessfullyReMapedObject = ReMapOriginalBoltCircle(originalBoltGroup, plateBeam, originalPolyBeamProperties, originalPartToBeBolted, originalPartToBoltTo);
						createdBoltCircle.Delete();
					}
				}
			}
			return isSuccessfullyReMapedObject;
		}

		/// <summary>
		/// Re maps the BoltCircle
		/// </summary>
		/// <param name="originalBoltGroup">remapped BoltCircle</param>
		/// <param name="plateBeam">new plate object</param>
		/// <param name="originalBeamProperties">original beam properties</param>
		/// <param name="partToBeBolted">Original BoltCircle partToBeBolted</param>
		/// <param name="partToBoltTo">Original BoltCircle partToBoltTo</param>
		private static bool ReMapOriginalBoltCircle(BoltGroup originalBoltGroup, Part plateBeam, OriginalBeamProperties originalBeamProperties, Part partToBeBolted, Part partToBoltTo)
		{
			//re map to original objects
			bool isSuccessfullyReMapedObject;
			Guid partToBoltToIdentifier = originalBoltGroup.PartToBoltTo.Identifier.GUID;
			if (partToBoltToIdentifier.ToString() != originalBoltGroup.PartToBeBolted.Identifier.GUID.ToString())
			{
				if (partToBeBolted.Identifier.GUID.ToString() == originalBeamProperties.BeamIdentifierGuid)
				{
					originalBoltGroup.PartToBeBolted = plateBeam;
					originalBoltGroup.PartToBoltTo = partToBoltTo;
				}
				else if (partToBoltTo.Identifier.GUID.ToString() == originalBeamProperties.BeamIdentifierGuid)
				{
					originalBoltGroup.PartToBoltTo = plateBeam;
					originalBoltGroup.PartToBeBolted = partToBeBolted;
				}
			}
			else
			{
				originalBoltGroup.PartToBoltTo = plateBeam;
				originalBoltGroup.PartToBeBolted = plateBeam;
			}
			isSuccessfullyReMapedObject = originalBoltGroup.Modify();
			if (!isSuccessfullyReMapedObject)
			{
				Utility.MessageList.Add("ReMapOriginalBoltCircle method fail: Re mapping failed");
				string text = LocalizationTools.Localization.GetText("albl_Bolt_group_re_mapping_failed");
				Operation.DisplayPrompt(text);
			}
			return isSuccessfullyReMapedObject;
		}

		/// <summary>
		/// Re maps the BoltCircle
		/// </summary>
		/// <param name="originalBoltGroup">remapped BoltCircle</param>
		/// <param name="plateBeam">new plate object</param>
		/// <param name="originalPolyBeamProperties">original polyBeam properties</param>
		/// <param name="partToBeBolted">Original BoltCircle partToBeBolted</param>
		/// <param name="partToBoltTo">Original BoltCircle partToBoltTo</param>
		private static bool ReMapOriginalBoltCircle(BoltGroup originalBoltGroup, Part plateBeam, OriginalPolyBeamProperties originalPolyBeamProperties, Part partToBeBolted, Part partToBoltTo)
		{
			//re map to original objects
			bool isSuccessfullyReMapedObject;
			Guid partToBoltToIdentifier = originalBoltGroup.PartToBoltTo.Identifier.GUID;
			if (partToBoltToIdentifier.ToString() != originalBoltGroup.PartToBeBolted.Identifier.GUID.ToString())
			{
				if (partToBeBolted.Identifier.GUID.ToString() == originalPolyBeamProperties.PolyBeamIdentifierGuid)
				{
					originalBoltGroup.PartToBeBolted = plateBeam;
					originalBoltGroup.PartToBoltTo = partToBoltTo;
				}
				else if (partToBoltTo.Identifier.GUID.ToString() == originalPolyBeamProperties.PolyBeamIdentifierGuid)
				{
					originalBoltGroup.PartToBoltTo = plateBeam;
					originalBoltGroup.PartToBeBolted = partToBeBolted;
				}
			}
			else
			{
				originalBoltGroup.PartToBoltTo = plateBeam;
				originalBoltGroup.PartToBeBolted = plateBeam;
			}
			isSuccessfullyReMapedObject = originalBoltGroup.Modify();
			if (!isSuccessfullyReMapedObject)
			{
				Utility.MessageList.Add("ReMapOriginalBoltCircle method fail: Re mapping failed");
				string text = LocalizationTools.Localization.GetText("albl_Bolt_group_re_mapping_failed");
				Operation.DisplayPrompt(text);
			}
			return isSuccessfullyReMapedObject;
		}

		/// <summary>
		/// inserts new BoltXyList as fake then deletes the original object and inserts modified object using the scheme of the original object
		/// </summary>
		/// <param name="originalBoltGroup">BoltGroup to remap</param>
		/// <param name="plateBeam">plate to add to remapped BoltXyList</param>
		/// <param name="originalBeamProperties">original beam properties</param>
		/// <returns>returns true if BoltArray is successfully created as fake and returns to the original BoltXyList, returns false if not</returns>
		private static bool RemapBoltGroupUsingFakeBoltXyListHole(BoltGroup originalBoltGroup, Part plateBeam, OriginalBeamProperties originalBeamProperties)
		{
			//flag
			bool isSuccessfullyReMapedObject = false;

			//get bolt array
			BoltXYList originalBoltGroupAsBoltGroup = originalBoltGroup as BoltXYList;

			//get bolted to and too parts of original bolt group
			Part originalPartToBeBolted = originalBoltGroup.PartToBeBolted;
			Part originalPartToBoltTo = originalBoltGroup.PartToBoltTo;

			//set as work plane
			plateBeam.Select();

			//create bolt group
			BoltXYList createdBolt = new BoltXYList();

			//create bolt xylist and change to needed data
			BoltXYList createdBoltXyList = CreateBoltGroup(createdBolt, originalBoltGroupAsBoltGroup, plateBeam) as BoltXYList;
			if (createdBoltXyList != null)
			{
				AddBoltXyDistance(createdBoltXyList, originalBoltGroupAsBoltGroup);

				//insert original bolt group as fake to re-allocate new bolt group for
				bool isInserted = createdBoltXyList.Insert();

				if (isInserted)
				{
					//delete unneeded bolts and bolt groups
					bool isSuccessfullyDeletedUnneededBoltGroup = DeleteUnneededBoltGroup(createdBoltXyList);
					if (!isSuccessfullyDeletedUnneededBoltGroup)
					{
						isSuccessfullyReMapedObject = ReMapOriginalXyList(originalBoltGroup, plateBeam, originalBeamProperties, originalPartToBeBolted, originalPartToBoltTo);
						createdBoltXyList.Delete();
					}
				}
			}
			return isSuccessfullyReMapedObject;
		}

		/// <summary>
		/// inserts new BoltXyList as fake then deletes the original object and inserts modified object using the scheme of the original object
		/// </summary>
		/// <param name="originalBoltGroup">BoltGroup to remap</param>
		/// <param name="plateBeam">plate to add to remapped BoltXyList</param>
		/// <param name="originalPolyBeamProperties">original polyBeam properties</param>
		/// <returns>returns true if BoltArray is successfully created as fake and returns to the original BoltXyList, returns false if not</returns>
		private static bool RemapBoltGroupUsingFakeBoltXyListHole(BoltGroup originalBoltGroup, Part plateBeam, OriginalPolyBeamProperties originalPolyBeamProperties)
		{
			//flag
			bool isSuccessfullyReMapedObject = false;

			//get bolt array
			BoltXYList originalBoltGroupAsBoltGroup = originalBoltGroup as BoltXYList;

			//get bolted to and too parts of original bolt group
			Part originalPartToBeBolted = originalBoltGroup.PartToBeBolted;
			Part originalPartToBoltTo = originalBoltGroup.PartToBoltTo;

			//set as work plane
			plateBeam.Select();

			//create bolt group
			BoltXYList createdBolt = new BoltXYList();

			//create bolt xylist and change to needed data
			BoltXYList createdBoltXyList = CreateBoltGroup(createdBolt, originalBoltGroupAsBoltGroup, plateBeam) as BoltXYList;
			if (createdBoltXyList != null)
			{
				AddBoltXyDistance(createdBoltXyList, originalBoltGroupAsBoltGroup);

				//insert original bolt group as fake to re-allocate new bolt group for
				bool isInserted = createdBoltXyList.Insert();

				if (isInserted)
				{
					//delete unneeded bolts and bolt groups
					bool isSuccessfullyDeletedUnneededBoltGroup = DeleteUnneededBoltGroup(createdBoltXyList);
					if (!isSuccessfullyDeletedUnneededBoltGroup)
					{
						isSuccessfullyReMapedObject = ReMapOriginalXyList(originalBoltGroup, plateBeam, originalPolyBeamProperties, originalPartToBeBolted, originalPartToBoltTo);
						createdBoltXyList.Delete();
					}
				}
			}
			return isSuccessfullyReMapedObject;
		}

		/// <summary>
		/// Re maps the BoltXyList
		/// </summary>
		/// <param name="originalBoltGroup">remapped BoltXyList</param>
		/// <param name="plateBeam">new plate object</param>
		/// <param name="originalBeamProperties">original beam properties</param>
		/// <param name="partToBeBolted">Original BoltXyList partToBeBolted</param>
		/// <param name="partToBoltTo">Original BoltXyList partToBoltTo</param>
		private static bool ReMapOriginalXyList(BoltGroup originalBoltGroup, Part plateBeam, OriginalBeamProperties originalBeamProperties, Part partToBeBolted, Part partToBoltTo)
		{
			//re map to original objects
			bool isSuccessfullyReMapedObject;

			Guid partToBoltToIdentifier = originalBoltGroup.PartToBoltTo.Identifier.GUID;
			if (partToBoltToIdentifier.ToString() != originalBoltGroup.PartToBeBolted.Identifier.GUID.ToString())
			{
				if (partToBeBolted.Identifier.GUID.ToString() == originalBeamProperties.BeamIdentifierGuid)
				{
					originalBoltGroup.PartToBeBolted = plateBeam;
					originalBoltGroup.PartToBoltTo = partToBoltTo;
				}
				else if (partToBoltTo.Identifier.GUID.ToString() == originalBeamProperties.BeamIdentifierGuid)
				{
					originalBoltGroup.PartToBoltTo = plateBeam;
					originalBoltGroup.PartToBeBolted = partToBeBolted;
				}
			}
			else
			{
				originalBoltGroup.PartToBoltTo = plateBeam;
				originalBoltGroup.PartToBeBolted = plateBeam;
			}
			isSuccessfullyReMapedObject = originalBoltGroup.Modify();
			if (!isSuccessfullyReMapedObject)
			{
				Utility.MessageList.Add("RemapBoltGroupUsingFakeBoltXyListHole method fail: Re mapping failed");
				string text = LocalizationTools.Localization.GetText("albl_Bolt_group_re_mapping_failed");
				Operation.DisplayPrompt(text);
			}
			return isSuccessfullyReMapedObject;
		}

		/// <summary>
		/// Re maps the BoltXyList
		/// </summary>
		/// <param name="originalBoltGroup">remapped BoltXyList</param>
		/// <param name="plateBeam">new plate object</param>
		/// <param name="originalPolyBeamProperties">original polyBeam properties</param>
		/// <param name="partToBeBolted">Original BoltXyList partToBeBolted</param>
		/// <param name="partToBoltTo">Original BoltXyList partToBoltTo</param>
		private static bool ReMapOriginalXyList(BoltGroup originalBoltGroup, Part plateBeam, OriginalPolyBeamProperties originalPolyBeamProperties, Part partToBeBolted, Part partToBoltTo)
		{
			//re map to original objects
			bool isSuccessfullyReMapedObject;

			Guid partToBoltToIdentifier = originalBoltGroup.PartToBoltTo.Identifier.GUID;
			if (partToBoltToIdentifier.ToString() != originalBoltGroup.PartToBeBolted.Identifier.GUID.ToString())
			{
				if (partToBeBolted.Identifier.GUID.ToString() == originalPolyBeamProperties.PolyBeamIdentifierGuid)
				{
					originalBoltGroup.PartToBeBolted = plateBeam;
					originalBoltGroup.PartToBoltTo = partToBoltTo;
				}
				else if (partToBoltTo.Identifier.GUID.ToString() == originalPolyBeamProperties.PolyBeamIdentifierGuid)
				{
					originalBoltGroup.PartToBoltTo = plateBeam;
					originalBoltGroup.PartToBeBolted = partToBeBolted;
				}
			}
			else
			{
				originalBoltGroup.PartToBoltTo = plateBeam;
				originalBoltGroup.PartToBeBolted = plateBeam;
			}
			isSuccessfullyReMapedObject = originalBoltGroup.Modify();
			if (!isSuccessfullyReMapedObject)
			{
				Utility.MessageList.Add("RemapBoltGroupUsingFakeBoltXyListHole method fail: Re mapping failed");
				string text = LocalizationTools.Localization.GetText("albl_Bolt_group_re_mapping_failed");
				Operation.DisplayPrompt(text);
			}
			return isSuccessfullyReMapedObject;
		}

		/// <summary>
		/// Create BoltGroup with fake bolts
		/// </summary>
		/// <param name="createdBoltGroup">new Bolt group</param>
		/// <param name="originalBoltGroup">original Bolt group</param>
		/// <param name="modelObject">parts of original Bolt group</param>
		private static BoltGroup CreateBoltGroup(BoltGroup createdBoltGroup, BoltGroup originalBoltGroup, ModelObject modelObject)
		{
			//set containing objects
			if (modelObject as Beam != null)
			{
				createdBoltGroup.PartToBeBolted = (Part)(modelObject as Beam);
				createdBoltGroup.PartToBoltTo = (Part)(modelObject as Beam);
			}
			else if (modelObject as PolyBeam != null)
			{
				createdBoltGroup.PartToBeBolted = (Part)(modelObject as PolyBeam);
				createdBoltGroup.PartToBoltTo = (Part)(modelObject as PolyBeam);
			}

			//set other objects as they are in existing bolt group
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
			// With Bolt set to false the group is holes only, so the test insert models no bolt.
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
		/// deletes unneeded Bolt Group
		/// </summary>
		/// <param name="createdBoltGroup">bolt group that will be deleted</param>
		/// <returns>returns true, if UnneededBoltGroup does not delete successfully, returns false, if UnneededBoltGroup is successfully deleted</returns>
		private static bool DeleteUnneededBoltGroup(BoltGroup createdBoltGroup)
		{
			bool isSuccessfullyDeleted = false;
			// The bolt group's identifier is put on a throwaway Beam only so that GetSolid can be
			// called. The solid is looked up by that identifier, and nothing else on the Beam is
			// used.
			Beam beam = new Beam {Identifier = createdBoltGroup.Identifier};
			Solid solid = beam.GetSolid(Solid.SolidCreationTypeEnum.NORMAL);
			Point minPoint = new Point(0, 0, 0);
			// A solid whose minimum and maximum points both sit at the origin is treated as empty,
			// meaning the test group produced nothing on this plate. Only then is the group
			// deleted. Any other extent, however small, keeps it.
			if (solid.MaximumPoint == minPoint && solid.MinimumPoint == minPoint)
			{
				isSuccessfullyDeleted = createdBoltGroup.Delete();
				if (!isSuccessfullyDeleted)
				{
					Utility.MessageList.Add("DeleteUnneededBoltGroup method fail: UnneededBoltGroup deletion failed");
					string text = LocalizationTools.Localization.GetText("albl_Unneeded_BoltGroup_deletion_failed");
					Operation.DisplayPrompt(text);
				}
			}
			// Returns true only when the test group was found empty and its Delete call succeeded.
			// False covers both a non-empty solid and a failed delete, and callers go on to
			// re-point the original group in either case.
			return isSuccessfullyDeleted;
		}

		private static void AddBoltXyDistance(BoltArray createdBoltGroup, BoltArray boltGroupAsBoltArray)
		{
			//add data of bolts passed into boltGroup object into created bolt group
			int numberOfBoltDistXs = boltGroupAsBoltArray.GetBoltDistXCount();
			// Every slot of the new group gets the original value at the same index. For example,
			// original X distances 50, 75, 100 give 50, 75, 100, and a single Y distance of 40
			// gives 40.
			int numberOfBoltDistYs = boltGroupAsBoltArray.GetBoltDistYCount();

			for (int i = 0; i < numberOfBoltDistXs; i++)
			{
				createdBoltGroup.AddBoltDistX(boltGroupAsBoltArray.GetBoltDistX(i));
			}
			for (int i = 0; i < numberOfBoltDistYs; i++)
			{
				createdBoltGroup.AddBoltDistY(boltGroupAsBoltArray.GetBoltDistY(i));
			}
		}
		private static void AddBoltXyDistance(BoltXYList createdBoltGroup, BoltXYList boltGroupAsBoltXyList)
		{
			//add data of bolts passed into boltGroup object into created bolt group
			int numberOfBoltDistXs = boltGroupAsBoltXyList.GetBoltDistXCount();
			// Same rule as the BoltArray overload: each of the count slots gets the value at the
			// same index.
			int numberOfBoltDistYs = boltGroupAsBoltXyList.GetBoltDistYCount();

			for (int i = 0; i < numberOfBoltDistXs; i++)
			{
				createdBoltGroup.AddBoltDistX(boltGroupAsBoltXyList.GetBoltDistX(i));
			}
			for (int i = 0; i < numberOfBoltDistYs; i++)
			{
				createdBoltGroup.AddBoltDistY(boltGroupAsBoltXyList.GetBoltDistY(i));
			}
		}
		#endregion

		#region Insert BooleanPart Objects

		private static bool InsertBooleanPartObjects(BooleanPart originalBooleanPart, List<ModelObject> createdPlatesList)
		{
			//set flag
			bool isSuccess = false;

			//get operative part
			Part operativePartOfOriginalBooleanPart = originalBooleanPart.OperativePart;

			// A new BooleanPart is made per plate, with that plate as father and the original's
			// Type. The flag is overwritten on each plate, so the final result and prompt depend
			// on the last plate only. An empty list, or an operative part that is none of Beam,
			// PolyBeam or ContourPlate, yields false and one prompt.
			foreach (ModelObject modelObject in createdPlatesList)
			{
				// Type is copied so the new boolean part cuts or adds in the same way as the
				// original.
				BooleanPart createdBooleanPart= new BooleanPart {Father = modelObject, Type = originalBooleanPart.Type };
				if (operativePartOfOriginalBooleanPart is Beam)
				{
					isSuccess = InsertBooleanPartAsBeam(createdBooleanPart, operativePartOfOriginalBooleanPart);
				}
				else if (operativePartOfOriginalBooleanPart is PolyBeam)
				{
					isSuccess = InsertBooleanPartAsPolyBeam(createdBooleanPart, operativePartOfOriginalBooleanPart);
				}
				else if (operativePartOfOriginalBooleanPart is ContourPlate)
				{
					isSuccess = InsertBooleanPartAsContourPlate(createdBooleanPart, operativePartOfOriginalBooleanPart);

				}
			}
			if (!isSuccess)
			{
				Utility.MessageList.Add("InsertBooleanPartObjects method fail: Boolean objects insertion failed");
				string text = LocalizationTools.Localization.GetText("albl_Boolean_objects_insertion_failed");
				Operation.DisplayPrompt(text);
			}
			return isSuccess;
		}

		/// <summary>
		/// insert booleanPart as operative part as contourPlate
		/// </summary>
		/// <param name="createdBooleanPart">boolean part to insert</param>
		/// <param name="operativePartOfOriginalBooleanPart">operative part to set on boolean part</param>
		/// <returns>returns true if BooleanPart is successfully inserted, returns false if not</returns>
		private static bool InsertBooleanPartAsContourPlate(BooleanPart createdBooleanPart, Part operativePartOfOriginalBooleanPart)
		{
			ContourPlate originalContourPlate = operativePartOfOriginalBooleanPart as ContourPlate;
			// newContourPlate is the original operative part itself, not a copy. The Insert, Class
			// assignment and Delete in CreateOperativePart all act on that same instance.
			ContourPlate newContourPlate = originalContourPlate;
			bool isSuccess = CreateOperativePart(createdBooleanPart, newContourPlate);
			if (!isSuccess)
			{
				Utility.MessageList.Add("InsertBooleanPartAsContourPlate method fail: Boolean part as contour plate insertion failed");
				string text = LocalizationTools.Localization.GetText("albl_Boolean_part_as_contour_plate_insertion_failed");
				Operation.DisplayPrompt(text);
			}
			return isSuccess;
		}

		/// <summary>
		/// insert booleanPart as operative part as polyBeam
		/// </summary>
		/// <param name="createdBooleanPart">boolean part to insert</param>
		/// <param name="operativePartOfOriginalBooleanPart">operative part to set on boolean part</param>
		/// <returns>returns true if BooleanPart is successfully inserted, returns false if not</returns>
		private static bool InsertBooleanPartAsPolyBeam(BooleanPart createdBooleanPart, Part operativePartOfOriginalBooleanPart)
		{
			PolyBeam originalPolyBeam = operativePartOfOriginalBooleanPart as PolyBeam;
			// newPolyBeam is the original operative part itself, not a copy, so
			// CreateOperativePart inserts and deletes that same instance.
			PolyBeam newPolyBeam = originalPolyBeam;
			bool isSuccess = CreateOperativePart(createdBooleanPart, newPolyBeam);
			if (!isSuccess)
			{
				Utility.MessageList.Add("InsertBooleanPartAsPolyBeam method fail: Boolean part as poly beam insertion failed");
				string text = LocalizationTools.Localization.GetText("albl_Boolean_part_as_poly_beam_insertion_failed");
				Operation.DisplayPrompt(text);
			}
			return isSuccess;
		}

		/// <summary>
		/// insert booleanPart as operative part as beam
		/// </summary>
		/// <param name="createdBooleanPart">boolean part to insert</param>
		/// <param name="operativePartOfOriginalBooleanPart">operative part to set on boolean part</param>
		/// <returns>returns true if BooleanPart is successfully inserted, returns false if not</returns>
		private static bool InsertBooleanPartAsBeam(BooleanPart createdBooleanPart, Part operativePartOfOriginalBooleanPart)
		{
			Beam originalBeam = operativePartOfOriginalBooleanPart as Beam;
			// newBeam is the original operative part itself, not a copy, so CreateOperativePart
			// inserts and deletes that same instance.
			Beam newBeam = originalBeam;
			bool isSuccess = CreateOperativePart(createdBooleanPart, newBeam);
			if (!isSuccess)
			{
				Utility.MessageList.Add("InsertBooleanPartAsBeam method fail: Boolean part as beam insertion failed");
				string text = LocalizationTools.Localization.GetText("albl_Boolean_part_as_beam_insertion_failed");
				Operation.DisplayPrompt(text);
			}
			return isSuccess;
		}
		
		/// <summary>
		/// creates operative parts of boolean parts
		/// </summary>
		/// <param name="createdBooleanPart">boolean part</param>
		/// <param name="newOperativePart">operative part object</param>
		/// <returns>returns true if operative part is successfully set and created</returns>
		private static bool CreateOperativePart(BooleanPart createdBooleanPart, Part newOperativePart)
		{
			//set flag
			bool isSuccessfullyCreated = false;

			//insert operative part as fake for operative part allocation
			bool isInserted = newOperativePart != null && newOperativePart.Insert();
			// The operative part has to be in the model before SetOperativePart and the boolean
			// insert. It is deleted only after the boolean part went in. If the boolean insert
			// fails, nothing is reported here and the operative part stays in the model.
			if (isInserted)
			{
				//set classification for operative part
				newOperativePart.Class = "BlOpCl";

				//set operative part to new boolean part object
				createdBooleanPart.SetOperativePart(newOperativePart);

				//insert boolean part
				bool isSuccessfullyInsertedBooleanPart = createdBooleanPart.Insert();
				if (isSuccessfullyInsertedBooleanPart)
				{
					// The result is set before the delete, so it stays true even when the
					// operative part cannot be removed. That failure is only logged and prompted.
					isSuccessfullyCreated = true;

					//delete fake operative part
					bool isSuccessfullyDeleted = newOperativePart.Delete();
					if (!isSuccessfullyDeleted)
					{
						Utility.MessageList.Add("CreateOperativePart method fail: New Operative part deletion failed");
						string text = LocalizationTools.Localization.GetText("albl_New_Operative_part_deletion_failed");
						Operation.DisplayPrompt(text);
					}
				}
			}
			else
			{
				Utility.MessageList.Add("CreateOperativePart method fail: Operative part insertion failed");
				string text = LocalizationTools.Localization.GetText("albl_Operative_part_insertion_failed");
				Operation.DisplayPrompt(text);
			}
			return isSuccessfullyCreated;
		}

		#endregion


	}
}
