/*
 * Implements a Tekla Structures drawing plugin that adds dimensions to the assembly shown in a
 * drawing view. DefineInput asks for a point in a view and also passes the drawing part that
 * matches the assembly's main part. Run cleans up the dialog values in _dataCopy and marks the
 * picked point with a symbol. It then builds an XML rule set from rule names stored on this
 * plugin's objects in the view, turns that into a dimension document, and hands the document to
 * DimensionCreator on a background worker. The order inside Run matters: createRuleDoc fills
 * _dimDistanceList and FillObjectDistanceList fills _objDistanceList, and both lists must exist
 * before Drawing.CreateDimDoc reads them.
 */
using DimensionCreator;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls.LocalizeForm;
using Tekla.Structures.Drawing;
using Tekla.Structures.Drawing.Tools;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Plugins;
using View = Tekla.Structures.Drawing.View;

namespace DimensioningTool
{
    /// <summary>
    /// DefineInput and createRuleDoc find instances of this plugin in a view by comparing against
    /// this same name string.
    /// </summary>
    [Plugin("DimensioningTool")]
    [PluginUserInterface("DimensioningTool.DimensioningToolForm")]
    public class DimensioningToolPlugin : DrawingPluginBase
    {
        /// <summary>
        /// Starts as true and is set to false in DefineInput when a plugin with this name is
        /// already in the picked view.
        /// </summary>
        private bool _insert = true;
        private PluginData _data;
        /// <summary>
        /// Working copy of the dialog values; CorrectInputData replaces ConstVal.DEF placeholders
        /// here, so _data keeps the values exactly as stored.
        /// </summary>
        private PluginDataCopy _dataCopy;
        /// <summary>
        /// Set in Run from the active drawing and passed to Drawing.CreateDimDoc.
        /// </summary>
        private Assembly assembly;
        /// <summary>
        /// One spacing per kept rule row, in row order; it is built in FillDimensionDistanceList
        /// and trimmed in createRuleDoc.
        /// </summary>
        private List<double> _dimDistanceList;
        /// <summary>
        /// Always four extra spacings, in the order bottom, left, right, top.
        /// </summary>
        private List<double> _objDistanceList;
        /// <summary>
        /// Static and shared by every instance; it is loaded in the constructor and supplies the
        /// prompt and message texts in DefineInput.
        /// </summary>
        private static Tekla.Structures.Dialog.Localization _loc = null;
        /// <summary>
        /// Runs the DimensionCreator work after Run has already returned.
        /// </summary>
        BackgroundWorker _backgroundWorker = new BackgroundWorker();
        /// <summary>
        /// Run shows the progress bar only when this is true.
        /// </summary>
        private static bool _showProgressBar = false;

        #region Properties
        public static bool ShowProgressBar
        {
            get { return _showProgressBar; }
            set { _showProgressBar = value; }
        }
        #endregion

        #region ConstructorDestructor
        /// <summary>
        /// Localization is loaded here because DefineInput reads _loc.
        /// </summary>
        public DimensioningToolPlugin(PluginData data)
        {
            _data = data;
            _dataCopy = new PluginDataCopy(_data);
            LoadLocalization();
        }
        #endregion 

