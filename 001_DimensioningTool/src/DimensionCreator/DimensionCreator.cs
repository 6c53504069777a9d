/*
 * Builds straight dimension sets in a Tekla drawing view from an XML description and can link them
 * at their corners. The constructor stores the drawing, view and handler in fields. It optionally
 * removes sets left by an earlier run and switches message execution to BY_COMMIT. Then
 * CreateDimensions walks the standalone dimension nodes and the groupDim nodes, building each set
 * through CreateStraightDim, which parses numbers with CreateValue, finds the owning drawing
 * object with GetDrawingModelObject and sets styling with DimensionAttributes. Each set that is
 * created gets the TEKLA_CREATED user property, which is the only mark deleteExistingDim looks
 * for, and the drawing is modified and committed once after all sets are inserted.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Tekla.Structures;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Dialog;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Line = Tekla.Structures.Geometry3d.Line;
using Point = Tekla.Structures.Geometry3d.Point;
using TSM = Tekla.Structures.Model;
using TSD = Tekla.Structures.Dialog;
using TSDrawing = Tekla.Structures.Drawing;
using Boolean = System.Boolean;


namespace DimensionCreator
{
    class DimensionCreator
    {
        /// <summary>
        /// Set once by the constructor before deleteExistingDim or CreateDimensions runs; every
        /// dimension is placed in this single view.
        /// </summary>
        private Tekla.Structures.Drawing.View view;
        private Tekla.Structures.Model.Model model;
        private Tekla.Structures.Drawing.DrawingHandler drawingHandler;
        private Tekla.Structures.Drawing.Drawing drawing;
        private Boolean activeDrawing=true;

        /// <summary>
        /// All the work runs inside the constructor, so building the object creates the dimensions;
        /// the XML must have a dimensions root element, and the progress bar is closed on the path
        /// that creates dimensions, even when an exception escapes.
        /// </summary>
        public DimensionCreator(TSDrawing.Drawing input, TSDrawing.View v, System.Xml.XmlDocument dimDoc, bool deleteExistingDim, TSD.TeklaProgressBar PBar)
        {
            if (input != null)
            {
                model = new Tekla.Structures.Model.Model();
                drawingHandler = new Tekla.Structures.Drawing.DrawingHandler();
                if (drawingHandler.GetActiveDrawing() != null)
                {
                    this.drawing = input;
                    int assembleId = Int32.Parse(dimDoc.SelectSingleNode("/dimensions/assemblyID").InnerText);
                    view = v;
                    // Deletion runs before the message mode is switched, so removing old sets is
                    // not batched with the new ones.
                    if(deleteExistingDim)
                    {
                        this.deleteExistingDim(view);
                    }
                    // The previous mode is saved so the finally block can restore it after
                    // batching with BY_COMMIT.
                    TSDrawing.DrawingHandler.MessageExecutionModeEnum MessageMode = TSDrawing.DrawingHandler.GetMessageExecutionStatus();
                    try
                    {
                        TSDrawing.DrawingHandler.SetMessageExecutionStatus(TSDrawing.DrawingHandler.MessageExecutionModeEnum.BY_COMMIT);
                        CreateDimensions(dimDoc, PBar);
                        // Modify and CommitChanges come after every set and link is inserted, so
                        // the batched changes reach the drawing together.
                        drawing.Modify();
                        drawing.CommitChanges();
                        if (!this.activeDrawing)
                        {
                            drawingHandler.SaveActiveDrawing();
                        }
                    }
                    finally
                    {
                        //reset message status
                        TSDrawing.DrawingHandler.SetMessageExecutionStatus(MessageMode);
                        //clean exit
                        PBar.Close();
                    }
                }
            }
            else
            {
                // A null drawing shows a message and builds nothing.
                MessageBox.Show("No drawing input. Aborting,");
                return;
            }
        }

        /// <summary>
        /// Creates the various dimensions.
        /// </summary>
        private void CreateDimensions(XmlDocument dimDoc, TSD.TeklaProgressBar PBar)
        {
            // Standalone dimension and groupDim nodes are counted together, so each outer loop
            // pass moves the bar by the same step.
            int nrOfDims = dimDoc.SelectNodes("/dimensions/dimension").Count;
            nrOfDims += dimDoc.SelectNodes("/dimensions/groupDim").Count;
            // The bar gets about 80 units across all nodes, for example 7 nodes give 80/7 = 11.43,
            // rounded to 11, so the bar ends 77 higher.
            int PBarIncrement = (int)Math.Round(80d/(double)nrOfDims, 0);
            foreach (XmlNode dimNode in dimDoc.SelectNodes("/dimensions/dimension"))
            {
                PBar.Value = PBar.Value + PBarIncrement;
                // Only nodes whose type attribute is "straight" create a dimension; other types
                // still advance the bar.
                if (dimNode.Attributes["type"].Value.Equals("straight"))
                {
                    CreateStraightDim(dimNode, this.view);
                }
            }
            foreach (XmlNode node in dimDoc.SelectNodes("/dimensions/groupDim"))
            {
                PBar.Value = PBar.Value + PBarIncrement;
                //empty the containers
                StraightDimensionSet topDimensionSet = null;
                StraightDimensionSet bottomDimensionSet = null;
                StraightDimensionSet leftDimensionSet = null;
                StraightDimensionSet rightDimensionSet = null; 
                //cycle nodes and create needed dims
                foreach (XmlNode dimNode in node.SelectNodes("./dimension"))
                {
                    //determine direction
                    Vector tempDirection = new Vector();
                    tempDirection.X = CreateValue(dimNode.SelectSingleNode("./upDirection/X").InnerText);
                    tempDirection.Y = CreateValue(dimNode.SelectSingleNode("./upDirection/Y").InnerText);
                    tempDirection.Z = CreateValue(dimNode.SelectSingleNode("./upDirection/Z").InnerText);
                    // The direction is normalised before the exact comparisons, so an up direction
                    // of (0, 5, 0) still matches (0, 1, 0) as top.
                    tempDirection.Normalize();
                    // A direction that matches none of the four axes creates no dimension at all,
                    // and a second node with the same direction replaces the set held in that
                    // slot.
                    if (tempDirection.Equals(new Vector(0, 1, 0)))
                    {
                        topDimensionSet=CreateStraightDim(dimNode, this.view);
                    }
                    else if (tempDirection.Equals(new Vector(0, -1, 0)))
                    {
                        bottomDimensionSet = CreateStraightDim(dimNode, this.view);
                    }
                    else if (tempDirection.Equals(new Vector(-1, 0, 0)))
                    {
                        leftDimensionSet=CreateStraightDim(dimNode, this.view);
                    }
                    else if (tempDirection.Equals(new Vector(1, 0, 0)))
                    {
                        rightDimensionSet=CreateStraightDim(dimNode, this.view);
                    }
                }
                // A link is made only when both sets exist and the matching linkingStatus flag
                // reads "True" or "False" through bool.Parse; any other text throws.
                if (topDimensionSet!=null && rightDimensionSet!=null)
                {
                    if (bool.Parse(node.SelectSingleNode("./linkingStatus/linkingTopRight").InnerText))
                    {
                        DimensionLink link = new DimensionLink(topDimensionSet, rightDimensionSet);
                        link.Insert();
                    }
                }
                if (topDimensionSet != null && leftDimensionSet != null)
                {
                    if (bool.Parse(node.SelectSingleNode("./linkingStatus/linkingTopLeft").InnerText))
                    {
                        DimensionLink link = new DimensionLink(topDimensionSet, leftDimensionSet);
                        link.Insert();
                    }
                }
                if (bottomDimensionSet != null && rightDimensionSet != null)
                {
                    if (bool.Parse(node.SelectSingleNode("./linkingStatus/linkingBottomRight").InnerText))
                    {
                        DimensionLink link = new DimensionLink(bottomDimensionSet, rightDimensionSet);
                        link.Insert();
                    }
                }
                if (bottomDimensionSet != null &&leftDimensionSet != null)
                {
                    if (bool.Parse(node.SelectSingleNode("./linkingStatus/linkingBottomLeft").InnerText))
                    {
                        DimensionLink link = new DimensionLink(bottomDimensionSet, leftDimensionSet);
                        link.Insert();
                    }
                }
            }
        }
        /// <summary>
        /// Takes values from XML nodes and creates a straight dimension on a plane.
        /// </summary>
        /// <param name="node">Xml node with values for dimensions</param>
        /// <param name="view">View where the dimension is to be placed</param>
        private StraightDimensionSet CreateStraightDim(XmlNode node, Tekla.Structures.Drawing.View view)
        {
            PointList pointList = new PointList();
            // The .//point search takes point elements at any depth in document order, and that
            // order becomes the order of points in the dimension.
            foreach (XmlNode pNode in node.SelectNodes(".//point"))
            {
                Point tempPoint = new Point();
                tempPoint.X = CreateValue(pNode.SelectSingleNode("./X").InnerText);
                tempPoint.Y = CreateValue(pNode.SelectSingleNode("./Y").InnerText);
                tempPoint.Z = CreateValue(pNode.SelectSingleNode("./Z").InnerText);
                pointList.Add(tempPoint);
            }
            // The XML distance is multiplied by the view scale, so a distance of 10 in a view of
            // scale 20 becomes 200.
            Double distance = CreateValue(node.SelectSingleNode("./distance").InnerText) * view.Attributes.Scale;
            Vector upDirection = new Vector();
            upDirection.X = CreateValue(node.SelectSingleNode("./upDirection/X").InnerText);
            upDirection.Y = CreateValue(node.SelectSingleNode("./upDirection/Y").InnerText);
            upDirection.Z = CreateValue(node.SelectSingleNode("./upDirection/Z").InnerText);
            upDirection.Normalize();
            int modelObjectID=0;
            // A missing or unparsable id leaves modelObjectID at 0, which GetDrawingModelObject
            // then looks for among the view's objects.
            Int32.TryParse(node.Attributes["modelObjectId"].Value, out modelObjectID);
            TSDrawing.ModelObject modelObject=GetDrawingModelObject(modelObjectID, view);
            StraightDimensionSet.StraightDimensionSetAttributes dimensionAttributes = DimensionAttributes(node.Attributes["style"].Value, node.Attributes["displayTags"].Value, modelObject);
            StraightDimensionSetHandler dsh = new StraightDimensionSetHandler();
            // The returned set may be null, so the tag is set only on a real set, and the caller's
            // null checks on the group slots rely on this value.
            StraightDimensionSet newDimensionSet = dsh.CreateDimensionSet(view, pointList, upDirection, distance, dimensionAttributes);
            if (newDimensionSet != null)
            {
                // This tag is what deleteExistingDim matches, so only sets made here are removed
                // on a later run.
                newDimensionSet.SetUserProperty("TEKLA_CREATED", "TS_VDS");
            }
            return newDimensionSet;
        }

        /// <summary>
        /// Sets the dimensionset attributes
        /// </summary>
        /// <param name="dimensionStyle">Dimension style</param>
        /// <param name="displayTags">If false, displays values only.</param>
        private StraightDimensionSet.StraightDimensionSetAttributes DimensionAttributes(String dimensionStyle, String displayTags, TSDrawing.ModelObject modelObject)
        {
            // The attributes are built from the named style and the matched drawing object, which
            // may be null when no object in the view has the id.
            StraightDimensionSet.StraightDimensionSetAttributes dimensionAttributes = new StraightDimensionSet.StraightDimensionSetAttributes(modelObject, dimensionStyle);
            // Free placing keeps the set at the given distance instead of letting the drawing
            // rearrange it.
            dimensionAttributes.Placing.Placing = DimensionSetBaseAttributes.Placings.Free;
            // Boolean.Parse accepts only "True" or "False" without regard to case; "false" clears
            // all six tag positions so only values are shown.
            if (!Boolean.Parse(displayTags))
            {
                dimensionAttributes.LeftUpperTag.Clear();
                dimensionAttributes.LeftMiddleTag.Clear();
                dimensionAttributes.LeftLowerTag.Clear();
                dimensionAttributes.RightUpperTag.Clear();
                dimensionAttributes.RightMiddleTag.Clear();
                dimensionAttributes.RightLowerTag.Clear();
            }
            return dimensionAttributes;
        }
        /// <summary>
        /// Finds the drawing by Assembly identifier.
        /// </summary>
        /// <param name="myHandler">Drawing handler</param>
        /// <param name="assembly">Assembly for which to find the drawing for</param>
        private Tekla.Structures.Drawing.Drawing FindDrawingByAssemblyIdentifier(Tekla.Structures.Drawing.DrawingHandler myHandler, Tekla.Structures.Model.Assembly assembly)
        {
            foreach (Tekla.Structures.Drawing.Drawing drawing in myHandler.GetDrawings())
            {
                //try to find if drawing is castunitdrawing
                if (drawing is TSDrawing.CastUnitDrawing)
                {
                    TSDrawing.CastUnitDrawing myCUD = drawing as TSDrawing.CastUnitDrawing;
                    if (myCUD.AssemblyIdentifier.Equals(assembly.Identifier))
                    {
                        return myCUD;
                    }
                }
                //try to find if drawing is assemblydrawing
                if (drawing is TSDrawing.AssemblyDrawing)
                {
                    TSDrawing.AssemblyDrawing myAsDrawing = drawing as TSDrawing.AssemblyDrawing;
                    if (myAsDrawing.AssemblyIdentifier.Equals(assembly.Identifier))
                    {
                        return myAsDrawing;
                    }
                }                
            }
            return null;
        }

        /// <summary>
        /// Reads a number first in the current culture, then with the decimal separator swapped.
        /// The first try takes no group separators, so "0.866" (the up direction, always written
        /// with a point) is not read as 866 where the point groups thousands. The result is 0
        /// when no attempt parses the text.
        /// </summary>
        private double CreateValue(string value)
        {
            double returnValue = 0;
            bool test = false;
            //first try current format
            test = double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture.NumberFormat, out returnValue);
            if (!test)
            {//second try point
                // When the first parse fails, both later tries run one after the other, each with
                // the current culture's default styles, and the value from the comma swap is the
                // one returned.
                double.TryParse(value.Replace(",", "."), out returnValue);
            }
            if (!test)
            {//third try comma
                double.TryParse(value.Replace(".", ","), out returnValue);
            }
            return returnValue;
        }

        /// <summary>
        /// Walks the view's model objects and returns the first whose model identifier matches the
        /// id, or null when none does.
        /// </summary>
        private TSDrawing.ModelObject GetDrawingModelObject(int modelObjectID, TSDrawing.View view)
        {
            TSDrawing.ModelObject returnDrawingModelObject=null;
            TSDrawing.DrawingObjectEnumerator doEnum = view.GetModelObjects();
            while (doEnum.MoveNext())
            {
                // The comparison is against the model object ID in the model, not against a
                // drawing object id.
                if (modelObjectID==(doEnum.Current as TSDrawing.ModelObject).ModelIdentifier.ID)
                {
                    returnDrawingModelObject = doEnum.Current as TSDrawing.ModelObject;
                    break;
                }
            }
            return returnDrawingModelObject;
        }

        private void deleteExistingDim(TSDrawing.View view)
        {
            // Only straight dimension sets in this one view are checked.
            DrawingObjectEnumerator doEnum = view.GetAllObjects(typeof(StraightDimensionSet));
            while (doEnum.MoveNext())
            {
                StraightDimensionSet dimSet = doEnum.Current as StraightDimensionSet;
                if (dimSet!=null)
                {
                    string value="";
                    // A set without the property leaves value as the empty string, so it is kept.
                    dimSet.GetUserProperty("TEKLA_CREATED", ref value);
                    if (value.Equals("TS_VDS"))
                    {
                        dimSet.Delete();
                    }
                }               
            }
        }
    }
}
