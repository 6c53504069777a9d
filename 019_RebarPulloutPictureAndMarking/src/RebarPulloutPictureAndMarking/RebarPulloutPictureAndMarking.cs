/*
 * Turns one selected reinforcement object in the active drawing into a drawn rebar picture, with
 * marks and optional segment-length annotations, and then records the layout in a text file.
 * DefineInput picks a point and a rebar in the same view and builds inputList. Run switches the
 * model work plane to the view's display coordinate system and calls DoWork. DoWork drives
 * PaintReinforcement, ReinforcementsMarks and SegmentLengths, all of which share dataPlugin.
 * WriteToFilePositions then reads the objects collected in dataPlugin and writes their extent and
 * the rebar points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Tekla.Structures;
using Tekla.Structures.Plugins;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Geometry3d;
using drawing = Tekla.Structures.Drawing;
using Point = Tekla.Structures.Geometry3d.Point;
using Vector = Tekla.Structures.Geometry3d.Vector;
using Line = Tekla.Structures.Geometry3d.Line;
using TS = Tekla.Structures.Model;
using cs_net_lib;

using dialog = Tekla.Structures.Dialog;

namespace RebarPulloutPictureAndMarking
{
    /// <summary>
    /// The UI attribute names the form class by its full type name, so renaming that class or its
    /// namespace also means updating this string.
    /// </summary>
    [Plugin("RebarPulloutPictureAndMarking"), PluginUserInterface("RebarPulloutPictureAndMarking.RebarPulloutPictureAndMarkingForm")]
    public class RebarPulloutPictureAndMarking : DrawingPluginBase
    {
        /// <summary>
        /// Shared by every helper class constructed in DoWork, and carries input objects, view,
        /// model, main point, rebar points and created drawing objects between them.
        /// </summary>
        private readonly StructuresDataPlugin dataPlugin;
        private readonly dialog.Localization localization;

        private drawing.DrawingHandler drawingHandler;
        /// <summary>
        /// Filled by PickInput during DefineInput; stays null when there is no active drawing, and
        /// is then replaced in Run by the input Tekla passes in.
        /// </summary>
        private List<InputDefinition> inputList;

        public RebarPulloutPictureAndMarking(StructuresData data)
        {
            #region Language
            string path = string.Empty;
            dialog.Dialogs.SetSettings(string.Empty);
            localization = new dialog.Localization();
            localization.Language = (string)Tekla.Structures.Datatype.Settings.GetValue("language");
            // XSDATADIR is read into path, and the .ail file is looked up below it; an empty
            // option leaves a relative path.
            TeklaStructuresSettings.GetAdvancedOption("XSDATADIR", ref path);
            path = Path.Combine(path, "environments\\common\\extensions\\RebarPulloutPictureAndMarking\\RebarPulloutPictureAndMarking.ail");
            localization.LoadFile(path);
            #endregion

            // Created after localization is loaded.
            dataPlugin = new StructuresDataPlugin(this, data);
        }

        public override List<InputDefinition> DefineInput()
        {
            // Reset first, so a missing drawing makes DefineInput return null instead of a list
            // left over from an earlier pick.
            this.inputList = null;
            drawingHandler = new drawing.DrawingHandler();
            // Without a drawing connection nothing is picked and dataPlugin is not touched.
            if (drawingHandler.GetConnectionStatus())
            {
                drawing.Drawing activeDrawing = drawingHandler.GetActiveDrawing();
                if (activeDrawing == null)
                {
                    Operation.DisplayPrompt(localization.GetText("albl_No_active_drawing"));
                }
                else
                {
                    PickInput();
                }
                // Runs even when no drawing is active, in which case it receives a null list.
                dataPlugin.SetInputObjects(inputList);
                dataPlugin.CheckDefaultSetting();
            }
            return inputList;
        }

        public override bool Run(List<InputDefinition> input)
        {
            try
            {
                // A null list means DefineInput did not run on this instance, for example when
                // stored input is replayed, so the input argument is used instead.
                if (inputList == null)
                {
                    inputList = input;
                    dataPlugin.SetInputObjects(inputList);
                }
                if (dataPlugin.IsInputValid)
                {
                    WorkPlaneHandler wp = dataPlugin.Model.GetWorkPlaneHandler();
                    TransformationPlane oldWorkPlane = wp.GetCurrentTransformationPlane();
                    // The global plane is set before the view's DisplayCoordinateSystem is
                    // applied; from then on all model geometry in DoWork is in view display
                    // coordinates.
                    wp.SetCurrentTransformationPlane(new TransformationPlane());
                    TransformationPlane newWorkPlane = new TransformationPlane(dataPlugin.View.DisplayCoordinateSystem);
                    wp.SetCurrentTransformationPlane(newWorkPlane);

                    DoWork();

                    // Reached only when DoWork returns normally; an exception skips straight to
                    // the catch without restoring the previous plane.
                    wp.SetCurrentTransformationPlane(oldWorkPlane);
                }
            }
            catch (Exception exc)
            {
                // The exception is discarded, and Run returns true in every case.
                exc.ToString();
            }
            return true;
        }

        private void DoWork()
        {
            #region Created reinforcement lines
            PaintReinforcement paintReinforcemnet = new PaintReinforcement(dataPlugin);
            paintReinforcemnet.DrawShape();
            #endregion

            // With zero or one created line, no marks or lengths are made, but the positions file
            // is still written.
            if (paintReinforcemnet.CreatedLines.Count > 1)
            {
                #region Search index maximal distance between rebar points
                // Finds the consecutive pair of rebar points with the largest gap. For example,
                // points (0,0),(100,0),(100,300),(0,300) give gaps 100, 300 and 100, so
                // removeIndex is 1. A strict greater-than keeps the first index on ties, and the
                // index stays 0 when there are fewer than two points.
                int removeIndex = 0;
                double maxDist = double.MinValue;
                for (int i = 0; i < paintReinforcemnet.ReinforcementPoints.Count - 1; i++)
                {
                    double dist = Geo.GetDistanceBeetveenTwoPoints3D(paintReinforcemnet.ReinforcementPoints[i], paintReinforcemnet.ReinforcementPoints[i + 1]);
                    if (Compare.GT(dist, maxDist))
                    {
                        maxDist = dist;
                        removeIndex = i;
                    }
                }
                #endregion

                #region Create reinforcements marks
                // Stored on dataPlugin so that WriteToFilePositions can write the same points
                // later.
                dataPlugin.ReinforcementPoints = paintReinforcemnet.ReinforcementPoints; // Assigned points to input
                ReinforcementsMarks reinforcementMarks = new ReinforcementsMarks(dataPlugin);
                reinforcementMarks.Create(paintReinforcemnet.MainPoint1, paintReinforcemnet.MainPoint2, removeIndex, paintReinforcemnet.ReinforcementPoints);
                #endregion

                #region Create segments lengths
                SegmentLengths segmentLenghts = new SegmentLengths(dataPlugin);
                if (segmentLenghts.Create)
                {
                    // One bounding box of all rebar points is computed once and passed to every
                    // length annotation.
                    AABB bouding = segmentLenghts.GetBouding(paintReinforcemnet.ReinforcementPoints);

                    RebarHookData startHook = null;
                    RebarHookData endHook = null;
                    dataPlugin.GetHooks(out startHook, out endHook);
                    SegmentData startHookSegment = new SegmentData(startHook, paintReinforcemnet.ReinforcementPoints, false);

                    // The end hook segment is built from the reversed list with the flag set to
                    // true, so it starts from the last point. The second Reverse restores the
                    // shared list, which CreateSegments and the file writer still read in original
                    // order.
                    paintReinforcemnet.ReinforcementPoints.Reverse();
                    SegmentData endHookSegment = new SegmentData(endHook, paintReinforcemnet.ReinforcementPoints, true);
                    paintReinforcemnet.ReinforcementPoints.Reverse();

                    List<SegmentData> segments = CreateSegments(paintReinforcemnet, startHookSegment, endHookSegment);

                    foreach (SegmentData segment in segments)
                    {
                        segmentLenghts.CreateLengths(segment, bouding);
                    }
                }
                #endregion
            }

            this.WriteToFilePositions();
        }

        /// <summary>
        /// Builds one segment per consecutive point pair and puts the hook segments at the front
        /// and back. It then optionally runs the rebar length calculation and collapses segments
        /// that IsSameSegment reports as equal.
        /// </summary>
        private List<SegmentData> CreateSegments(PaintReinforcement paintReinforcemnet, SegmentData startHookSegment, SegmentData endHookSegment)
        {
            List<SegmentData> segments = new List<SegmentData>();
            for (int i = 1; i < paintReinforcemnet.ReinforcementPoints.Count; i++)
            {
                // A pair is skipped when its later point is reported by IsMainPoint of either hook
                // segment, so those points are covered by the hook segments instead.
                if (startHookSegment.IsMainPoint(paintReinforcemnet.ReinforcementPoints[i]) || endHookSegment.IsMainPoint(paintReinforcemnet.ReinforcementPoints[i])) continue;
                SegmentData segment = new SegmentData(paintReinforcemnet.ReinforcementPoints[i - 1], paintReinforcemnet.ReinforcementPoints[i]);
                segment.SetIsMainSegment(paintReinforcemnet);
                segments.Add(segment);
            }
            // A hook segment is added only when it holds at least one item.
            if (startHookSegment.Count > 0)
            {
                startHookSegment.SetIsMainSegment(paintReinforcemnet);
                segments.Insert(0, startHookSegment);
            }
            if (endHookSegment.Count > 0)
            {
                endHookSegment.SetIsMainSegment(paintReinforcemnet);
                segments.Add(endHookSegment);
            }

            // A SegLengthsType of 1 skips Tools.GetRebarSegmentsLengths. Any other value runs it
            // over the whole list, hooks included, before duplicates are removed.
            if (dataPlugin.SegLengthsType != 1) Tools.GetRebarSegmentsLengths(dataPlugin, segments);

            #region Buscamos y eliminamos los cotes segmentos deuplicados
            Predicate<SegmentData> findSegment = null;
            // Walks backwards because matching segments are removed from the list inside the loop.
            for (int i = segments.Count - 1; i > -1; i--)
            {
                // One pass can remove several segments, leaving i past the end of the shrunken
                // list.
                if (i >= segments.Count) continue;
                // The lambda captures i, but FindAll runs at once, so it compares against the
                // current segments[i].
                findSegment = segment => segment.IsSameSegment(segments[i]);
                List<SegmentData> segementsSameSegment = segments.FindAll(findSegment);
                if (segementsSameSegment.Count > 1)
                {
                    bool containsMainSegment = false;
                    // Within a group of equal segments, scanning from last to first removes each
                    // non-main segment unless it is the group's first one and no main segment has
                    // been kept yet. For example, [A non-main, B main, C non-main] removes C,
                    // keeps B and then removes A. [A non-main, B non-main] removes B and keeps A.
                    // Every main segment in a group is kept.
                    for (int j = segementsSameSegment.Count - 1; j > -1; j--)
                    {
                        if (segementsSameSegment[j].IsMainSegment == false && (j != 0 || containsMainSegment)) segments.Remove(segementsSameSegment[j]);
                        else containsMainSegment = true;
                    }
                }
            }
            #endregion

            return segments;
        }

        /// <summary>
        /// Widens maxPoint and minPoint in place over the created lines, and over the bounding
        /// boxes of created texts and marks; other drawing object types are ignored.
        /// </summary>
        private void FoundMaximalMinimal(Point maxPoint, Point minPoint)
        {
            foreach (drawing.DrawingObject obj in dataPlugin.CreatedObjects)
            {
                if (obj is drawing.Line)
                {
                    drawing.Line line = obj as drawing.Line;
                    FoundMaximalMinimal(line.StartPoint, maxPoint, minPoint);
                    FoundMaximalMinimal(line.EndPoint, maxPoint, minPoint);
                }
                else if (obj is drawing.Text)
                {
                    drawing.Text txt = obj as drawing.Text;
                    drawing.RectangleBoundingBox bouding = txt.GetAxisAlignedBoundingBox() as drawing.RectangleBoundingBox;
                    FoundMaximalMinimal(bouding.MaxPoint, maxPoint, minPoint);
                    FoundMaximalMinimal(bouding.MinPoint, maxPoint, minPoint);
                }
                else if (obj is drawing.Mark)
                {
                    drawing.Mark mark = obj as drawing.Mark;
                    drawing.RectangleBoundingBox bouding = mark.GetAxisAlignedBoundingBox() as drawing.RectangleBoundingBox;
                    FoundMaximalMinimal(bouding.MaxPoint, maxPoint, minPoint);
                    FoundMaximalMinimal(bouding.MinPoint, maxPoint, minPoint);
                }
            }
        }

        /// <summary>
        /// Mutates the passed points and compares only X and Y; Z is left as the caller set it.
        /// </summary>
        private void FoundMaximalMinimal(Point testPoint, Point maxPoint, Point minPoint)
        {
            if (Compare.GT(testPoint.X, maxPoint.X)) maxPoint.X = testPoint.X;
            if (Compare.GT(testPoint.Y, maxPoint.Y)) maxPoint.Y = testPoint.Y;
            if (Compare.LT(testPoint.X, minPoint.X)) minPoint.X = testPoint.X;
            if (Compare.LT(testPoint.Y, minPoint.Y)) minPoint.Y = testPoint.Y;
        }

        private void PickInput()
        {
            inputList = new List<InputDefinition>();
            drawing.UI.Picker picker = drawingHandler.GetPicker();

            drawing.ViewBase view = null;
            Point point = null;

            try
            {
                List<drawing.DrawingObject> rebarList = new List<drawing.DrawingObject>();
                // The picked view decides which view the rebar input must belong to.
                picker.PickPoint(localization.GetText("albl_Pick_point"), out point, out view);
                if (view != null)
                {
                    drawing.View dView = view as drawing.View;
                    try
                    {
                        drawing.UI.DrawingObjectSelector doSelector = drawingHandler.GetDrawingObjectSelector();
                        drawing.DrawingObjectEnumerator selectedObjects = doSelector.GetSelected();
                        selectedObjects.SelectInstances = false;
                        // The loop stops at the first reinforcement group, single or set group
                        // found, so at most one rebar object is taken from the selection.
                        while (selectedObjects.MoveNext() && rebarList.Count == 0)
                        {
                            drawing.DrawingObject dObj = selectedObjects.Current;
                            if (dObj is drawing.ReinforcementGroup || dObj is drawing.ReinforcementSingle || dObj is drawing.ReinforcementSetGroup) rebarList.Add(dObj);
                        }
                    }
                    catch
                    {
                        // A failure while reading the selection only shows a prompt. The empty
                        // rebarList is then rejected below.
                        Operation.DisplayPrompt(localization.GetText("albl_No_rebars_selected"));
                    }

                    // Rebar inputs are added before the picked point, so the point is always the
                    // last input definition.
                    SetInputReinforcemenet(rebarList, dView);
                    if (point != null) inputList.Add(drawing.Tools.InputDefinitionFactory.CreateInputDefinition(dView, point));
                }

                if (rebarList.Count == 0)
                {
                    Operation.DisplayPrompt(localization.GetText("albl_No_rebars_selected"));

                    // This and every other exception in the block, including the one thrown by
                    // SetInputReinforcemenet, turns into PickerInterruptedException in the outer
                    // catch.
                    throw new Exception();
                }
            }
            catch
            {
                throw new drawing.PickerInterruptedException();
            }
        }

        /// <summary>
        /// Each rebar is selected and must belong to the picked view; the first mismatch shows a
        /// prompt and throws.
        /// </summary>
        private void SetInputReinforcemenet(List<drawing.DrawingObject> rebarList, drawing.View view)
        {
            for (int i = 0; i < rebarList.Count; i++)
            {
                rebarList[i].Select();
                drawing.ViewBase dViewCurrent = rebarList[i].GetView();
                if (view.IsSameDatabaseObject(dViewCurrent))
                {
                    inputList.Add(drawing.Tools.InputDefinitionFactory.CreateInputDefinition(view, rebarList[i]));
                }
                else
                {
                    string message = localization.GetText("albl_Picked_point_must_be_in_same_view_as_selected_reinforcement");
                    Operation.DisplayPrompt(message);
                    throw new Exception();
                }
            }
        }

        private void WriteToFilePositions()
        {
            // The path is derived by walking up from the per-user application data folder.
            DirectoryInfo dirInfo = new DirectoryInfo(System.Windows.Forms.Application.LocalUserAppDataPath);

            // Climbs parent folders until one is named Local, compared case-insensitively.
            while (dirInfo.Name.ToUpper() != "LOCAL" && dirInfo != null)
                dirInfo = dirInfo.Parent;

            string path = string.Empty;

            if (dirInfo != null)
            {
                try
                {
                    System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
                    path = Path.Combine(dirInfo.FullName,
                        (asm.GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false)[0] as System.Reflection.AssemblyCompanyAttribute).Company,
                        (asm.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false)[0] as System.Reflection.AssemblyProductAttribute).Product,
                        (asm.GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false)[0] as System.Reflection.AssemblyFileVersionAttribute).Version,
                        "RebarPulloutPictureAndMarking.txt");
                }
                catch (Exception exc)
                {
                    exc.ToString();
                }
            }
            FileInfo fileInfo = new FileInfo(path);
            // The file is only overwritten when it already exists; this method never creates it.
            if (fileInfo.Exists)
            {
                // Starting at opposite extremes lets the first examined point set both corners.
                Point maxPoint = new Point(double.MinValue, double.MinValue, 0.0);
                Point minPoint = new Point(double.MaxValue, double.MaxValue, 0.0);
                FoundMaximalMinimal(maxPoint, minPoint);

                // Without a main point nothing is written.
                if (dataPlugin.MainPoint != null)
                {
                    // The vector named maxVect is built from minPoint, and minVect from maxPoint,
                    // each paired with the main point.
                    Vector maxVect = Geo.GetVectorLineSegment(minPoint, dataPlugin.MainPoint);
                    Vector minVect = Geo.GetVectorLineSegment(maxPoint, dataPlugin.MainPoint);
                    StreamWriter fileWriter = new StreamWriter(path);
                    try
                    {
                        // Layout: a version line, then "bounding_vectors" followed by four numbers
                        // (maxVect X, Y, then minVect X, Y), then "rebar_points" followed by X and
                        // Y lines for each point. Values are rounded to two decimals and formatted
                        // with the invariant culture, so the decimal separator is always a dot.
                        fileWriter.WriteLine("version: 1");
                        fileWriter.WriteLine("bounding_vectors");
                        fileWriter.WriteLine(Math.Round(maxVect.X, 2).ToString(System.Globalization.CultureInfo.InvariantCulture));
                        fileWriter.WriteLine(Math.Round(maxVect.Y, 2).ToString(System.Globalization.CultureInfo.InvariantCulture));
                        fileWriter.WriteLine(Math.Round(minVect.X, 2).ToString(System.Globalization.CultureInfo.InvariantCulture));
                        fileWriter.WriteLine(Math.Round(minVect.Y, 2).ToString(System.Globalization.CultureInfo.InvariantCulture));
                        fileWriter.WriteLine("rebar_points");
                        foreach (Point point in dataPlugin.ReinforcementPoints)
                        {
                            fileWriter.WriteLine(Math.Round(point.X, 2).ToString(System.Globalization.CultureInfo.InvariantCulture));
                            fileWriter.WriteLine(Math.Round(point.Y, 2).ToString(System.Globalization.CultureInfo.InvariantCulture));
                        }
                    }
                    finally
                    {
                        // The writer is disposed even when a write fails, which flushes and
                        // releases the file.
                        if (fileWriter != null) fileWriter.Dispose();
                    }
                }
            }
        }
    }
}
