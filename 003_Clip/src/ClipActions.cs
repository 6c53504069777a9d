/*
 * Sets up clip planes in every visible Tekla model view, either as a six-plane box around a point
 * or as a pair of parallel planes on either side of a picked face, a picked line or a saved plane.
 * The Set methods share one order. They first reset the current work plane from the model's own
 * matrix, then take a point, face or line from the user or from the arguments, then delete all
 * existing clips through RemoveClips. Last, they set a new transformation plane at the chosen
 * origin and insert clip planes in that plane's local coordinates. UpdateClips and LevelClips move
 * clips that already exist, and they reuse the enumeration order of a view's clip planes to tell
 * each plane's role. A depth or width of zero is replaced by MainForm.addValue, and the methods
 * leave the model's work plane changed when they return.
 */
using System;
using System.Collections;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Geometry3d;
using System;
using System.Data;
using System.Windows.Forms;
using Tekla.Structures.Dialog;
using Tekla.Structures;
using System.Collections;
namespace Clip
{
    /// <summary>
    /// Static helpers only; no instance state, so the model's current transformation plane and the
    /// views' clip planes are the only state shared between calls.
    /// </summary>
    class ClipActions
    {
        /// <summary>
        /// Builds a box of six clip planes around one point: two at plus and minus depth along
        /// local Z, and four at plus and minus width along local X and Y. For depth 500 and width
        /// 1000 the box is 2000 by 2000 in plan and 1000 tall, centred on the point. If origin is
        /// null the user picks the point. globalLevel receives the point's Z as read before the new
        /// plane is set.
        /// </summary>
        public static void SetBox(Model currentModel, Point origin, double depth, double width , ref double globalLevel)
        {
            // Zero means "not given" for both sizes, so the shared default from MainForm is used
            // instead of building a flat box.
            if (depth == 0)
                depth = MainForm.addValue;
            if (width == 0)
                width = MainForm.addValue;

            WorkPlaneHandler workPlaneHandler = currentModel.GetWorkPlaneHandler();
            TransformationPlane workPlaneOld = workPlaneHandler.GetCurrentTransformationPlane();


            // Maps the unit points 0, X and Y through the current plane's to-local matrix, builds
            // a coordinate system from the results and makes it current. This step runs outside
            // the try, so it stays in effect even if the pick later fails.
            Matrix transformMatrix = workPlaneOld.TransformationMatrixToLocal;
            Point origo1 = transformMatrix.Transform(new Point(0, 0, 0));
            Point axisX = transformMatrix.Transform(new Point(1, 0, 0));
            Point axisY = transformMatrix.Transform(new Point(0, 1, 0));
            Vector vectorX = new Vector(axisX.X - origo1.X, axisX.Y - origo1.Y, axisX.Z - origo1.Z);
            Vector vectorY = new Vector(axisY.X - origo1.X, axisY.Y - origo1.Y, axisY.Z - origo1.Z);
            CoordinateSystem coordinateSystemNew = new CoordinateSystem();
            coordinateSystemNew = new CoordinateSystem(origo1, vectorX, vectorY);
            TransformationPlane workPlaneNew = new TransformationPlane(coordinateSystemNew);
            workPlaneHandler.SetCurrentTransformationPlane(workPlaneNew);



            Point origoModel = new Point();
            Tekla.Structures.Model.UI.Picker picker = new Tekla.Structures.Model.UI.Picker();
            Point origo = new Point();

            // Any exception inside this block ends the method silently, for example from the pick
            // or from a clip call. The plane and clips changed up to that point stay as they are,
            // and CommitChanges is skipped.
            try
            {
                bool zeroClips = true;

                // A caller that passes a stored point skips the interactive pick, so the same box
                // can be rebuilt without user input.
                if (origin == null)
                {
                    origo = picker.PickPoint();
                }
                else
                {
                    origo = origin;
                }

                // Clears every clip plane in all visible views before the new box is made, so
                // clips left from a previous call are not mixed in.
                RemoveClips(currentModel, ref zeroClips);


                // Stored before the work plane moves, so the value is the Z of the point in the
                // plane set just above.
                globalLevel = origo.Z;

                // Reads the plane back after it was set at the top, so origoModel is computed with
                // the same matrix that was just made current.
                workPlaneOld = workPlaneHandler.GetCurrentTransformationPlane();
                transformMatrix = workPlaneOld.TransformationMatrixToLocal;
                origoModel = transformMatrix.Transform(origo);


                // The new plane keeps unit X and Y directions and only moves the origin to the
                // chosen point. The clip locations below are therefore offsets from that point
                // along the plane's axes.
                CoordinateSystem coordinateSystem = new CoordinateSystem(origoModel, new Vector(1, 0, 0), new Vector(0, 1, 0));
                TransformationPlane workPlane = new TransformationPlane(coordinateSystem);
                workPlaneHandler.SetCurrentTransformationPlane(workPlane);


                // Each visible view gets its own set of clip planes; views that are not visible
                // are not touched.
                Tekla.Structures.Model.UI.ModelViewEnumerator viewEnum = Tekla.Structures.Model.UI.ViewHandler.GetVisibleViews();
                while (viewEnum.MoveNext())
                {
                    Tekla.Structures.Model.UI.View view1 = viewEnum.Current;
                    int viewHasClip = 0;
                    // Counts the view's clip planes first, because the view must hold exactly six
                    // for the modify branch below to reuse them.
                    foreach (ClipPlane clipPLin in view1.GetClipPlanes())
                    {
                        viewHasClip++;
                    }
                    // With six planes, each one is moved in place by its position in the
                    // enumeration: 0 top, 1 bottom, 2 plus Y, 3 minus Y, 4 plus X, 5 minus X. This
                    // is the same order the insert branch uses, so roles match only if the view
                    // returns its planes in insertion order.
                    if (viewHasClip == 6)
                    {
                        int i = 0;
                        foreach (ClipPlane clipPL in view1.GetClipPlanes())
                        {
                            if (i == 0)
                            {
                                Tekla.Structures.Model.UI.ClipPlane level1Clip = new Tekla.Structures.Model.UI.ClipPlane();
                                level1Clip = clipPL;
                                // The up vector points away from the box on each face: plus Z for
                                // the top plane and minus Z for the bottom one.
                                level1Clip.Location = new Point(origoModel.X, origoModel.Y, origoModel.Z + depth);
                                level1Clip.UpVector = new Vector(0, 0, 1);
                                level1Clip.View = view1;
                                level1Clip.Modify();
                            }
                            if (i == 1)
                            {
                                Tekla.Structures.Model.UI.ClipPlane level2Clip = new Tekla.Structures.Model.UI.ClipPlane();
                                level2Clip = clipPL;
                                // The bottom plane mirrors the top plane, so the kept slab is 2
                                // times depth thick around the origin.
                                level2Clip.Location = new Point(origoModel.X, origoModel.Y, origoModel.Z - depth);
                                level2Clip.UpVector = new Vector(0, 0, -1);
                                level2Clip.View = view1;
                                level2Clip.Modify();
                            }
                            if (i == 2)
                            {
                                Tekla.Structures.Model.UI.ClipPlane box1Clip = new Tekla.Structures.Model.UI.ClipPlane();
                                box1Clip = clipPL;
                                // The four side planes sit width away from the origin along plus
                                // and minus Y and X, so the box is square in plan.
                                box1Clip.Location = new Point(origoModel.X, origoModel.Y + width, origoModel.Z);
                                box1Clip.UpVector = new Vector(0, 1, 0);
                                box1Clip.View = view1;
                                box1Clip.Modify();
                            }
                            if (i == 3)
                            {
                                Tekla.Structures.Model.UI.ClipPlane box2Clip = new Tekla.Structures.Model.UI.ClipPlane();
                                box2Clip = clipPL;
                                box2Clip.Location = new Point(origoModel.X, origoModel.Y - width, origoModel.Z);
                                box2Clip.UpVector = new Vector(0, -1, 0);
                                box2Clip.View = view1;
                                box2Clip.Modify();
                            }
                            if (i == 4)
                            {
                                Tekla.Structures.Model.UI.ClipPlane box3Clip = new Tekla.Structures.Model.UI.ClipPlane();
                                box3Clip = clipPL;
                                box3Clip.Location = new Point(origoModel.X + width, origoModel.Y, origoModel.Z);
                                box3Clip.UpVector = new Vector(1, 0, 0);
                                box3Clip.View = view1;
                                box3Clip.Modify();
                            }
                            if (i == 5)
                            {
                                Tekla.Structures.Model.UI.ClipPlane box4Clip = new Tekla.Structures.Model.UI.ClipPlane();
                                box4Clip = clipPL;
                                box4Clip.Location = new Point(origoModel.X - width, origoModel.Y, origoModel.Z);
                                box4Clip.UpVector = new Vector(-1, 0, 0);
                                box4Clip.View = view1;
                                box4Clip.Modify();
                            }
                            i++;
                        }
                    }
                    else
                    {
                        // In any other count, all of the view's planes are deleted and six fresh
                        // ones are inserted. A view that had one or three clips still ends up with
                        // exactly six.
                        foreach (ClipPlane clipPL in view1.GetClipPlanes())
                        {
                            clipPL.Delete();
                        }
                        Tekla.Structures.Model.UI.View view = viewEnum.Current;
                        view1 = view;
                        Tekla.Structures.Model.UI.ClipPlane level1Clip = new Tekla.Structures.Model.UI.ClipPlane();
                        // These locations are written relative to the new plane's origin, which is
                        // the chosen point, so (0, 0, depth) is depth above it.
                        level1Clip.Location = new Point(0, 0, depth);
                        level1Clip.UpVector = new Vector(0, 0, 1);
                        level1Clip.View = view1;
                        level1Clip.Insert();

                        Tekla.Structures.Model.UI.ClipPlane level2Clip = new Tekla.Structures.Model.UI.ClipPlane();
                        level2Clip.Location = new Point(0, 0, 0 - depth);
                        level2Clip.UpVector = new Vector(0, 0, -1);
                        level2Clip.View = view1;
                        level2Clip.Insert();

                        Tekla.Structures.Model.UI.ClipPlane box1Clip = new Tekla.Structures.Model.UI.ClipPlane();
                        box1Clip.Location = new Point(0, 0 + width, 0);
                        box1Clip.UpVector = new Vector(0, 1, 0);
                        box1Clip.View = view1;
                        box1Clip.Insert();

                        Tekla.Structures.Model.UI.ClipPlane box2Clip = new Tekla.Structures.Model.UI.ClipPlane();
                        box2Clip.Location = new Point(0, 0 - width, 0);
                        box2Clip.UpVector = new Vector(0, -1, 0);
                        box2Clip.View = view1;
                        box2Clip.Insert();

                        Tekla.Structures.Model.UI.ClipPlane box3Clip = new Tekla.Structures.Model.UI.ClipPlane();
                        box3Clip.Location = new Point(0 + width, 0, 0);
                        box3Clip.UpVector = new Vector(1, 0, 0);
                        box3Clip.View = view1;
                        box3Clip.Insert();

                        Tekla.Structures.Model.UI.ClipPlane box4Clip = new Tekla.Structures.Model.UI.ClipPlane();
                        // Written as -width rather than 0 - width; either way it is the minus X
                        // face of the box.
                        box4Clip.Location = new Point(-width, 0, 0);
                        box4Clip.UpVector = new Vector(-1, 0, 0);
                        box4Clip.View = view1;
                        box4Clip.Insert();
                    }
                }
                // Commits only after every visible view has its planes, so the inserts and
                // modifications are sent together.
                currentModel.CommitChanges();
            }
            catch
            {

            }

        }
        /// <summary>
        /// Sets a pair of clip planes at plus and minus depth along the normal of a face. The face
        /// is either picked now, when axisX is null, or given as a saved origin and axes.
        /// globalLevel receives the face origin's Z in the working plane. axisY is used as given
        /// whenever axisX is not null.
        /// </summary>
        public static void SetWithSurface(Model currentModel, Point origoSaved, Vector axisX, Vector axisY, double depth, ref double globalLevel)
        {
            // Only depth is needed here, since this method makes a slab rather than a box.
            if (depth == 0)
                depth = MainForm.addValue;


            WorkPlaneHandler workPlaneHandler = currentModel.GetWorkPlaneHandler();
            TransformationPlane workPlaneOld = workPlaneHandler.GetCurrentTransformationPlane();


            Matrix transformMatrix = workPlaneOld.TransformationMatrixToLocal;
            Point origo1 = transformMatrix.Transform(new Point(0, 0, 0));
            Point pointX = transformMatrix.Transform(new Point(1, 0, 0));
            Point pointY = transformMatrix.Transform(new Point(0, 1, 0));
            Vector vectorX = new Vector(pointX.X - origo1.X, pointX.Y - origo1.Y, pointX.Z - origo1.Z);
            Vector vectorY = new Vector(pointY.X - origo1.X, pointY.Y - origo1.Y, pointY.Z - origo1.Z);
            CoordinateSystem coordinateSystemNew = new CoordinateSystem();
            coordinateSystemNew = new CoordinateSystem(origo1, vectorX, vectorY);
            TransformationPlane workPlaneNew = new TransformationPlane(coordinateSystemNew);
            // Resets the current plane from the current matrix in the same way as SetBox, before
            // any picking happens.
            workPlaneHandler.SetCurrentTransformationPlane(workPlaneNew);

            Tekla.Structures.Model.UI.Picker picker = new Tekla.Structures.Model.UI.Picker();
            Tekla.Structures.Model.UI.PickInput pickInputs;



            int i = 0;
            // PointList stays empty if the pick does not supply a second input item; indexing it
            // below then throws and the catch ends the method.
            ArrayList PointList = new ArrayList();
            try
            {
                Point origo = new Point();
                vectorX = new Vector();
                vectorY = new Vector();
                workPlaneOld = workPlaneHandler.GetCurrentTransformationPlane();
                transformMatrix = workPlaneOld.TransformationMatrixToLocal;




                bool zeroClips = true;

                // A null axisX selects the interactive face pick, and origoSaved is then ignored.
                if (axisX == null)
                {
                    pickInputs = picker.PickFace();
                    // Only the second input item (index 1) is read as a list of points; the first
                    // item is skipped by the counter.
                    foreach (Tekla.Structures.Model.InputItem inputItem in pickInputs)
                    {
                        if (i == 1)
                        {
                            PointList = (ArrayList)inputItem.GetData();
                        }
                        i++;
                    }


                    // The first three points of the face define the plane: point 0 is the origin,
                    // and points 1 and 2 give the X and Y directions.
                    Point origoPick = new Point((Point)PointList[0]);
                    Point vectorXn = new Point((Point)PointList[1]);
                    Point vectorYn = new Point((Point)PointList[2]);

                    // Converts the picked points through the current plane's to-local matrix
                    // before the difference vectors are taken, so origin and axes use the same
                    // coordinates.
                    origo = transformMatrix.Transform(origoPick);
                    pointX = transformMatrix.Transform(vectorXn);
                    pointY = transformMatrix.Transform(vectorYn);

                    vectorX = new Vector(pointX.X - origo.X, pointX.Y - origo.Y, pointX.Z - origo.Z);
                    vectorY = new Vector(pointY.X - origo.X, pointY.Y - origo.Y, pointY.Z - origo.Z);
                }
                else
                {
                    // A saved origin is converted through the same matrix, but the saved axes are
                    // used unchanged.
                    origo = transformMatrix.Transform(origoSaved);
                    vectorX = axisX;
                    vectorY = axisY;

                }



                // Existing clips in all visible views are removed, so the insert loop below can
                // add two planes without checking counts.
                RemoveClips(currentModel, ref zeroClips);

                // Taken before the plane is moved to the face, so it is the face origin's Z in the
                // working plane.
                globalLevel = origo.Z;

                // The face becomes the work plane: its X and Y lie in the face and local Z is the
                // face normal, which the clip offsets below follow.
                CoordinateSystem coordinateSystem = new CoordinateSystem();
                coordinateSystem = new CoordinateSystem(origo, vectorX, vectorY);
                TransformationPlane workPlane = new TransformationPlane(coordinateSystem);
                workPlaneHandler.SetCurrentTransformationPlane(workPlane);

                // Committed before the clips are inserted, so the plane change is applied first.
                currentModel.CommitChanges();


                Tekla.Structures.Model.UI.View view = new Tekla.Structures.Model.UI.View();



                // Every visible view gets the same two-plane slab; the view variable just holds
                // the current one.
                Tekla.Structures.Model.UI.ModelViewEnumerator viewEnum = Tekla.Structures.Model.UI.ViewHandler.GetVisibleViews();
                while (viewEnum.MoveNext())
                {
                    Tekla.Structures.Model.UI.View view1 = viewEnum.Current;
                    view = view1;

                    Tekla.Structures.Model.UI.ClipPlane level1Clip = new Tekla.Structures.Model.UI.ClipPlane();
                    // Plus and minus depth along local Z, so the slab is 2 times depth thick and
                    // centred on the face, with each up vector pointing away from it.
                    level1Clip.Location = new Point(0, 0, depth);
                    level1Clip.UpVector = new Vector(0, 0, 1);
                    level1Clip.View = view;
                    level1Clip.Insert();
                    Tekla.Structures.Model.UI.ClipPlane level2Clip = new Tekla.Structures.Model.UI.ClipPlane();
                    level2Clip.Location = new Point(0, 0, -depth);
                    level2Clip.UpVector = new Vector(0, 0, -1);
                    level2Clip.View = view;
                    level2Clip.Insert();


                }
            }
            catch
            {

            }

        }
        /// <summary>
        /// Sets two clip planes parallel to a vertical plane through a picked line, depth away on
        /// either side. The line's first point becomes the origin and the line direction becomes
        /// local X. Unlike the other Set methods, no level is returned.
        /// </summary>
        public static void SetWithLine(Model currentModel, double depth)
        {
            if (depth == 0)
                depth = MainForm.addValue;
            WorkPlaneHandler workPlaneHandler = currentModel.GetWorkPlaneHandler();
            TransformationPlane workPlaneOld = workPlaneHandler.GetCurrentTransformationPlane();


            Matrix transformMatrix = workPlaneOld.TransformationMatrixToLocal;
            Point origo1 = transformMatrix.Transform(new Point(0, 0, 0));
            Point axisX = transformMatrix.Transform(new Point(1, 0, 0));
            Point axisY = transformMatrix.Transform(new Point(0, 1, 0));
            Vector vectorX = new Vector(axisX.X - origo1.X, axisX.Y - origo1.Y, axisX.Z - origo1.Z);
            Vector vectorY = new Vector(axisY.X - origo1.X, axisY.Y - origo1.Y, axisY.Z - origo1.Z);
            CoordinateSystem coordinateSystemNew = new CoordinateSystem();
            coordinateSystemNew = new CoordinateSystem(origo1, vectorX, vectorY);
            TransformationPlane workPlaneNew = new TransformationPlane(coordinateSystemNew);
            // Resets the current plane from the current matrix, in the same way as SetBox, before
            // the line pick.
            workPlaneHandler.SetCurrentTransformationPlane(workPlaneNew);

            Tekla.Structures.Model.UI.Picker picker = new Tekla.Structures.Model.UI.Picker();
            ArrayList LineList = new ArrayList();
            ArrayList PointList = new ArrayList();
            try
            {
                // The pick returns the line's two end points; if the pick throws, the catch ends
                // the method before any clip is removed.
                LineList = picker.PickLine();
                bool zeroClips = true;

                // Clears clips only after the line is picked, so a failed pick leaves the old
                // clips in place.
                RemoveClips(currentModel, ref zeroClips);

                // Point one becomes the origin and point two sets the X direction; a third point
                // is needed to fix the plane's Y direction.
                Point SavedPointOne = new Point((Point)LineList[0]);
                Point SavedPointTwo = new Point((Point)LineList[1]);

                Point SavedPointThree = new Point();
                // A line counts as vertical when both end points lie within 0.1 of each other in X
                // and Y. Going up, the third point is point one moved minus 1 in X at Z 0, so the
                // plane holds the vertical line and the X direction.
                if (Math.Abs(SavedPointTwo.X - SavedPointOne.X) < 0.1 && Math.Abs(SavedPointTwo.Y - SavedPointOne.Y) < 0.1 && SavedPointTwo.Z - SavedPointOne.Z > 0)
                {
                    // Z is set to 0 here, not to the point's own Z, so the Y vector also has a
                    // vertical part unless the line starts at Z 0.
                    SavedPointThree = new Point(SavedPointOne.X - 1, SavedPointOne.Y, 0);
                }
                else if (Math.Abs(SavedPointTwo.X - SavedPointOne.X) < 0.1 && Math.Abs(SavedPointTwo.Y - SavedPointOne.Y) < 0.1 && SavedPointTwo.Z - SavedPointOne.Z < 0)
                {
                    // Going down, the third point is taken from point two, the lower end, again
                    // moved minus 1 in X at Z 0.
                    SavedPointThree = new Point(SavedPointTwo.X - 1, SavedPointTwo.Y, 0);
                }

                else
                {
                    // For any other line, including one whose two points are the same, the third
                    // point is straight above or below point one at Z 1. This makes Y vertical, so
                    // the plane is the vertical plane that contains the line.
                    SavedPointThree = new Point(SavedPointOne.X, SavedPointOne.Y, 1);
                }

                // Re-read so the points are converted with the matrix of the plane set at the top
                // of the method.
                workPlaneOld = workPlaneHandler.GetCurrentTransformationPlane();
                transformMatrix = workPlaneOld.TransformationMatrixToLocal;


                // Origin, line end and third point are converted to the same coordinates; the axis
                // vectors are their differences from the origin.
                Point origo = transformMatrix.Transform(SavedPointOne);
                axisX = transformMatrix.Transform(SavedPointTwo);
                axisY = transformMatrix.Transform(SavedPointThree);
                vectorX = new Vector(axisX.X - origo.X, axisX.Y - origo.Y, axisX.Z - origo.Z);
                vectorY = new Vector(axisY.X - origo.X, axisY.Y - origo.Y, axisY.Z - origo.Z);

                // Local Z of this plane is normal to the plane through the line, so the clips at
                // plus and minus depth lie on either side of it.
                CoordinateSystem coordinateSystem = new CoordinateSystem(origo, vectorX, vectorY);
                TransformationPlane workPlane = new TransformationPlane(coordinateSystem);
                workPlaneHandler.SetCurrentTransformationPlane(workPlane);

                // Committed before the clips are inserted, in the same way as SetWithSurface.
                currentModel.CommitChanges();


                Tekla.Structures.Model.UI.View view = new Tekla.Structures.Model.UI.View();



                // Inserts the two planes into every visible view with no count check, since
                // RemoveClips has already emptied them.
                Tekla.Structures.Model.UI.ModelViewEnumerator viewEnum = Tekla.Structures.Model.UI.ViewHandler.GetVisibleViews();
                while (viewEnum.MoveNext())
                {
                    Tekla.Structures.Model.UI.View view1 = viewEnum.Current;
                    view = view1;

                    Tekla.Structures.Model.UI.ClipPlane level1Clip = new Tekla.Structures.Model.UI.ClipPlane();
                    level1Clip.Location = new Point(0, 0, depth);
                    level1Clip.UpVector = new Vector(0, 0, 1);
                    level1Clip.View = view;
                    level1Clip.Insert();
                    Tekla.Structures.Model.UI.ClipPlane level2Clip = new Tekla.Structures.Model.UI.ClipPlane();
                    level2Clip.Location = new Point(0, 0, -depth);
                    level2Clip.UpVector = new Vector(0, 0, -1);
                    level2Clip.View = view;
                    level2Clip.Insert();


                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Deletes every clip plane in all visible views, the same as RemoveClips, but never resets
        /// zeroClips to true. The flag is only set to false, so the caller's earlier value is kept
        /// when no clips are found.
        /// </summary>
        public static void ListClips(Model currentModel, ref bool zeroClips)
        {
            Tekla.Structures.Model.UI.View view = new Tekla.Structures.Model.UI.View();

            Tekla.Structures.Model.UI.ModelViewEnumerator viewEnum = Tekla.Structures.Model.UI.ViewHandler.GetVisibleViews();
            while (viewEnum.MoveNext())
            {
                Tekla.Structures.Model.UI.View view1 = viewEnum.Current;
                view = view1;

                // Each deleted plane clears the flag, so false means at least one clip was
                // removed.
                foreach (ClipPlane clipPL in view.GetClipPlanes())
                {
                    clipPL.Delete();
                    zeroClips = false;
                }

            }


        }
        /// <summary>
        /// Deletes every clip plane in all visible views and reports through zeroClips whether any
        /// existed: true if none were found, false if at least one was deleted.
        /// </summary>
        public static void RemoveClips(Model currentModel, ref bool zeroClips)
        {
            // Starts at true, so a call on views with no clips reports zeroClips as true whatever
            // the caller passed in.
            zeroClips = true;
            Tekla.Structures.Model.UI.View view = new Tekla.Structures.Model.UI.View();

            Tekla.Structures.Model.UI.ModelViewEnumerator viewEnum = Tekla.Structures.Model.UI.ViewHandler.GetVisibleViews();
            while (viewEnum.MoveNext())
            {
                Tekla.Structures.Model.UI.View view1 = viewEnum.Current;
                view = view1;

                // GetClipPlanes is enumerated while its planes are deleted. The flag goes false on
                // the first plane, so the result is the same for one plane or many.
                foreach (ClipPlane clipPL in view.GetClipPlanes())
                {
                    clipPL.Delete();
                    zeroClips = false;
                }

            }



        }
        /// <summary>
        /// Moves existing clips to a new origin without changing the work plane. With level false
        /// it keeps a six-plane box, and with level true a two-plane slab. origoIn is converted
        /// through the current plane's to-local matrix, and the clip locations are offsets from
        /// that converted point. No commit is made here.
        /// </summary>
        public static void UpdateClips(Model currentModel, Point origoIn, Point Xpoint, Point Ypoint, double depth, double width, bool level, TransformationPlane wasPlane)
        {
            if (depth == 0)
                depth = MainForm.addValue;
            if (width == 0)
                width = MainForm.addValue;

            Point origo = new Point();
            WorkPlaneHandler workPlaneHandler = currentModel.GetWorkPlaneHandler();
            TransformationPlane TWorkPlaneOld = workPlaneHandler.GetCurrentTransformationPlane();



            Matrix transformMatrix = TWorkPlaneOld.TransformationMatrixToLocal;

            // Unlike the Set methods, this one does not reset the work plane first, so the result
            // depends on whichever plane the last call left current.
            origo = transformMatrix.Transform(origoIn);
            Tekla.Structures.Model.UI.View view = new Tekla.Structures.Model.UI.View();

            Tekla.Structures.Model.UI.ModelViewEnumerator viewEnum = Tekla.Structures.Model.UI.ViewHandler.GetVisibleViews();
            while (viewEnum.MoveNext())
            {
                Tekla.Structures.Model.UI.View view1 = viewEnum.Current;
                view = view1;
                // The check guards each view, but origo is computed once before the loop, so all
                // views take the same branch.
                if (origo != null)
                {
                    int viewHasClip = 0;
                    foreach (ClipPlane clipPLin in view.GetClipPlanes())
                    {
                        viewHasClip++;
                    }

                    // Box mode: six planes are expected, and positions follow the same index order
                    // as in SetBox.
                    if (level == false)
                    {
                        // A view that already has exactly six planes keeps them and only moves
                        // them. For origo (100, 200, 0), depth 500 and width 1000, the top plane
                        // goes to Z 500 and the plus Y plane to Y 1200.
                        if (viewHasClip == 6)
                        {
                            int i = 0;
                            foreach (ClipPlane clipPL in view.GetClipPlanes())
                            {
                                if (i == 0)
                                {
                                    Tekla.Structures.Model.UI.ClipPlane level1Clip = new Tekla.Structures.Model.UI.ClipPlane();
                                    level1Clip = clipPL;
                                    level1Clip.Location = new Point(origo.X, origo.Y, origo.Z + depth);
                                    level1Clip.UpVector = new Vector(0, 0, 1);
                                    level1Clip.View = view;
                                    level1Clip.Modify();
                                }
                                if (i == 1)
                                {
                                    Tekla.Structures.Model.UI.ClipPlane level2Clip = new Tekla.Structures.Model.UI.ClipPlane();
                                    level2Clip = clipPL;
                                    level2Clip.Location = new Point(origo.X, origo.Y, origo.Z - depth);
                                    level2Clip.UpVector = new Vector(0, 0, -1);
                                    level2Clip.View = view;
                                    level2Clip.Modify();
                                }
                                if (i == 2)
                                {
                                    Tekla.Structures.Model.UI.ClipPlane box1Clip = new Tekla.Structures.Model.UI.ClipPlane();
                                    box1Clip = clipPL;
                                    box1Clip.Location = new Point(origo.X, origo.Y + width, origo.Z);
                                    box1Clip.UpVector = new Vector(0, 1, 0);
                                    box1Clip.View = view;
                                    box1Clip.Modify();
                                }
                                if (i == 3)
                                {
                                    Tekla.Structures.Model.UI.ClipPlane box2Clip = new Tekla.Structures.Model.UI.ClipPlane();
                                    box2Clip = clipPL;
                                    box2Clip.Location = new Point(origo.X, origo.Y - width, origo.Z);
                                    box2Clip.UpVector = new Vector(0, -1, 0);
                                    box2Clip.View = view;
                                    box2Clip.Modify();
                                }
                                if (i == 4)
                                {
                                    Tekla.Structures.Model.UI.ClipPlane box3Clip = new Tekla.Structures.Model.UI.ClipPlane();
                                    box3Clip = clipPL;
                                    box3Clip.Location = new Point(origo.X + width, origo.Y, origo.Z);
                                    box3Clip.UpVector = new Vector(1, 0, 0);
                                    box3Clip.View = view;
                                    box3Clip.Modify();
                                }
                                if (i == 5)
                                {
                                    Tekla.Structures.Model.UI.ClipPlane box4Clip = new Tekla.Structures.Model.UI.ClipPlane();
                                    box4Clip = clipPL;
                                    box4Clip.Location = new Point(origo.X - width, origo.Y, origo.Z);
                                    box4Clip.UpVector = new Vector(-1, 0, 0);
                                    box4Clip.View = view;
                                    box4Clip.Modify();
                                }
                                i++;
                            }
                        }
                        else
                        {
                            // In any other count the view is emptied and six new planes are
                            // inserted around origo, so a view that held a two-plane slab becomes
                            // a box.
                            foreach (ClipPlane clipPL in view.GetClipPlanes())
                            {
                                clipPL.Delete();
                            }
                            Tekla.Structures.Model.UI.ClipPlane level1Clip = new Tekla.Structures.Model.UI.ClipPlane();
                            level1Clip.Location = new Point(origo.X, origo.Y, origo.Z + depth);
                            level1Clip.UpVector = new Vector(0, 0, 1);
                            level1Clip.View = view;
                            level1Clip.Insert();

                            Tekla.Structures.Model.UI.ClipPlane level2Clip = new Tekla.Structures.Model.UI.ClipPlane();
                            level2Clip.Location = new Point(origo.X, origo.Y, origo.Z - depth);
                            level2Clip.UpVector = new Vector(0, 0, -1);
                            level2Clip.View = view;
                            level2Clip.Insert();

                            Tekla.Structures.Model.UI.ClipPlane box1Clip = new Tekla.Structures.Model.UI.ClipPlane();
                            box1Clip.Location = new Point(origo.X, origo.Y + width, origo.Z);
                            box1Clip.UpVector = new Vector(0, 1, 0);
                            box1Clip.View = view;
                            box1Clip.Insert();

                            Tekla.Structures.Model.UI.ClipPlane box2Clip = new Tekla.Structures.Model.UI.ClipPlane();
                            box2Clip.Location = new Point(origo.X, origo.Y - width, origo.Z);
                            box2Clip.UpVector = new Vector(0, -1, 0);
                            box2Clip.View = view;
                            box2Clip.Insert();

                            Tekla.Structures.Model.UI.ClipPlane box3Clip = new Tekla.Structures.Model.UI.ClipPlane();
                            box3Clip.Location = new Point(origo.X + width, origo.Y, origo.Z);
                            box3Clip.UpVector = new Vector(1, 0, 0);
                            box3Clip.View = view;
                            box3Clip.Insert();

                            Tekla.Structures.Model.UI.ClipPlane box4Clip = new Tekla.Structures.Model.UI.ClipPlane();
                            box4Clip.Location = new Point(origo.X - width, origo.Y, origo.Z);
                            box4Clip.UpVector = new Vector(-1, 0, 0);
                            box4Clip.View = view;
                            box4Clip.Insert();
                        }
                    }
                    else
                    {
                        // Level mode: only two planes are expected, index 0 being the top and
                        // index 1 the bottom.
                        if (viewHasClip == 2)
                        {
                            int i = 0;
                            foreach (ClipPlane clipPL in view.GetClipPlanes())
                            {
                                if (i == 0)
                                {
                                    Tekla.Structures.Model.UI.ClipPlane level1Clip = new Tekla.Structures.Model.UI.ClipPlane();
                                    level1Clip = clipPL;
                                    level1Clip.Location = new Point(origo.X, origo.Y, origo.Z + depth);
                                    level1Clip.UpVector = new Vector(0, 0, 1);
                                    level1Clip.View = view;
                                    level1Clip.Modify();
                                }
                                if (i == 1)
                                {
                                    Tekla.Structures.Model.UI.ClipPlane level2Clip = new Tekla.Structures.Model.UI.ClipPlane();
                                    level2Clip = clipPL;
                                    level2Clip.Location = new Point(origo.X, origo.Y, origo.Z - depth);
                                    level2Clip.UpVector = new Vector(0, 0, -1);
                                    level2Clip.View = view;
                                    level2Clip.Modify();
                                }

                                i++;
                            }
                        }
                        else
                        {
                            // In any other count, such as six from a box, all planes are deleted
                            // and just the top and bottom pair is inserted.
                            foreach (ClipPlane clipPL in view.GetClipPlanes())
                            {
                                clipPL.Delete();
                            }
                            Tekla.Structures.Model.UI.ClipPlane level1Clip = new Tekla.Structures.Model.UI.ClipPlane();
                            level1Clip.Location = new Point(origo.X, origo.Y, origo.Z + depth);
                            level1Clip.UpVector = new Vector(0, 0, 1);
                            level1Clip.View = view;
                            level1Clip.Insert();

                            Tekla.Structures.Model.UI.ClipPlane level2Clip = new Tekla.Structures.Model.UI.ClipPlane();
                            level2Clip.Location = new Point(origo.X, origo.Y, origo.Z - depth);
                            level2Clip.UpVector = new Vector(0, 0, -1);
                            level2Clip.View = view;
                            level2Clip.Insert();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds a two-plane slab of plus and minus depth in a plane given directly by origo and
        /// two axes. Unlike SetWithSurface, origo is used as passed, without conversion. Views that
        /// already have two planes keep them; all others are cleared and given a new pair.
        /// </summary>
        public static void LevelClips(Model currentModel, Point origo, double depth , Vector axisX, Vector axisY)
        {
            if (depth == 0)
                depth = MainForm.addValue;

            WorkPlaneHandler workPlaneHandler = currentModel.GetWorkPlaneHandler();
            TransformationPlane workPlaneOld = workPlaneHandler.GetCurrentTransformationPlane();


            Matrix transformMatrix = workPlaneOld.TransformationMatrixToLocal;
            Point origo1 = transformMatrix.Transform(new Point(0, 0, 0));
            Point pointX = transformMatrix.Transform(new Point(1, 0, 0));
            Point pointY = transformMatrix.Transform(new Point(0, 1, 0));
            Vector vectorX = new Vector(pointX.X - origo1.X, pointX.Y - origo1.Y, pointX.Z - origo1.Z);
            Vector vectorY = new Vector(pointY.X - origo1.X, pointY.Y - origo1.Y, pointY.Z - origo1.Z);
            CoordinateSystem coordinateSystemNew = new CoordinateSystem();
            coordinateSystemNew = new CoordinateSystem(origo1, vectorX, vectorY);
            TransformationPlane workPlaneNew = new TransformationPlane(coordinateSystemNew);
            // Resets the current plane from the current matrix, as the Set methods do, before the
            // given plane replaces it.
            workPlaneHandler.SetCurrentTransformationPlane(workPlaneNew);


            // The given origin and axes become the work plane, so the clip offsets below are
            // measured along this plane's local Z.
            CoordinateSystem coordinateSystem = new CoordinateSystem(origo, axisX, axisY);
            TransformationPlane workPlane = new TransformationPlane(coordinateSystem);
            workPlaneHandler.SetCurrentTransformationPlane(workPlane);

            // Committed before the clips are changed, so the new plane is in place when they are
            // positioned.
            currentModel.CommitChanges();


            Tekla.Structures.Model.UI.View view = new Tekla.Structures.Model.UI.View();



            Tekla.Structures.Model.UI.ModelViewEnumerator viewEnum = Tekla.Structures.Model.UI.ViewHandler.GetVisibleViews();
            while (viewEnum.MoveNext())
            {
                Tekla.Structures.Model.UI.View view1 = viewEnum.Current;
                view = view1;
                int viewHasClip = 0;
                foreach (ClipPlane clipPLin in view.GetClipPlanes())
                {
                    viewHasClip++;
                }
                // Two existing planes are reused in enumeration order: the first goes to plus
                // depth and the second to minus depth, both relative to the new plane's origin.
                if (viewHasClip == 2)
                {
                    int i = 0;
                    foreach (ClipPlane clipPL in view.GetClipPlanes())
                    {
                        if (i == 0)
                        {
                            Tekla.Structures.Model.UI.ClipPlane level1Clip = new Tekla.Structures.Model.UI.ClipPlane();
                            level1Clip = clipPL;
                            level1Clip.Location = new Point(0, 0, depth);
                            level1Clip.UpVector = new Vector(0, 0, 1);
                            level1Clip.View = view;
                            level1Clip.Modify();
                        }
                        if (i == 1)
                        {
                            Tekla.Structures.Model.UI.ClipPlane level2Clip = new Tekla.Structures.Model.UI.ClipPlane();
                            level2Clip = clipPL;
                            level2Clip.Location = new Point(0, 0, -depth);
                            level2Clip.UpVector = new Vector(0, 0, -1);
                            level2Clip.View = view;
                            level2Clip.Modify();
                        }

                        i++;
                    }
                }
                else
                {
                    // A view with any other count, including zero or six, is emptied and given a
                    // fresh top and bottom pair.
                    foreach (ClipPlane clipPL in view.GetClipPlanes())
                    {
                        clipPL.Delete();
                    }
                    Tekla.Structures.Model.UI.ClipPlane level1Clip = new Tekla.Structures.Model.UI.ClipPlane();
                    level1Clip.Location = new Point(0, 0, depth);
                    level1Clip.UpVector = new Vector(0, 0, 1);
                    level1Clip.View = view;
                    level1Clip.Insert();

                    Tekla.Structures.Model.UI.ClipPlane level2Clip = new Tekla.Structures.Model.UI.ClipPlane();
                    level2Clip.Location = new Point(0, 0, -depth);
                    level2Clip.UpVector = new Vector(0, 0, -1);
                    level2Clip.View = view;
                    level2Clip.Insert();
                }
            }
        }
    }
}
