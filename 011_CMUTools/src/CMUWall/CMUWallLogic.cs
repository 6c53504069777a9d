/*
 * Lays a wall of masonry blocks between two picked points, row by row, and can close the row ends
 * with end blocks. CreateNew stores the inputs in static fields, builds a template Beam or Brep,
 * and measures it through a probe that GetBlockDimensions inserts and then deletes.
 * GetBlockPositions turns wall height, wall length and grout into start/end pairs, and records
 * each row's first start and last end in _rowStartPoints and _rowEndPoints. CreateBeams or
 * CreateItems insert the template at each pair. CreateHalfBlocks places end blocks from the
 * recorded row points, so it must follow GetBlockPositions. Each CreateNew call overwrites all the
 * static state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TSM = Tekla.Structures.Model;
using TSG = Tekla.Structures.Geometry3d;
using System.Windows.Forms;
using TSMO = Tekla.Structures.Model.Operations;
using CMUTools.Common;
using CMUTools.Tools;

namespace CMUTools.CMUWall
{
    public class CMUWallLogic
    {
        /// <summary>
        /// Dialog values for the current run. CreateNew sets them and every helper below reads
        /// them, so none of the helpers can run before CreateNew.
        /// </summary>
        private static CMUWallData _uiData;
        /// <summary>
        /// Copies of the picked points. Only the distance between them is used, as the wall length.
        /// Blocks always advance along X from the first point, whatever direction the second point
        /// lies in.
        /// </summary>
        private static TSG.Point _firstPoint, _secondPoint;

        /// <summary>
        /// Sizes of the main block as measured by GetBlockDimensions. CmuHeight sets the row pitch
        /// and _cmuLength sets the block length along X.
        /// </summary>
        private static double _cmuHeight, _cmuLength, _cmuWidth;

        public static double CmuHeight {get {return _cmuHeight;} set {_cmuHeight = value;}}
        public static double CmuLength {get {return _cmuLength;} set {_cmuLength = value;}}
        public static double CmuWidth {get {return _cmuWidth;} set {_cmuWidth = value;}}

        /// <summary>
        /// Start point of the first block of each row, filled by GetBlockPositions in row order.
        /// </summary>
        private static List<TSG.Point> _rowStartPoints;
        /// <summary>
        /// End point of the last block of each row. A row with a single block adds a start point
        /// but no end point, and a row with no blocks adds neither. The two lists can therefore
        /// differ in length, and their indexes need not match the same rows.
        /// </summary>
        private static List<TSG.Point> _rowEndPoints;

        /// <summary>
        /// Returns false only when the block can't be measured. Failed inserts are only traced. A
        /// TypeSwitch other than 0 or 1 creates no main blocks but still goes on to the end-closure
        /// step.
        /// </summary>
        public static bool CreateNew(TSG.Point firstPoint, TSG.Point secondPoint, CMUWallData uiData)
        {
            _uiData = uiData;
            _firstPoint = new TSG.Point(firstPoint);
            _secondPoint = new TSG.Point(secondPoint);

            switch (_uiData.TypeSwitch)
            {
                case 0:
                    // Template beam reused for every block. Only its start and end points change
                    // between inserts.
                    TSM.Beam beam = new Tekla.Structures.Model.Beam
                                                {
                                                    Profile = {ProfileString = _uiData.Profile},
                                                    CastUnitType = TSM.Part.CastUnitTypeEnum.PRECAST,
                                                    Material = {MaterialString = _uiData.Material},
                                                    Class = _uiData.PartClass.ToString(),
                                                    Name = _uiData.Name,
                                                    AssemblyNumber = {Prefix = _uiData.AsmPfx, StartNumber = _uiData.AsmStNo},
                                                    Position =
                                                        {
                                                            Depth = TSM.Position.DepthEnum.MIDDLE,
                                                            DepthOffset = 0.00,
                                                            Rotation = TSM.Position.RotationEnum.TOP,
                                                            RotationOffset = 0.00,
                                                            Plane = TSM.Position.PlaneEnum.RIGHT,
                                                            PlaneOffset = 0.00
                                                        }
                                                };   //To fix offset positioning since block object is neither at point or back.x

                    double blkDepth = 0, blkWidth = 0, blkHeight = 0;
                    // The out order differs from the method's (h, w, l): blkWidth gets the HEIGHT
                    // report, blkDepth gets WIDTH and blkHeight gets LENGTH. The probe beam runs
                    // Height long, so LENGTH equals Height and becomes CmuHeight. The profile's
                    // WIDTH becomes CmuLength, the block's run along the wall.
                    if (!GetBlockDimensions(beam, out blkWidth, out blkDepth, out blkHeight)) return false;
                    CmuHeight = blkHeight;
                    CmuWidth = blkWidth;
                    CmuLength = blkDepth;
                    CreateBeams(GetBlockPositions(), beam, CmuHeight, CmuWidth, CmuLength);
                    break;
                case 1:
                    TSM.Brep item = new TSM.Brep
                                               {
                                                   Profile = {ProfileString = _uiData.Shape},
                                                   Material = { MaterialString = _uiData.Material },
                                                   Class = _uiData.PartClass.ToString(),
                                                   Name = _uiData.Name,
                                                   AssemblyNumber = { Prefix = _uiData.AsmPfx, StartNumber = _uiData.AsmStNo },
                                                   Position =
                                                       {
                                                           Depth = TSM.Position.DepthEnum.MIDDLE,
                                                           DepthOffset = 0.00,
                                                           Rotation = TSM.Position.RotationEnum.FRONT,
                                                           RotationOffset = 0.00,
                                                           Plane = TSM.Position.PlaneEnum.LEFT,
                                                           PlaneOffset = 0.00
                                                       }
                                               };    //To fix offset positioning since block object is neither at point or back.x
                    double blkLength1 = 0, blkWidth1 = 0, blkHeight1 = 0;
                    // Here the out order matches (h, w, l), so the HEIGHT, WIDTH and LENGTH
                    // reports map straight onto CmuHeight, CmuWidth and CmuLength.
                    if (!GetBlockDimensions(item, out blkHeight1, out blkWidth1, out blkLength1)) return false;
                    CmuHeight = blkHeight1;
                    CmuWidth = blkWidth1;
                    CmuLength = blkLength1;
                    // Items are inserted from each pair's start point to its end point, unlike
                    // beams, which use only the start point.
                    CreateItems(GetBlockPositions(), item, CmuHeight, CmuWidth, CmuLength);
                    break;
            }

            // End closures run after the main blocks because they read the row points
            // GetBlockPositions has just recorded. The result of CreateHalfBlocks does not change
            // the return value.
            switch (_uiData.EndClosureOpt)
            {
                case 1:
                case 2:
                case 3:
                    CreateHalfBlocks();
                    break;
                case 0:
                default:
                    break;
            }


            return true;
        }

        /// <summary>
        /// Returns one start/end pair for every second row of startPoints. Each pair begins
        /// endBlockShift along X from the row point and runs blkLength further. uiOddEvenOpt 0
        /// picks rows 1, 3, 5…, 1 picks rows 0, 2, 4…, and -1 works the choice out from the first
        /// two points. An empty list returns no pairs, and any other option returns null.
        /// </summary>
        private static List<Tuple<TSG.Point, TSG.Point>> PositionHalfBlocks(List<TSG.Point> startPoints,
                                                                            double blkLength,
                                                                            double endBlockShift = 0,
                                                                            int uiOddEvenOpt = -1)
        {
            if (startPoints.Count <= 0)
            {
                Trace.WriteLine("Error: PositionHalfBlocks() empty row positions list passed.");
                return new List<Tuple<TSG.Point, TSG.Point>>();
            }
            int offset = 0;
            switch (uiOddEvenOpt)
            {
                case 0:
                    offset = 1;
                    break;

                case 1:
                    offset = 0;
                    break;

                case -1:

                    // Picks the rows whose point has the smaller X. With starts at X 0, 210, 0,
                    // 210 the difference is -210, so offset stays 0 and rows 0 and 2 are used.
                    // With 210, 0, 210, 0 the offset is 1 and rows 1 and 3 are used. A single
                    // point gives offset 0.
                    if (startPoints.Count > 1 && startPoints[0].X - startPoints[1].X > 0)
                        offset = 1;
                    else
                        offset = 0;


                    break;

                default:
                    Trace.WriteLine("Error: PositionHalfBlocks() invalid row stagger option.");
                    return null;
            }

            List<Tuple<TSG.Point, TSG.Point>> halfPoints = new List<Tuple<TSG.Point, TSG.Point>>();

            // endBlockShift moves the pair off the row point before blkLength is added. For a
            // start closure with row start X 0, blkLength 190 and grout 10, the shift is -200. The
            // pair then runs from X -200 to -10, leaving one grout joint before the row's first
            // block.
            for (int i = offset; i < startPoints.Count; i += 2)
            {
                TSG.Point p0 = new TSG.Point(startPoints[i]);
                p0.Translate(endBlockShift, 0, 0);
                TSG.Point p1 = new TSG.Point(p0);
                p1.Translate(blkLength, 0, 0);
                Tuple<TSG.Point, TSG.Point> halfBlock = new Tuple<TSG.Point, TSG.Point>(new TSG.Point(p0), new TSG.Point(p1));
                halfPoints.Add(halfBlock);
            }

            return halfPoints;
        }

        /// <summary>
        /// Places end blocks beside the rows recorded by GetBlockPositions, using a second template
        /// built from the End fields. Returns false when TypeSwitchEnd is not 0 or 1, or when the
        /// end block can't be measured. For beams only, it also returns false when EndClosureOpt is
        /// outside 0 to 3.
        /// </summary>
        private static bool CreateHalfBlocks()
        {
            switch (_uiData.TypeSwitchEnd)
            {
                case 0:
                    TSM.Beam beam = new Tekla.Structures.Model.Beam
                                                {
                                                    Profile = { ProfileString = _uiData.ProfileEnd },
                                                    CastUnitType = TSM.Part.CastUnitTypeEnum.PRECAST,
                                                    Material = { MaterialString = _uiData.MaterialEnd },
                                                    Class = _uiData.PartClassEnd.ToString(),
                                                    Name = _uiData.NameEnd,
                                                    AssemblyNumber = { Prefix = _uiData.AsmPfx, StartNumber = _uiData.AsmStNo },
                                                    Position =
                                                        {
                                                            Depth = TSM.Position.DepthEnum.MIDDLE,
                                                            DepthOffset = 0.00,
                                                            Rotation = TSM.Position.RotationEnum.TOP,
                                                            RotationOffset = 0.00,
                                                            Plane = TSM.Position.PlaneEnum.RIGHT,
                                                            PlaneOffset = 0.00
                                                        }
                                                };   //To fix offset positioning since block object is neither at point or back.x

                    double blkDepth = 0, blkWidth = 0, blkHeight = 0;
                    // Same mapping as in CreateNew: blkWidth takes HEIGHT, blkHeight takes WIDTH
                    // and blkDepth takes LENGTH. This makes blkHeight here the end block's run
                    // along X.
                    if (!GetBlockDimensions(beam, out blkWidth, out blkHeight, out blkDepth))
                    {
                        Trace.WriteLine("Error: GetHalfBlock() could not retrieve block dimensions for beam object");
                        return false;
                    }

                    // These are passed to CreateBeams in h, w, l order, so CMU_HEIGHT, CMU_WIDTH
                    // and CMU_LENGTH are set the same way as for the main blocks.
                    double hBlkLength = blkDepth;
                    double hBlkWidth = blkWidth;
                    double hBlkHeight = blkHeight;

                    switch (_uiData.EndClosureOpt)
                    {
                        case 3: //Both
                            // AltRowOption 0 shifts rows 1, 3, 5…, and PositionHalfBlocks with 0
                            // also picks rows 1, 3, 5…, so start blocks land on the shifted rows.
                            // The end side passes -1, so its rows are chosen from the X of the
                            // recorded end points. A start shift of minus block length minus grout
                            // puts the block before the row, and an end shift of one grout puts it
                            // after.
                            CreateBeams(PositionHalfBlocks(_rowStartPoints, blkHeight, -blkHeight - _uiData.GroutDim, _uiData.AltRowOption),
                                                beam, hBlkLength, hBlkWidth, hBlkHeight);
                            CreateBeams(PositionHalfBlocks(_rowEndPoints, blkHeight, _uiData.GroutDim, -1), 
                                                beam, hBlkLength, hBlkWidth, hBlkHeight);
                            break;

                        case 2: //End
                            CreateBeams(PositionHalfBlocks(_rowEndPoints, blkHeight, _uiData.GroutDim, -1), 
                                               beam, hBlkLength, hBlkWidth, hBlkHeight);
                            break;

                        case 1: //Start
                            CreateBeams(PositionHalfBlocks(_rowStartPoints, blkHeight, -blkHeight - _uiData.GroutDim, _uiData.AltRowOption), 
                                                beam, hBlkLength, hBlkWidth, hBlkHeight);
                            break;
                        case 0: //None
                            break;
                        default:
                            return false;
                    }


                    break;
                case 1:
                    TSM.Brep itm = new TSM.Brep
                                               {
                                                   Profile = { ProfileString = _uiData.ShapeEnd },
                                                   Material = { MaterialString = _uiData.MaterialEnd },
                                                   Class = _uiData.PartClassEnd.ToString(),
                                                   Name = _uiData.NameEnd,
                                                   AssemblyNumber = { Prefix = _uiData.AsmPfx, StartNumber = _uiData.AsmStNo },
                                                   Position =
                                                       {
                                                           Depth = TSM.Position.DepthEnum.MIDDLE,
                                                           DepthOffset = 0.00,
                                                           Rotation = TSM.Position.RotationEnum.FRONT,
                                                           RotationOffset = 0.00,
                                                           Plane = TSM.Position.PlaneEnum.LEFT,
                                                           PlaneOffset = 0.00
                                                       }
                                               };    //To fix offset positioning since block object is neither at point or back.x

                    // The out order here differs from CreateNew's Brep case: hBlktlemlength takes
                    // HEIGHT and hBlktlemheight takes LENGTH. LENGTH is the item's run along X, so
                    // hBlkHeight1 serves as the length given to PositionHalfBlocks.
                    double hBlktlemlength = 0, hBlktlemwidth = 0, hBlktlemheight = 0;
                    if (!GetBlockDimensions(itm, out hBlktlemlength, out hBlktlemwidth, out hBlktlemheight))
                    {
                        Trace.WriteLine("Error: GetHalfBlock() could not retrieve block dimensions for brep object");
                        return false;
                    }

                    double hBlkLength1 = hBlktlemlength;
                    double hBlkWidth1 = hBlktlemwidth;
                    double hBlkHeight1 = hBlktlemheight;

                    switch (_uiData.EndClosureOpt)
                    {
                        case 3: //Both
                            // If AltRowOption is not -1, 0 or 1, PositionHalfBlocks returns null
                            // and this list copy throws. The run then ends in the exception
                            // handler of CMUWallPlugin.Run.
                            List<Tuple<TSG.Point, TSG.Point>> startPoints =
                                new List<Tuple<TSG.Point, TSG.Point>>(PositionHalfBlocks(_rowStartPoints, hBlkHeight1, -hBlkHeight1 - _uiData.GroutDim, _uiData.AltRowOption));
                            List<Tuple<TSG.Point, TSG.Point>> endPoints =
                                new List<Tuple<TSG.Point, TSG.Point>>(PositionHalfBlocks(_rowEndPoints, hBlkHeight1, _uiData.GroutDim, -1));

                            CreateItems(startPoints, itm, hBlkLength1, hBlkWidth1, hBlkHeight1);
                            CreateItems(endPoints, itm, hBlkLength1, hBlkWidth1, hBlkHeight1);
                            break;

                        case 2: //End
                            CreateItems(PositionHalfBlocks(_rowEndPoints, hBlkHeight1, _uiData.GroutDim, -1), itm, hBlkLength1, hBlkWidth1, hBlkHeight1);
                            break;

                        case 1: //Start
                            CreateItems(PositionHalfBlocks(_rowStartPoints, hBlkHeight1, -hBlkHeight1 - _uiData.GroutDim, _uiData.AltRowOption), itm, hBlkLength1, hBlkWidth1, hBlkHeight1);
                            break;
                        // Unlike the beam branch, an unknown EndClosureOpt here does nothing, and
                        // the method still returns true.
                        case 0: //None
                        default:
                            break;
                    }

                    break;

                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the shared Brep template's points from each pair and inserts it. The sizes become
        /// user properties only after a successful insert; a failed insert is traced and skipped. A
        /// null list throws at the foreach.
        /// </summary>
        private static void CreateItems(List<Tuple<TSG.Point, TSG.Point>> posList, TSM.Brep itm, double h, double w, double l)
        {
            foreach (Tuple<TSG.Point, TSG.Point> pair in posList)
            {
                itm.StartPoint = pair.Item1;
                itm.EndPoint = pair.Item2;

                if (!itm.Insert())
                {
                    Trace.WriteLine("Error: CreateBeams > core insert failed to insert beam");
                }
                else
                {
                    SetUserProperties(itm, h, w, l);
                }
            }
        }

        /// <summary>
        /// Builds each block as a beam standing Height long along Y from the pair's start point;
        /// the pair's end point is not used. With start (100, 10, 0) and Height 190, the beam runs
        /// to (100, 200, 0).
        /// </summary>
        private static void CreateBeams(List<Tuple<TSG.Point, TSG.Point>> posList, TSM.Beam bm, double h, double w, double l)
        {
            foreach (Tuple<TSG.Point, TSG.Point> pair in posList)
            {
                TSG.Point startPoint = new TSG.Point(pair.Item1);
                TSG.Point endPoint = new TSG.Point(startPoint.X, startPoint.Y + _uiData.Height, startPoint.Z);

                bm.StartPoint = startPoint;
                bm.EndPoint = endPoint;

                if (!bm.Insert())
                {
                    Trace.WriteLine("Error: CreateBeams > core insert failed to insert beam");
                }
                else
                {
                    SetUserProperties(bm, h, w, l);
                }

            }
        }

        /// <summary>
        /// Rows are WallHeight divided by the rounded course pitch, truncated. For example,
        /// CmuHeight 190 and grout 10 give a pitch of 200, so a 2400 wall gets 12 rows and a 2350
        /// wall gets 11. A WallHeight of 0 gives no rows, no blocks and empty row lists.
        /// </summary>
        private static List<Tuple<TSG.Point, TSG.Point>> GetBlockPositions()
        {
            List<Tuple<TSG.Point, TSG.Point>> returnPointsList = new List<Tuple<TSG.Point, TSG.Point>>();
            double usedBlkHeight = CmuHeight + _uiData.GroutDim;
            int totalRows = (int)(_uiData.WallHeight / Math.Round(usedBlkHeight));
            _rowStartPoints = new List<TSG.Point>();
            _rowEndPoints = new List<TSG.Point>();

            double wallLength = TSG.Distance.PointToPoint(_firstPoint, _secondPoint);
            double blockLength = _cmuLength + _uiData.GroutDim;

            TSG.Point startPoint = new TSG.Point(_firstPoint);
            // Every block is offset by one grout thickness along Y (up) from the first picked point.
            startPoint.Translate(0, _uiData.GroutDim, 0);
            TSG.Point startShiftPoint = new TSG.Point(startPoint);

            for (int row = 0; row < totalRows; row++)
            {
                double altRowShift = 0;
                // Rows are counted from 1 here, so option 0 shifts row indexes 1, 3, 5… and option
                // 1 shifts row indexes 0, 2, 4….
                if ((_uiData.AltRowOption == 0 && (row + 1) % 2 == 0) || //Even
                    (_uiData.AltRowOption == 1 && (row + 1) % 2 > 0) //Odd
                    )
                {
                    // Shifted rows move by AltRowOffset plus one grout joint, for example 190 + 10
                    // = 200.
                    altRowShift = _uiData.AltRowOffset + _uiData.GroutDim;
                }

                // Raises the point to this row's height and applies the shift. The height is
                // absolute only because the point is reset to startPoint at the end of each row.
                startShiftPoint.Translate(altRowShift, usedBlkHeight * row, 0);
                // Counts the blocks that fit with joints only between them: n blocks need
                // n·blockLength − grout. A 4000 wall with block 390 and grout 10 gives (4000 + 10)
                // / 400 = 10 blocks. A row shifted by 200 gives 3810 / 400, which truncates to 9.
                int blocksPerRow = (int)((wallLength - altRowShift + _uiData.GroutDim) / blockLength);
                
                for (int col = 0; col < blocksPerRow; col++)
                {
                    var endPoint = new TSG.Point(startShiftPoint);
                    // Each block spans _cmuLength. The gap to the next start is the grout joint
                    // that the translate below adds.
                    endPoint.Translate(_cmuLength, 0, 0);
                    returnPointsList.Add(new Tuple<TSG.Point, TSG.Point>(new TSG.Point(startShiftPoint), new TSG.Point(endPoint)));

                    if (col == 0)   //first block created // row start point
                    {
                        _rowStartPoints.Add(new TSG.Point(startShiftPoint));
                    }
                    else if (col == (blocksPerRow - 1))
                    {
                        _rowEndPoints.Add(new TSG.Point(endPoint));
                    }

                    startShiftPoint.Translate(blockLength, 0, 0);
                }
                // Resets to the grout-lifted first point, so the next row's translate is measured
                // from the base and not from the end of this row.
                startShiftPoint = new TSG.Point(startPoint);
            }

            return returnPointsList;
        }

        /// <summary>
        /// Each output starts at 0 and the bool results of GetReportProperty are ignored. The only
        /// check on the values read here is the positivity test in GetBlockDimensions.
        /// </summary>
        private static void GetReportProperties(TSM.ModelObject mo, out double h, out double w, out double l)
        {
            double bh = 0, bw = 0, bl = 0;

            mo.GetReportProperty("HEIGHT", ref bh);
            mo.GetReportProperty("WIDTH", ref bw);
            mo.GetReportProperty("LENGTH", ref bl);

            h = bh;
            w = bw;
            l = bl;
        }

        /// <summary>
        /// Writes the dialog's design names and the measured sizes onto a block that has been
        /// inserted.
        /// </summary>
        private static void SetUserProperties(TSM.ModelObject mo, double h, double w, double l)
        {
            if (null == mo) return;
            mo.SetUserProperty("DESIGN_NAME", _uiData.DsnName);
            mo.SetUserProperty("DESIGN_GROUP_MARK", _uiData.DsnGpMk);
            mo.SetUserProperty("CMU_HEIGHT", h);
            mo.SetUserProperty("CMU_WIDTH", w);
            mo.SetUserProperty("CMU_LENGTH", l);
        }

        /// <summary>
        /// Measures a template by inserting it as a temporary probe, reading its HEIGHT, WIDTH and
        /// LENGTH reports and deleting it again. Beams are probed Height long along Z and Breps
        /// along X. Other object types are read and deleted without an insert. The probe points
        /// stay on the template until callers set new ones before each real insert. Success means
        /// all three sizes are positive.
        /// </summary>
        private static bool GetBlockDimensions(TSM.ModelObject mo, out double h, out double w, out double l)
        {
            // The exception is not caught here; CMUWallPlugin.Run catches it and shows it.
            if (null == mo) throw new ApplicationException("CMUWallPlugin: GetBlocksDimension failed to receive model object");

            if (mo is TSM.Beam)
            {
                var _p0 = new TSG.Point();
                var _p1 = new TSG.Point();
                _p1.Translate(0, 0, _uiData.Height);
                ((TSM.Beam)mo).StartPoint = _p0;
                ((TSM.Beam)mo).EndPoint = _p1;
                mo.Insert();
            }
            else if (mo is TSM.Brep)
            {
                TSG.Point _p0 = new TSG.Point();
                TSG.Point _p1 = new TSG.Point();
                _p1.Translate(127, 0, 0);
                ((TSM.Brep)mo).StartPoint = _p0;
                ((TSM.Brep)mo).EndPoint = _p1;
                mo.Insert();
            }

            double height = 0.0, width = 0.0, length = 0.0;
            GetReportProperties(mo, out height, out width, out length);
            mo.Delete();

            h = height;
            w = width;
            l = length;

            return h > 0 && l > 0 && w > 0;
        }

    }
}