        /// <summary>
        /// Returns either an empty list or two inputs: index 0 is the picked view and point, which
        /// Run reads, and the second is the drawing part for the assembly main part. The list stays
        /// empty when there is no drawing connection, the plugin already exists in the view, or the
        /// pick is not in a View.
        /// </summary>
        public override List<InputDefinition> DefineInput()
        {
            List<InputDefinition> list = new List<InputDefinition>();
            DrawingHandler runningDrawing = new DrawingHandler();

            if (runningDrawing.GetConnectionStatus())
            {
                Tekla.Structures.Drawing.UI.Picker picker = runningDrawing.GetPicker();
                ViewBase referenceView;
                Point pickedPoint;

                picker.PickPoint(_loc.GetText("albl_Pick_a_point_in_view"), out pickedPoint, out referenceView);
                ViewBase viewBase = referenceView;

                // Any plugin object with this name already in the picked view blocks insertion.
                DrawingObjectEnumerator dec = viewBase.GetObjects(new System.Type[] { typeof(Tekla.Structures.Drawing.Plugin) });
                while (dec.MoveNext())
                {
                    Plugin plugin = dec.Current as Plugin;
                    if (plugin.Name.Equals("DimensioningTool")) _insert = false;
                }

                if (_insert)
                {
                    InputDefinition pointInput = InputDefinitionFactory.CreateInputDefinition(referenceView, pickedPoint);

                    // Only a View is accepted; any other kind of ViewBase produces the abort
                    // message instead.
                    if (viewBase is View) list.Add(pointInput);
                    else MessageBox.Show("Picked point is not inside a view.\n" + _loc.GetText("albl_Aborting"));

                    //Get drawing part of the assembly main part
                    ViewBase refViewBase = referenceView;
                    DrawingObjectEnumerator partDec = refViewBase.GetObjects(new System.Type[] { typeof(Tekla.Structures.Drawing.Part) });
                    // The main-part search runs only when the view contains drawing parts.
                    if (partDec.GetSize() > 0)
                    {
                        Assembly modelAssembly = GetAssemblyFromDrawing();
                        Tekla.Structures.Model.Part modelAssemblyMainPart = modelAssembly != null ? modelAssembly.GetMainPart() as Tekla.Structures.Model.Part : null;
                        Tekla.Structures.Drawing.Part drawingPart = null;

                        if (modelAssemblyMainPart != null)
                        {
                            while (partDec.MoveNext())
                            {
                                Tekla.Structures.Drawing.Part currentDrawingPart = partDec.Current as Tekla.Structures.Drawing.Part;
                                // A drawing part is matched to the model main part by comparing
                                // model IDs.
                                if (currentDrawingPart.ModelIdentifier.ID == modelAssemblyMainPart.Identifier.ID)
                                {
                                    drawingPart = currentDrawingPart;
                                    break;
                                }
                            }

                            if (referenceView is Tekla.Structures.Drawing.View && drawingPart != null)
                            {
                                list.Add(InputDefinitionFactory.CreateInputDefinition(referenceView, drawingPart));
                                // Writes the user property PLUGININPUTPART = 1 on the drawing part
                                // that was passed as input.
                                drawingPart.SetUserProperty("PLUGININPUTPART", 1);
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show(_loc.GetText("albl_Plugin_already_exists_in_view") + ".\n" + _loc.GetText("albl_Aborting"));
                }
            }
            return list;
        }

        /// <summary>
        /// Replaces each field that holds ConstVal.DEF with a default. rowCount becomes 0, so no
        /// rule rows are read. extraSpaceType becomes 0, so one spacing is used for all sides.
        /// distanceDefault becomes DEF_DIM_DISTANCE, and each extra spacing becomes
        /// DEF_EXTRA_SPACING. Fields holding any other value are left as they are.
        /// </summary>
        public void CorrectInputData()
        {
            if (_dataCopy.rowCount == ConstVal.DEF)
            {
                _dataCopy.rowCount = 0;
            }

            if (_dataCopy.distanceDefault == ConstVal.DEF)
            {
                _dataCopy.distanceDefault = ConstVal.DEF_DIM_DISTANCE;
            }

            if (_dataCopy.extraSpaceType == ConstVal.DEF)
            {
                _dataCopy.extraSpaceType = 0;
            }

            if (_dataCopy.extraSpaceAll == ConstVal.DEF)
            {
                _dataCopy.extraSpaceAll = ConstVal.DEF_EXTRA_SPACING;
            }

            if (_dataCopy.extraSpaceBot == ConstVal.DEF)
            {
                _dataCopy.extraSpaceBot = ConstVal.DEF_EXTRA_SPACING;
            }

            if (_dataCopy.extraSpaceLeft == ConstVal.DEF)
            {
                _dataCopy.extraSpaceLeft = ConstVal.DEF_EXTRA_SPACING;
            }

            if (_dataCopy.extraSpaceRight == ConstVal.DEF)
            {
                _dataCopy.extraSpaceRight = ConstVal.DEF_EXTRA_SPACING;
            }

            if (_dataCopy.extraSpaceTop == ConstVal.DEF)
            {
                _dataCopy.extraSpaceTop = ConstVal.DEF_EXTRA_SPACING;
            }
        }

        /// <summary>
        /// Builds the strings file path from the XS_MESSAGES advanced option plus a fixed subfolder
        /// and DimensioningTool.xml. It loads that file into both the form localization and _loc,
        /// and sets the language from the "language" setting.
        /// </summary>
        public void LoadLocalization()
        {
            string path = "";

            Dialogs.SetSettings(string.Empty);
            _loc = new Tekla.Structures.Dialog.Localization();
            _loc.Language = (string)Tekla.Structures.Datatype.Settings.GetValue("language");
            Tekla.Structures.TeklaStructuresSettings.GetAdvancedOption("XS_MESSAGES", ref path);
            path = System.IO.Path.Combine(path, @"BribeBexStrings\\DimensioningTool.xml");

            Tekla.Structures.Dialog.UIControls.LocalizeForm.Localization.LoadFile(path);
            _loc.LoadFile(path);
            _loc.Language = (string)Tekla.Structures.Datatype.Settings.GetValue("language");
        }


        /// <summary>
        /// Returns false when there is no input or the active drawing yields no assembly. Otherwise
        /// it returns true as soon as the background worker starts, before any dimensions exist.
        /// </summary>
        public override bool Run(List<InputDefinition> inputs)
        {
            if (inputs.ToArray().Length < 1 || GetAssemblyFromDrawing() == null)
            {
                return false;
            }
            View view = (Tekla.Structures.Drawing.View)(Tekla.Structures.Drawing.Tools.InputDefinitionFactory.GetView(inputs[0]));
            Point p = Tekla.Structures.Drawing.Tools.InputDefinitionFactory.GetPoint(inputs[0]);
            view.Select();
            // The current work plane is saved here and restored once the dimension document has
            // been built.
            TransformationPlane currentTransformationPlane = Utils.Model.GetWorkPlaneHandler().GetCurrentTransformationPlane();
            // The view's display coordinate system is active while the symbol, restriction box
            // objects and dimension document are handled.
            Utils.Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(view.DisplayCoordinateSystem));
            this.CorrectInputData();
            // Marks the plugin location with a red symbol of height 5 from the xs_macro_sym file
            // at the picked point.
            Symbol symbol = (Symbol)(new Symbol(view, p,
                    new SymbolInfo("xs_macro_sym", 1)
                    {
                        Attributes =
                        {
                            Height = 5.0,
                            Color = DrawingColors.Red
                        }
                    }));
            symbol.Insert();
            XmlDocument ruleDoc = createRuleDoc(view);
            // Runs after CorrectInputData so the DEF placeholders are already replaced in the
            // spacings.
            this.FillObjectDistanceList();
            bool deleteExistingDim = false;
            // createRuleDoc writes this node; a text starting with "Recreate" makes
            // DimensionCreator delete existing dimensions.
            XmlNode dimensionRecreateType = ruleDoc.SelectSingleNode("//eventDimensions");
            if (dimensionRecreateType.InnerText.StartsWith("Recreate"))
            {
                deleteExistingDim = true;
            }
            DrawingHandler drawingHandler = new DrawingHandler();
            Tekla.Structures.Drawing.Drawing activeDrawing = drawingHandler.GetActiveDrawing();
            TeklaProgressBar PBar = new TeklaProgressBar("Creating dimensions, please wait...");
            if (DimensioningToolPlugin.ShowProgressBar)
            {
                PBar.Show();
                PBar.BringToFront();
            }
            assembly = GetAssemblyFromDrawing();
            // The restriction box is normalised before GetObjectsIDsInAssembly filters objects by
            // it.
            CheckRestrictionBox(view);

            PBar.Value = 5;

            // The object IDs are stored in the static Utils.ObjectsInAssembly, which other code
            // reads.
            Utils.ObjectsInAssembly = Utils.GetObjectsIDsInAssembly(assembly, view.RestrictionBox);

            XmlDocument dimDoc = Drawing.CreateDimDoc(ruleDoc, this.assembly, view, this._dimDistanceList, _objDistanceList);

            Utils.Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(currentTransformationPlane);
            PBar.Value = 20;

            // All of the dimension work is done inside the DimensionCreator constructor, which
            // also receives the progress bar.
            _backgroundWorker.DoWork += delegate(object s, DoWorkEventArgs args)
            {
                DimensionCreator.DimensionCreator dimCreator = new DimensionCreator.DimensionCreator(activeDrawing, view, dimDoc, deleteExistingDim, PBar);
            };
            _backgroundWorker.RunWorkerAsync();
            return true;
        }

        /// <summary>
        /// Supports cast unit, assembly and single part drawings; for a single part drawing the
        /// assembly comes from the part. Any other drawing type gives null, and Run then returns
        /// false.
        /// </summary>
        private Assembly GetAssemblyFromDrawing()
        {
            Assembly assemblyResult = null;

            DrawingHandler drawingHandler = new DrawingHandler();
            Tekla.Structures.Drawing.Drawing activeDrawing = drawingHandler.GetActiveDrawing();

            //Cast unit drawing
            if (drawingHandler.GetActiveDrawing() is CastUnitDrawing)
            {
                CastUnitDrawing castDrawing = (CastUnitDrawing)drawingHandler.GetActiveDrawing();
                assemblyResult = (Assembly)Utils.Model.SelectModelObject(castDrawing.AssemblyIdentifier);
            }
            else if (drawingHandler.GetActiveDrawing() is AssemblyDrawing)
            {
                AssemblyDrawing assemblyDrawing = (AssemblyDrawing)drawingHandler.GetActiveDrawing();
                assemblyResult = (Assembly)Utils.Model.SelectModelObject(assemblyDrawing.AssemblyIdentifier);
            }
            else if (drawingHandler.GetActiveDrawing() is SinglePartDrawing)
            {
                SinglePartDrawing singlePartDrawing = (SinglePartDrawing)drawingHandler.GetActiveDrawing();
                Tekla.Structures.Model.Part part = (Tekla.Structures.Model.Part)Utils.Model.SelectModelObject(singlePartDrawing.PartIdentifier);
                assemblyResult = part.GetAssembly();
            }
            return assemblyResult;
        }

        /// <summary>
        /// Maps the restriction box corners from the view coordinate system to global coordinates,
        /// then into the display coordinate system. It then swaps coordinates so that Min is no
        /// greater than Max on each axis; for example, X values of 100 and -50 become -50 and 100.
        /// The box is updated on the view in place.
        /// </summary>
        private void CheckRestrictionBox(View view)
        {
            double tmp;
            TransformationPlane restrictionPlane = new TransformationPlane(view.ViewCoordinateSystem);

            Point p1 = restrictionPlane.TransformationMatrixToGlobal.Transform(view.RestrictionBox.MinPoint);
            Point p2 = restrictionPlane.TransformationMatrixToGlobal.Transform(view.RestrictionBox.MaxPoint);

            TransformationPlane viewPlane = new TransformationPlane(view.DisplayCoordinateSystem);

            Point MinPoint = viewPlane.TransformationMatrixToLocal.Transform(p1);
            Point MaxPoint = viewPlane.TransformationMatrixToLocal.Transform(p2);

            if (MinPoint.X > MaxPoint.X)
            {
                tmp = MinPoint.X;
                MinPoint.X = MaxPoint.X;
                MaxPoint.X = tmp;
            }

            if (MinPoint.Y > MaxPoint.Y)
            {
                tmp = MinPoint.Y;
                MinPoint.Y = MaxPoint.Y;
                MaxPoint.Y = tmp;
            }

            if (MinPoint.Z > MaxPoint.Z)
            {
                tmp = MinPoint.Z;
                MinPoint.Z = MaxPoint.Z;
                MaxPoint.Z = tmp;
            }
            view.RestrictionBox.MinPoint = MinPoint;
            view.RestrictionBox.MaxPoint = MaxPoint;
        }

        /// <summary>
        /// Reads RULE_DISTANCE_NAME + i for rows 0 to rowCount - 1 and uses distanceDefault where
        /// the stored value is DEF. Each index matches the rule read from the same row.
        /// </summary>
        private void FillDimensionDistanceList(Plugin plugin, int rowCount)
        {
            _dimDistanceList = new List<double>();

            for (int i = 0; i < rowCount; i++)
            {
                double distance = 0;
                plugin.GetUserProperty(ConstVal.RULE_DISTANCE_NAME + i, ref distance);

                if (distance == ConstVal.DEF)
                {
                    distance = _dataCopy.distanceDefault;
                }

                _dimDistanceList.Add(distance);
            }
        }

        /// <summary>
        /// Always produces four entries. With type 0, all four are extraSpaceAll; with any other
        /// type they are the bottom, left, right and top values, for example [10, 20, 30, 40].
        /// </summary>
        private void FillObjectDistanceList()
        {
            _objDistanceList = new List<double>();

            if (_dataCopy.extraSpaceType.Equals(0))
            {
                _objDistanceList.Add(_dataCopy.extraSpaceAll);
                _objDistanceList.Add(_dataCopy.extraSpaceAll);
                _objDistanceList.Add(_dataCopy.extraSpaceAll);
                _objDistanceList.Add(_dataCopy.extraSpaceAll);
            }
            else
            {
                _objDistanceList.Add(_dataCopy.extraSpaceBot);
                _objDistanceList.Add(_dataCopy.extraSpaceLeft);
                _objDistanceList.Add(_dataCopy.extraSpaceRight);
                _objDistanceList.Add(_dataCopy.extraSpaceTop);
            }
        }

        /// <summary>
        /// Collects rule names for rows 0 to rowCount - 1 from every plugin with this name in the
        /// view, using _dataCopy.rowCount for each one. It rebuilds _dimDistanceList for every
        /// match. The output is a RuleSet root holding eventDimensions and a rules element with one
        /// copied rule per resolved file.
        /// </summary>
        private XmlDocument createRuleDoc(View view)
        {
            ArrayList ruleList = new ArrayList();

            DrawingObjectEnumerator pluginDoe = view.GetObjects(new System.Type[] { typeof(Tekla.Structures.Drawing.Plugin) });
            while (pluginDoe.MoveNext())
            {
                Plugin plugin = pluginDoe.Current as Plugin;

                if (plugin.Name.Equals("DimensioningTool"))
                {
                    int rowCount = _dataCopy.rowCount;

                    //Get list of rules from plugin
                    for (int i = 0; i < rowCount; i++)
                    {
                        string ruleName = "";
                        plugin.GetUserProperty(ConstVal.RULE_NAME + i, ref ruleName);
                        ruleList.Add(ruleName);
                    }

                    FillDimensionDistanceList(plugin, rowCount);
                }
            }

            //Build XML doc
            XmlDocument doc = new XmlDocument();
            XmlDeclaration decl = doc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
            doc.PrependChild(decl);
            XmlElement ruleSetNode = doc.CreateElement("RuleSet");
            doc.AppendChild(ruleSetNode);

            //Set dimension recreate type
            XmlElement dimRecrType = doc.CreateElement("eventDimensions");
            ruleSetNode.AppendChild(dimRecrType);
            // Run checks this text to decide whether existing dimensions are deleted.
            dimRecrType.InnerText = ConstVal.DimensionNames[ConstVal.RECREATE_ALL_DIM_OPTION];

            XmlElement ruleListNode = doc.CreateElement("rules");
            ruleSetNode.AppendChild(ruleListNode);

            // Example: rules A, "", B with spacings 10, 20, 30. A is kept and row becomes 1, the
            // empty path removes index 1 (20), and B is kept, leaving [10, 30].
            int row = 0;
            foreach (string ruleName in ruleList)
            {
                string path = Utils.GetRulePath(ruleName);
                XmlDocument ruleDoc = new XmlDocument();
                // With no resolver, external references in rule files are not fetched while
                // loading.
                ruleDoc.XmlResolver = null;
                // A rule name without a path is left out, and its spacing with it, so each rule
                // keeps its own row's spacing.
                if (path == null || path.Length == 0)
                {
                    _dimDistanceList.RemoveAt(row);
                }
                else
                {
                    row++;
                    ruleDoc.Load(path);
                    XmlDocumentFragment ruleDocFragment = doc.CreateDocumentFragment();
                    // Each rule file must have a root rule element, and its outer XML is copied
                    // into the output document.
                    ruleDocFragment.InnerXml = ruleDoc.SelectSingleNode("/rule").OuterXml;
                    ruleListNode.AppendChild(ruleDocFragment);
                }
            }

            return doc;
        }
    }
}
