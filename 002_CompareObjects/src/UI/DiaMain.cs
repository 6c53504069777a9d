/*
 * Compares two selected model objects of the same runtime type by laying out their report
 * properties, user-defined attributes, children and relative positions as two trees side by side,
 * then painting red every line that differs. The compare button drives the flow: GatherData picks
 * exactly two selected objects, and BuildTreeViews saves the work plane and builds one tree per
 * object. To do that, FilterElements maps each object's type to a BuildTree* method, and those
 * methods call FilterElements again for child objects. The trees are then sorted and walked in
 * parallel by TreePaintAttributes. Static rounding fields and persisted settings (window
 * placement, top-most, the UDA filter) are shared across the calls. Clicking a node selects the
 * model object whose identifier sits in the node's trailing parentheses.
 */
namespace CompareObjects.UI
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using BraceDimensions.Tools;
    using CompareObjects.Properties;
    using CompareObjects.Tools;
    using Tekla.BIM.Quantities;
    using Tekla.Structures;
    using Tekla.Structures.Dialog;
    using Tekla.Structures.Geometry3d;
    using Tekla.Structures.Model;
    using Tekla.Structures.Model.UI;
    using Boolean = Tekla.Structures.Model.Boolean;
    using Model = Tekla.Structures.Model.Model;
    using ModelObjectSelector = Tekla.Structures.Model.UI.ModelObjectSelector;
    using TsProfile = CMUTools.Tools.TxProfile;

    public partial class DiaMain : ApplicationFormBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Prefix for the relative-position nodes. Their Text carries the formatted offset and
        /// their Name the metric one, and PaintTreeNodes compares only the Text.
        /// </summary>
        public const string RelativePosition = "Relative Position: ";
        /// <summary>
        /// Decimal places start at 3 and are replaced in the constructor by SetDefaultRounding
        /// whenever the matching setting is zero or more.
        /// </summary>
        private static int _weightRound = 3;
        private static int _volumeRound = 3;
        private static int _areaRound = 3;
        /// <summary>
        /// Decimal places used by FormatUnitsInTable and RoundPoint. With 3, a value of 12.34567
        /// becomes 12.346.
        /// </summary>
        private static int _generalRound = 3;

        /// <summary>
        /// Top-most flag kept in user settings rather than in a field, so it survives restarts. The
        /// form's TopMost property is bound to it in the constructor.
        /// </summary>
        public bool TopMostSetting
        {
            get
            {
                return Settings.Default.TopMost;
            }

            // The setter saves at once, mirrors the value on the menu check mark and raises
            // PropertyChanged. The last step is what makes the data binding push the new value
            // into the form's TopMost.
            set
            {
                Settings.Default.TopMost = value;
                Settings.Default.Save();
                Mnu_TopMost.Checked = value;
                RaisePropertyChanged("TopMostSetting");
            }
        }

        /// <summary>
        /// Persisted switch read by EditTreeUserAttributes while the trees are being built. The
        /// setter does not rebuild trees already on screen, so a change shows up at the next
        /// comparison.
        /// </summary>
        public bool HideUdasThatDoNotAffectNumbering
        {
            get
            {
                return Settings.Default.HideUdasNotAffectNumbering;
            }

            // Saved immediately and reflected on the menu item. No binding listens for this
            // property name in the shown code, so raising the event only matters to outside
            // subscribers.
            set
            {
                Settings.Default.HideUdasNotAffectNumbering = value;
                Settings.Default.Save();
                Mnu_HideUdas.Checked = value;
                RaisePropertyChanged("HideUdasThatDoNotAffectNumbering");
            }
        }

        /// <summary>
        /// Raised by RaisePropertyChanged. The Windows Forms binding created in the constructor
        /// listens to it to keep TopMost in step with TopMostSetting.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// InitializeForm from the base class runs before InitializeComponent, and
        /// InitializeComponent is what creates the controls that the later lines touch.
        /// </summary>
        public DiaMain()
        {
            InitializeForm();
            this.InitializeComponent();
            // KeyPreview makes the form's KeyDown fire before the focused tree view sees the key,
            // so F1 and F3 work wherever the focus is.
            this.KeyPreview = true;
            this.KeyDown += this.KeyDownDelegate;
            // Rounding is read once per construction. Changing the rounding settings later has no
            // effect until a new form is created.
            SetDefaultRounding();
            // Binds the form's TopMost to TopMostSetting. When PropertyChanged reports that name,
            // the binding reads the getter again.
            DataBindings.Add("TopMost", this, "TopMostSetting");
        }

        /// <summary>
        /// Copies each rounding setting into its static field only when it is zero or positive. A
        /// negative value such as -1 leaves the field at its current value, which is the default of
        /// 3 on first use.
        /// </summary>
        private static void SetDefaultRounding()
        {
            if (Settings.Default.AreaRoundPlaces >= 0)
            {
                _areaRound = Settings.Default.AreaRoundPlaces;
            }

            if (Settings.Default.WeightRoundPlaces >= 0)
            {
                _weightRound = Settings.Default.WeightRoundPlaces;
            }

            if (Settings.Default.VolumeRoundPlaces >= 0)
            {
                _volumeRound = Settings.Default.VolumeRoundPlaces;
            }

            if (Settings.Default.GeneralRoundPlaces >= 0)
            {
                _generalRound = Settings.Default.GeneralRoundPlaces;
            }
        }

        /// <summary>
        /// The base load runs first, then the window is restored to its saved position and size.
        /// The status text is blanked before localization and event hookup.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadSettings();
            toolStripStatusLabel1.Text = string.Empty;
            TxLocalization.LocalizeForm(this);
            // These subscriptions are removed again in OnClosing. The two calls must stay paired,
            // or the closed form keeps receiving Tekla events.
            RegisterTsEvents();
            // The menu checks are set by hand here because the property setters, which normally
            // keep them in step, have not run since the form was created.
            Mnu_TopMost.Checked = TopMostSetting;
            Mnu_HideUdas.Checked = HideUdasThatDoNotAffectNumbering;
            TopMost = TopMostSetting;
            // UDA definitions must be available before any tree is built, because
            // EditTreeUserAttributes asks this service for each attribute's definition.
            UdaService.Instance.Initialize(); 
            // Every line written to the log listener replaces the status bar text. A later compare
            // result can overwrite it in turn.
            LogListener.Instance.WriteLineOccured += this.NewStatusMessageDelegate;
        }

        /// <summary>
        /// Keyboard shortcuts: F1 opens the same help topic as the Help menu item, and F3 opens the
        /// log file just as the Log menu item does. Any other key is ignored.
        /// </summary>
        private void KeyDownDelegate(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                HelpViewer.DisplayHelpTopic("ext_compare_objects");
            }
            else if (e.KeyCode == Keys.F3)
            {
                LogListener.Instance.OpenFileInSeperateProcess();
            }
        }

        /// <summary>
        /// Shows only the latest log message. Earlier messages are not kept in the label.
        /// </summary>
        private void NewStatusMessageDelegate(object sender, StringArg e)
        {
            this.toolStripStatusLabel1.Text = e.StringValue;
        }

        /// <summary>
        /// The base closing runs first. Window placement is then saved and the Tekla event handlers
        /// detached, so a later Tekla event cannot reach a form that is closing.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            SaveSettings();
            UnRegisterTsEvents();
        }

        /// <summary>
        /// Restores the window placement saved by SaveSettings on the previous close.
        /// </summary>
        private void LoadSettings()
        {
            Location = Settings.Default.formPosition;
            Size = Settings.Default.formSize;
        }

        /// <summary>
        /// Writes the current placement and saves. Without the Save call the values would be lost
        /// when the process ends.
        /// </summary>
        private void SaveSettings()
        {
            Settings.Default.formPosition = Location;
            Settings.Default.formSize = Size;
            Settings.Default.Save();
        }

        /// <summary>
        /// The form minimizes while a drawing editor is open and restores when it closes. It also
        /// warns when a model is loaded.
        /// </summary>
        private void RegisterTsEvents()
        {
            Tekla.Structures.TeklaStructures.Drawing.EditorOpened += DrawingEditorOpened;
            Tekla.Structures.TeklaStructures.Drawing.EditorClosed += DrawingEditorClosed;
            Tekla.Structures.TeklaStructures.Model.Loaded += ModelLoaded;
        }

        /// <summary>
        /// Mirrors RegisterTsEvents handler for handler, so that every subscription added there is
        /// removed.
        /// </summary>
        private void UnRegisterTsEvents()
        {
            Tekla.Structures.TeklaStructures.Drawing.EditorOpened -= DrawingEditorOpened;
            Tekla.Structures.TeklaStructures.Drawing.EditorClosed -= DrawingEditorClosed;
            Tekla.Structures.TeklaStructures.Model.Loaded -= ModelLoaded;
        }

        /// <summary>
        /// BeginInvoke queues the window-state change onto the form's own thread rather than
        /// running it inside the Tekla event callback.
        /// </summary>
        private void DrawingEditorClosed(object sender, EventArgs e)
        {
            BeginInvoke((EventHandler)((b, g) => { WindowState = FormWindowState.Normal; }));
        }

        /// <summary>
        /// Same marshalling as DrawingEditorClosed, but it minimizes the window while a drawing
        /// editor is in use.
        /// </summary>
        private void DrawingEditorOpened(object sender, EventArgs e)
        {
            BeginInvoke((EventHandler)((b, g) => { WindowState = FormWindowState.Minimized; }));
        }

        /// <summary>
        /// Only warns the user. The trees stay as they were and still show data from before the
        /// reload until the next comparison.
        /// </summary>
        private void ModelLoaded(object sender, EventArgs e)
        {
            MessageBox.Show(Localization.GetText("albl_model_re_loaded"));
        }

        /// <summary>
        /// Ends the whole application, whereas the File, Exit menu item only closes this form.
        /// </summary>
        private void BtnCloseClick(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Handler for the compare button. If the selection is not a valid pair, nothing on the
        /// form changes.
        /// </summary>
        private void BtnRefreshClick(object sender, EventArgs e)
        {
            if (!GatherData(out var mo1, out var mo2))
            {
                return;
            }

            // The trees are built before the status text is written, so the compare result is the
            // last thing shown in the status bar.
            BuildTreeViews(mo1, mo2);
            GetTeklaComparisonString(mo1, mo2);
        }

        /// <summary>
        /// Both trees need a root node, which is also why an empty pair of trees is left untouched.
        /// After collapsing, each root is expanded again so that its direct children stay visible.
        /// </summary>
        private void BtnCollapseAllClick(object sender, EventArgs e)
        {
            if (treeView1.Nodes.Count < 1 || treeView2.Nodes.Count < 1)
            {
                return;
            }

            treeView1.CollapseAll();
            treeView2.CollapseAll();
            treeView1.Nodes[0].Expand();
            treeView2.Nodes[0].Expand();
        }

        /// <summary>
        /// Same guard as collapsing. ExpandAll then opens every level of both trees.
        /// </summary>
        private void BtnExpandAllClick(object sender, EventArgs e)
        {
            if (treeView1.Nodes.Count < 1 || treeView2.Nodes.Count < 1)
            {
                return;
            }

            treeView1.ExpandAll();
            treeView2.ExpandAll();
        }

        /// <summary>
        /// Turns a clicked node back into a model selection by reading the integer identifier that
        /// the tree builders append as " (ID)". Nodes without both brackets, such as property
        /// lines, are ignored.
        /// </summary>
        private static void SelectTreeItemInModel(TreeNode treeNode)
        {
            if (treeNode == null || string.IsNullOrEmpty(treeNode.Text))
            {
                return;
            }

            string text = treeNode.Text;

            if (!(text.Contains("(") && text.Contains(")")))
            {
                return;
            }

            // The BasicTools helpers narrow the text to the piece between "(" and ")". For a node
            // titled "Beam: B1 (1234)" that piece is "1234".
            string rec = BasicTools.StringRight(text, "(");

            if (string.IsNullOrEmpty(rec))
            {
                return;
            }

            rec = BasicTools.StringLeft(rec, ")");

            if (string.IsNullOrEmpty(rec))
            {
                return;
            }

            int objId;

            // A bracketed piece that is not a whole number makes Convert.ToInt32 throw. The
            // exception is caught and the click is ignored, so property values with brackets in
            // them select nothing.
            try
            {
                objId = Convert.ToInt32(rec);
            }
            catch (Exception)
            {
                return;
            }

            // The identifier is looked up in a fresh Model connection, and the found object is
            // handed to the UI selector to highlight it in the model view.
            Identifier id = new Identifier(objId);

            ModelObjectSelector sel = new ModelObjectSelector();
            ArrayList mosIDs = new ArrayList { new Model().SelectModelObject(id) };

            if (mosIDs.Count > 0)
                sel.Select(mosIDs);
        }

        /// <summary>
        /// GetNodeAt uses the click position inside the tree. A click on empty space returns null
        /// and selects nothing.
        /// </summary>
        private void TreeView1MouseClick(object sender, MouseEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            var node = treeView1.GetNodeAt(e.X, e.Y);

            if (node != null)
                SelectTreeItemInModel(node);
        }

        /// <summary>
        /// Same as TreeView1MouseClick, but for the right-hand tree.
        /// </summary>
        private void TreeView2MouseClick(object sender, MouseEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            var node = treeView2.GetNodeAt(e.X, e.Y);

            if (node != null)
                SelectTreeItemInModel(node);
        }

        private void TreeView1DragOver(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Writes Tekla's own CompareTo result to the status bar for two assemblies or two parts.
        /// Null arguments throw, differing runtime types return false without touching the label,
        /// and any other type, such as a bolt group, also leaves the label as it was.
        /// </summary>
        private bool GetTeklaComparisonString(ModelObject pt1, ModelObject pt2)
        {
            if (pt1 == null)
            {
                throw new ArgumentNullException("pt1");
            }

            if (pt2 == null)
            {
                throw new ArgumentNullException("pt2");
            }

            // GatherData already rejects pairs of different types, so on the button path this
            // check only matters if the method is reached another way.
            if (pt1.GetType() != pt2.GetType())
            {
                return false;
            }

            if (pt1 is Assembly && pt2 is Assembly)
            {
                Assembly a1 = (Assembly)pt1;
                Assembly a2 = (Assembly)pt2;
                toolStripStatusLabel1.Text = @"Assemblies are the same: " + a1.CompareTo(a2);
                return true;
            }

            if (pt1 is Part && pt2 is Part)
            {
                Part p1 = (Part)pt1;
                Part p2 = (Part)pt2;
                toolStripStatusLabel1.Text = @"Parts are the same: " + p1.CompareTo(p2);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rebuilds both trees from scratch. The user's current work plane is captured first and
        /// put back in the finally block, so it is restored even when building a tree throws.
        /// </summary>
        private void BuildTreeViews(ModelObject mo1, ModelObject mo2)
        {
            if (mo1 == null)
            {
                throw new ArgumentNullException("mo1");
            }

            if (mo2 == null)
            {
                throw new ArgumentNullException("mo2");
            }

            // Saved before any plane change. The finally block writes it back.
            TransformationPlane currentTransformationplane = TxModel.GetWorkPlane(new Model());

            try
            {
                treeView1.Nodes.Clear();
                treeView2.Nodes.Clear();

                // Placeholder parent handed to FilterElements. With mainObject true the top-level
                // calls add their nodes straight to the tree view, so this node receives nothing
                // there.
                TreeNode tn = new TreeNode();

                // Writes the UdaComparer built for the pair to trace output. Nothing else is done
                // with it here.
                System.Diagnostics.Trace.WriteLine(new UdaComparer(mo1, mo2));

                // Each object starts from the global plane and is then switched to its own local
                // plane. The coordinates read while building its tree, such as the solids and
                // origins in GetPositionDifferences, are therefore relative to that object, and
                // the two trees can be compared even when the objects sit in different places.
                TxModel.SetWorkPlaneToGlobal(new Model());
                SetCoordinateSystemToLocal(mo1);
                this.FilterElements(mo1, treeView1, tn, true);
                TxModel.SetWorkPlaneToGlobal(new Model());
                SetCoordinateSystemToLocal(mo2);
                this.FilterElements(mo2, treeView2, tn, true);
                // Both trees get the same sorter before painting because TreePaintAttributes pairs
                // nodes by index. Without identical ordering, matching lines would not line up.
                // TreeView.Sort reorders every level, so the hashtable order of the properties
                // does not matter.
                treeView1.TreeViewNodeSorter = new NodeSorter();
                treeView2.TreeViewNodeSorter = new NodeSorter();
                treeView1.Sort();
                treeView2.Sort();

                // The roots of the two trees are the starting pair for the recursive,
                // index-by-index painting.
                if (treeView1.Nodes.Count > 0 || treeView2.Nodes.Count > 0)
                {
                    TreePaintAttributes(treeView1.Nodes[0], treeView2.Nodes[0]);
                }
            }
            finally
            {
                // Puts back the plane captured at the start, whatever happened while building.
                TxModel.SetWorkPlane(new Model(), currentTransformationplane);
            }
        }

        /// <summary>
        /// Makes the object's own coordinate system the work plane. An assembly uses its main
        /// part's system, a part uses its own, and any other object is passed through as a plain
        /// ModelObject. Null throws ArgumentNullException.
        /// </summary>
        private static void SetCoordinateSystemToLocal(ModelObject tModelObject)
        {
            if (tModelObject == null)
            {
                throw new ArgumentNullException();
            }

            if (tModelObject is Assembly)
            {
                ModelObject mo = (tModelObject as Assembly).GetMainPart();
                TxModel.SetWorkPlane(new Model(), mo);
            }
            else if (tModelObject is Part)
            {
                Part part = tModelObject as Part;
                TxModel.SetWorkPlane(new Model(), part);
            }
            else
            {
                TxModel.SetWorkPlane(new Model(), tModelObject);
            }
        }

        /// <summary>
        /// Adds the node for one object by mapping its runtime type to a builder. Assembly, beam,
        /// polybeam and contour plate nodes always go to the root of tv. The rebar, surfacing,
        /// bolt, fitting and cut cases go to the root only when mainObject is true, and otherwise
        /// under tn, the parent node passed in by a builder walking its children. Types with no
        /// case are traced and produce no node.
        /// </summary>
        private void FilterElements(ModelObject mo, TreeView tv, TreeNode tn, bool mainObject)
        {
            ModelObject.ModelObjectEnum t = GetObjectTypeEnum(mo);

            switch (t)
            {
                case ModelObject.ModelObjectEnum.ASSEMBLY: // Fabrication Assembly
                    {
                        // The node's Name is the assembly position, while its Text is rewritten by
                        // BuildTreeAssembly to end in " (ID)".
                        if (!(mo is Assembly assem))
                            throw new ApplicationException("Null assembly from selected effor.");

                        string xasposs = string.Empty;

                        // Reads the assembly position into the string. If the property is missing
                        // the string stays empty and the title reads "Assembly: ".
                        assem.GetReportProperty("ASSEMBLY_POS", ref xasposs);
                        string mainNodeTextAsm = "Assembly: " + xasposs;

                        TreeNode tnAssem = new TreeNode(mainNodeTextAsm)
                        {
                            Name = xasposs
                        };

                        this.BuildTreeAssembly(assem, tv, tnAssem, mainNodeTextAsm);

                        if (!tv.Nodes.Contains(tnAssem))
                        {
                            tv.Nodes.Add(tnAssem);
                        }

                        // The assembly, beam and polybeam roots open one level after building, so
                        // their direct children show straight away. Contour plates stay collapsed.
                        tnAssem.Expand();
                        break;
                    }

                    // Beam, polybeam and contour plate share BuildTreePart and differ only in the
                    // title prefix.
                    case ModelObject.ModelObjectEnum.BEAM: // Fabrication Parts
                    {
                        TreeNode tnBeam = new TreeNode("Beam");
                        this.BuildTreePart(mo, tv, tnBeam, "Beam: ");

                        if (!tv.Nodes.Contains(tnBeam))
                        {
                            tv.Nodes.Add(tnBeam);
                        }

                        tnBeam.Expand();
                        break;
                    }

                    case ModelObject.ModelObjectEnum.POLYBEAM:
                    {
                        TreeNode tnBeam = new TreeNode("Polybeam");
                        this.BuildTreePart(mo, tv, tnBeam, "PolyBeam: ");

                        if (!tv.Nodes.Contains(tnBeam))
                        {
                            tv.Nodes.Add(tnBeam);
                        }

                        tnBeam.Expand();
                        break;
                    }

                    case ModelObject.ModelObjectEnum.CONTOURPLATE:
                    {
                        TreeNode tnCp = new TreeNode("Contour Plate");
                        this.BuildTreePart(mo, tv, tnCp, "Contour Plate: ");

                        if (!tv.Nodes.Contains(tnCp))
                        {
                            tv.Nodes.Add(tnCp);
                        }

                        break;
                    }

                    // Rebar-like objects met as children of a part pass mainObject false, so they
                    // nest under that part's node.
                    case ModelObject.ModelObjectEnum.SINGLEREBAR: // Rebar
                    {
                        TreeNode tnRebar = new TreeNode("Single Rebar");
                        this.BuildTreeSingleRebar(mo, tv, tnRebar, "Single Rebar: ");

                        if (!tv.Nodes.Contains(tnRebar))
                        {
                            if (mainObject)
                            {
                                tv.Nodes.Add(tnRebar);
                            }
                            else
                            {
                                tn.Nodes.Add(tnRebar);
                            }
                        }

                        break;
                    }

                    // Group rebars reuse the single-rebar builder, so both show the same property
                    // lists.
                    case ModelObject.ModelObjectEnum.REBARGROUP:
                    {
                        TreeNode tnRebar = new TreeNode("Group Rebar");
                        this.BuildTreeGroupRebar(mo, tv, tnRebar, "Group Rebar: ");

                        if (!tv.Nodes.Contains(tnRebar))
                        {
                            if (mainObject)
                            {
                                tv.Nodes.Add(tnRebar);
                            }
                            else
                            {
                                tn.Nodes.Add(tnRebar);
                            }
                        }

                        break;
                    }

                    case ModelObject.ModelObjectEnum.REBARMESH:
                    {
                        TreeNode tnRebar = new TreeNode("Mesh");
                        this.BuildTreeMeshRebar(mo, tv, tnRebar, "Mesh: ");

                        if (!tv.Nodes.Contains(tnRebar))
                        {
                            if (mainObject)
                            {
                                tv.Nodes.Add(tnRebar);
                            }
                            else
                            {
                                tn.Nodes.Add(tnRebar);
                            }
                        }

                        break;
                    }

                    case ModelObject.ModelObjectEnum.REBARSTRAND:
                    {
                        TreeNode tnRebar = new TreeNode("Strand");
                        this.BuildTreeStrandRebar(mo, tv, tnRebar, "Strand: ");

                        if (!tv.Nodes.Contains(tnRebar))
                        {
                            if (mainObject)
                            {
                                tv.Nodes.Add(tnRebar);
                            }
                            else
                            {
                                tn.Nodes.Add(tnRebar);
                            }
                        }

                        break;
                    }

                    case ModelObject.ModelObjectEnum.SURFACE_TREATMENT:
                    {
                        TreeNode tnSurfacing = new TreeNode("Surfacing");
                        this.BuildTreeSurfacing(mo, tv, tnSurfacing, "Surfacing: ");

                        if (!tv.Nodes.Contains(tnSurfacing))
                        {
                            if (mainObject)
                            {
                                tv.Nodes.Add(tnSurfacing);
                            }
                            else
                            {
                                tn.Nodes.Add(tnSurfacing);
                            }
                        }

                        break;
                    }

                    // The three bolt group shapes share BuildTreeBoltGroup and differ only in the
                    // title prefix.
                    case ModelObject.ModelObjectEnum.BOLT_ARRAY:
                    {
                        TreeNode tnBolt = new TreeNode("Bolt Array");
                        this.BuildTreeBoltGroup(mo, tv, tnBolt, "Bolt Array: ");

                        if (!tv.Nodes.Contains(tnBolt))
                        {
                            if (mainObject)
                            {
                                tv.Nodes.Add(tnBolt);
                            }
                            else
                            {
                                tn.Nodes.Add(tnBolt);
                            }
                        }

                        break;
                    }

                    case ModelObject.ModelObjectEnum.BOLT_CIRCLE:
                    {
                        TreeNode tnBolt = new TreeNode("Bolt Circle");
                        this.BuildTreeBoltGroup(mo, tv, tnBolt, "Bolt Circle: ");

                        if (!tv.Nodes.Contains(tnBolt))
                        {
                            if (mainObject)
                            {
                                tv.Nodes.Add(tnBolt);
                            }
                            else
                            {
                                tn.Nodes.Add(tnBolt);
                            }
                        }

                        break;
                    }

                    case ModelObject.ModelObjectEnum.BOLT_XYLIST:
                    {
                        TreeNode tnBolt = new TreeNode("Bolt XY List");
                        this.BuildTreeBoltGroup(mo, tv, tnBolt, @"Bolt XY List: ");

                        if (!tv.Nodes.Contains(tnBolt))
                        {
                            if (mainObject)
                            {
                                tv.Nodes.Add(tnBolt);
                            }
                            else
                            {
                                tn.Nodes.Add(tnBolt);
                            }
                        }

                        break;
                    }

                    // Fittings need no tree view because BuildTreeFitting does not walk any
                    // children.
                    case ModelObject.ModelObjectEnum.FITTING:
                    {
                        TreeNode tnFitting = new TreeNode("Fitting");
                        this.BuildTreeFitting(mo, tnFitting);

                        if (!tv.Nodes.Contains(tnFitting))
                        {
                            if (mainObject)
                            {
                                tv.Nodes.Add(tnFitting);
                            }
                            else
                            {
                                tn.Nodes.Add(tnFitting);
                            }
                        }

                        break;
                    }

                    case ModelObject.ModelObjectEnum.WELD:
                    {
                        TreeNode tnWeld = new TreeNode("Weld");
                        this.BuildTreeBoltGroup(mo, tv, tnWeld, "Weld: ");

                        if (!tv.Nodes.Contains(tnWeld))
                        {
                            if (mainObject)
                            {
                                tv.Nodes.Add(tnWeld);
                            }
                            else
                            {
                                tn.Nodes.Add(tnWeld);
                            }
                        }

                        break;
                    }

                    // Cut objects show their offset from the father part plus their UDAs.
                    case ModelObject.ModelObjectEnum.BOOLEANPART:
                    {
                        TreeNode tnCut = new TreeNode("Cut Object");
                        this.BuildTreeBoolean(mo, tnCut);

                        if (!tv.Nodes.Contains(tnCut))
                        {
                            if (mainObject)
                            {
                                tv.Nodes.Add(tnCut);
                            }
                            else
                            {
                                tn.Nodes.Add(tnCut);
                            }
                        }

                        break;
                    }

                    case ModelObject.ModelObjectEnum.COMPONENT:
                    {
                        TreeNode tnCut = new TreeNode("Component");
                        this.BuildTreeBoolean(mo, tnCut);

                        if (!tv.Nodes.Contains(tnCut))
                        {
                            if (mainObject)
                            {
                                tv.Nodes.Add(tnCut);
                            }
                            else
                            {
                                tn.Nodes.Add(tnCut);
                            }
                        }

                        break;
                    }

                    // Covers every enum value without a case, including CONNECTION, DETAIL, SEAM,
                    // REBAR_SPLICE and UNKNOWN, which GetObjectTypeEnum can return.
                    default:
                    {
                        System.Diagnostics.Trace.WriteLine("Unhandled object case: " + t);
                        break;
                    }
            }
        }

        /// <summary>
        /// Fills an assembly node with four groups, in order: a properties group of string, double
        /// and integer report values, the UDAs, the main part, then each secondary part and
        /// sub-assembly. Secondaries and sub-assemblies each carry a relative-position child
        /// measured from the main part, and sub-assemblies are built by calling this method again.
        /// Any null argument throws.
        /// </summary>
        private void BuildTreeAssembly(Assembly currentAssembly, TreeView tv, TreeNode mainTn, string nodeText)
        {
            if (currentAssembly == null || tv == null || mainTn == null)
            {
                throw new ArgumentNullException();
            }

            // Assembly properties.
            Hashtable ht = new Hashtable();
            // Select loads the main part's current data from the model before its solid and
            // properties are read further down.
            ModelObject mop = currentAssembly.GetMainPart();
            mop.Select();

            TreeNode tnAmPropertes = new TreeNode("Assembly Properties");
            mainTn.Nodes.Add(tnAmPropertes);

            ArrayList s = new ArrayList
            {
                "ASSEMBLY_PREFIX",
                "MATERIAL_TYPE",
                "NAME"
            };

            // Report values come back in a hashtable keyed by property name. The nodes are built
            // in list order, and a property the object lacks prints with an empty value.
            currentAssembly.GetStringReportProperties(s, ref ht);

            foreach (string dict in s)
            {
                TreeNode tn = new TreeNode(dict + @": " + ht[dict]);

                if (!tnAmPropertes.Nodes.Contains(tn))
                {
                    tnAmPropertes.Nodes.Add(tn);
                }
            }

            Hashtable ht2 = new Hashtable();

            ArrayList d = new ArrayList
            {
                "AREA",
                "HEIGHT",
                "LENGTH",
                "LENGTH_GROSS",
                "WIDTH",
                "WEIGHT_NET",
                "WEIGHT_GROSS",
                "WEIGHT",
                "VOLUME"
            };

            currentAssembly.GetDoubleReportProperties(d, ref ht2);
            // The doubles are converted to imperial units and rounded only when the model uses
            // imperial units. Metric values pass through unchanged.
            FormatUnitsInTable(ref ht2);

            foreach (string dictt in d)
            {
                TreeNode tn = new TreeNode(dictt + @": " + ht2[dictt]);

                if (!tnAmPropertes.Nodes.Contains(tn))
                {
                    tnAmPropertes.Nodes.Add(tn);
                }
            }

            Hashtable htb = new Hashtable();

            ArrayList di = new ArrayList
            {
                "HIERARCHY_LEVEL",
                "NUMBER"
            };

            // Integer report values get no unit handling.
            currentAssembly.GetIntegerReportProperties(di, ref htb);

            foreach (string dictb in di)
            {
                TreeNode tn = new TreeNode(dictb + @": " + htb[dictb]);

                if (!tnAmPropertes.Nodes.Contains(tn))
                {
                    tnAmPropertes.Nodes.Add(tn);
                }
            }

            // The UDA group hangs directly under the assembly node, next to the properties group
            // rather than inside it.
            this.EditTreeUserAttributes(currentAssembly, mainTn);

            // Main subpart.
            string mainPartPos = string.Empty;
            // The main part's node is named after its part position. BuildTreePart then sets the
            // same Name and appends the identifier to the Text.
            mop.GetReportProperty("PART_POS", ref mainPartPos);
            string mainNodeText = "Main Part: " + mainPartPos;

            TreeNode tn2 = new TreeNode(mainNodeText)
            {
                Name = mainNodeText,
            };
            this.BuildTreePart(mop, tv, tn2, "Main Part: ");

            if (!mainTn.Nodes.Contains(tn2))
            {
                mainTn.Nodes.Add(tn2);
            }

            // Secondary subparts.
            foreach (ModelObject currentSecAssem in currentAssembly.GetSecondaries())
            {
                string secPartPos = string.Empty;
                currentSecAssem.GetReportProperty("PART_POS", ref secPartPos);
                string nodebase = "Secondary Part: " + secPartPos;

                TreeNode tnSubPart = new TreeNode(nodebase)
                {
                    Name = nodebase,
                };
                this.BuildTreePart(currentSecAssem, tv, tnSubPart, "Secondary Part: ");

                if (!mainTn.Nodes.Contains(tnSubPart))
                {
                    mainTn.Nodes.Add(tnSubPart);

                    // Relative Position
                    PositionDifference pd = GetPositionDifferences(mop as Part, currentSecAssem);
                    string rp = RelativePosition + pd.FormattedString;
                    string rpm = RelativePosition + pd.MetricString;
                    TreeNode tn3 = new TreeNode(rp)
                    {
                        Name = rpm
                    };

                    if (!tnSubPart.Nodes.Contains(tn3))
                    {
                        tnSubPart.Nodes.Add(tn3);
                    }
                }
            }

            // Sub assemblies.
            foreach (Assembly currentSubAssem in currentAssembly.GetSubAssemblies())
            {
                string secAssemPos = string.Empty;
                currentSubAssem.GetReportProperty("ASSEMBLY_POS", ref secAssemPos);
                currentSubAssem.Select();
                string nodeBase = "Sub Assembly: " + secAssemPos;

                TreeNode tnSubAssem = new TreeNode(nodeBase)
                {
                    Name = nodeBase,
                };
                this.BuildTreeAssembly(currentSubAssem, tv, tnSubAssem, nodeBase);

                if (!mainTn.Nodes.Contains(tnSubAssem))
                {
                    mainTn.Nodes.Add(tnSubAssem);

                    // Relative Position
                    PositionDifference pd = GetPositionDifferences(mop as Part, currentSubAssem);
                    string rp = RelativePosition + pd.FormattedString;
                    string rpm = RelativePosition + pd.MetricString;
                    TreeNode tn4 = new TreeNode(rp)
                    {
                        Name = rpm
                    };

                    if (!tnSubAssem.Nodes.Contains(tn4))
                    {
                        tnSubAssem.Nodes.Add(tn4);
                    }
                }
            }

            // The final title ends in " (ID)", which the click-to-select parser and the painting
            // comparison both depend on.
            mainTn.Text = nodeText + ht["ASSEMBLY_POS"] + @" (" + currentAssembly.Identifier.ID + @")";
        }

        /// <summary>
        /// Fills a part node with a "Part Properties" group and its UDAs. For a Part it also adds
        /// the part's children, bolts and reinforcements through FilterElements with mainObject
        /// false. Name gets the prefix plus the part position, and Text the same plus " (ID)".
        /// </summary>
        private void BuildTreePart(ModelObject mo, TreeView tv, TreeNode mainTn, string nodeText)
        {
            string partPos = string.Empty;
            mo.GetReportProperty("PART_POS", ref partPos);

            TreeNode tnp = new TreeNode("Part Properties");
            mainTn.Nodes.Add(tnp);

            Hashtable ht = new Hashtable();

            ArrayList sl = new ArrayList
            {
                "PART_PREFIX",
                "ASSEMBLY_PREFIX",
                "MATERIAL_TYPE",
                "MATERIAL",
                "FINISH",
                "NAME",
                "PROFILE"
            };

            mo.GetStringReportProperties(sl, ref ht);

            // Only the string properties the object actually returned become nodes, in hashtable
            // order. The later sort puts them in order.
            foreach (DictionaryEntry dict in ht)
            {
                TreeNode tn = new TreeNode(dict.Key + @": " + dict.Value);

                if (!tnp.Nodes.Contains(tn))
                {
                    tnp.Nodes.Add(tn);
                }
            }

            Hashtable ht2 = new Hashtable();

            ArrayList dl = new ArrayList
            {
                "AREA",
                "HEIGHT",
                "LENGTH",
                "LENGTH_GROSS",
                "WIDTH",
                "WEIGHT_NET",
                "WEIGHT_GROSS",
                "WEIGHT",
                "VOLUME",
                "RADIUS"
            };

            mo.GetDoubleReportProperties(dl, ref ht2);
            // Converts length, weight, volume, area and profile entries to imperial display only
            // for imperial models.
            FormatUnitsInTable(ref ht2);

            // Double values are listed from the request list, so a property the part lacks still
            // shows as "NAME: " with an empty value.
            foreach (string dictt in dl)
            {
                TreeNode tn = new TreeNode(dictt + @": " + ht2[dictt]);

                if (!tnp.Nodes.Contains(tn))
                {
                    tnp.Nodes.Add(tn);
                }
            }

            Hashtable htb = new Hashtable();

            ArrayList dil = new ArrayList
            {
                "HIERARCHY_LEVEL",
                "MAIN_PART",
                "NUMBER"
            };

            mo.GetIntegerReportProperties(dil, ref htb);

            foreach (string dictb in dil)
            {
                TreeNode tn = new TreeNode(dictb + @": " + htb[dictb]);

                if (!tnp.Nodes.Contains(tn))
                {
                    tnp.Nodes.Add(tn);
                }
            }

            this.EditTreeUserAttributes(mo, mainTn);

            // Only objects that are Parts walk their children, bolts and reinforcements. Each
            // child goes back through FilterElements, so its node type and placement follow that
            // method's cases.
            if (mo is Part part)
            {
                ModelObjectEnumerator moe = part.GetChildren();

                foreach (ModelObject currChild in moe)
                {
                    this.FilterElements(currChild, tv, mainTn, false);
                }

                ModelObjectEnumerator mob = part.GetBolts();

                foreach (ModelObject currChild in mob)
                {
                    this.FilterElements(currChild, tv, mainTn, false);
                }

                ModelObjectEnumerator mors = part.GetReinforcements();

                foreach (ModelObject currChild in mors)
                {
                    this.FilterElements(currChild, tv, mainTn, false);
                }
            }

            // Set last because the title needs the part position read at the start. Name leaves
            // out the identifier, Text includes it.
            mainTn.Name = nodeText + partPos;
            mainTn.Text = nodeText + partPos + @" (" + mo.Identifier.ID + @")";
        }

        /// <summary>
        /// Replaces the table with an imperial-formatted copy, or leaves it untouched for metric
        /// models. Keys are matched by substring in a fixed order and the first match wins. LENGTH,
        /// HEIGHT, WIDTH, DISTANCE, CC, DIM or RADIUS means a length, then WEIGHT means pounds,
        /// VOLUME cubic inches, AREA square inches and PROFILE a profile string. Any other key is
        /// copied as it is. This also applies to user attribute names, so a UDA called
        /// "PLATE_WIDTH" is shown as a length.
        /// </summary>
        private static void FormatUnitsInTable(ref Hashtable oldTable)
        {
            if (!TxModel.IsImperial)
            {
                return;
            }

            Hashtable newTable = new Hashtable();

            foreach (DictionaryEntry dict in oldTable)
            {
                // Because of the substring order, "HOOK_END_RADIUS" and "BOLT_EDGE_DISTANCE" are
                // treated as lengths, while "HOOK_END_ANGLE" falls through and is copied
                // unchanged.
                if (dict.Key.ToString().Contains("LENGTH") || dict.Key.ToString().Contains("HEIGHT") ||
                    dict.Key.ToString().Contains("WIDTH") || dict.Key.ToString().Contains("DISTANCE") ||
                    dict.Key.ToString().Contains("CC") || dict.Key.ToString().Contains("DIM") ||
                    dict.Key.ToString().Contains("RADIUS"))
                {
                    string d = TxLength.ToCurrentUnits(new Length(Convert.ToDouble(dict.Value)));
                    newTable[dict.Key] = d;
                }
                else if (dict.Key.ToString().Contains("WEIGHT"))
                {
                    newTable[dict.Key] = new Mass(Convert.ToDouble(dict.Value)).To(MassUnit.Pound);
                }
                else if (dict.Key.ToString().Contains("VOLUME"))
                {
                    newTable[dict.Key] = new Volume(Convert.ToDouble(dict.Value)).To(VolumeUnit.CubicInch);
                }
                else if (dict.Key.ToString().Contains("AREA"))
                {
                    newTable[dict.Key] = new Area(Convert.ToDouble(dict.Value)).To(AreaUnit.SquareInch);
                }
                else if (dict.Key.ToString().Contains("PROFILE"))
                {
                    TsProfile tsProfile = new TsProfile(dict.Value.ToString());
                    newTable[dict.Key] = tsProfile.CurrentUnitsProfile;
                }
                else
                {
                    newTable[dict.Key] = dict.Value;
                }

                // Any converted value whose text has a decimal point is parsed again and rounded.
                // A weight of 12.34567 pounds becomes 12.346 with three places, while an
                // integer-looking value is left alone.
                if (newTable[dict.Key].ToString().Contains("."))
                {
                    double d = Convert.ToDouble(newTable[dict.Key]);
                    newTable[dict.Key] = Math.Round(d, _generalRound);
                }
            }

            // The caller's reference is pointed at the new table, and the original hashtable is
            // not changed.
            oldTable = newTable;
        }

        /// <summary>
        /// Adds rebar values directly under the rebar node, with no properties group, and skips any
        /// property that is missing or has an empty value. It then walks the rebar's children and
        /// UDAs, and ends the title with the REBAR_POS value and " (ID)".
        /// </summary>
        private void BuildTreeSingleRebar(ModelObject mo, TreeView tv, TreeNode mainTn, string nodeText)
        {
            Hashtable ht = new Hashtable();

            ArrayList sl = new ArrayList
            {
                "REBAR_POS",
                "PREFIX",
                "GRADE",
                "SIZE",
                "SHAPE",
                "SHAPE_INTERNAL",
                "MATERIAL_TYPE",
                "MATERIAL",
                "NAME"
            };

            mo.GetStringReportProperties(sl, ref ht);

            foreach (string dict in sl)
            {
                if (ht.Contains(dict))
                {
                    string texten = ht[dict].ToString();

                    if (!string.IsNullOrEmpty(texten))
                    {
                        TreeNode tn = new TreeNode(dict + ": " + texten);
                        mainTn.Nodes.Add(tn);
                    }
                }
            }

            Hashtable htd = new Hashtable();

            ArrayList ddl = new ArrayList
            {
                "LENGTH",
                "LENGTH_GROSS",
                "LENGTH_MAX",
                "LENGTH_MIN",
                "WEIGHT",
                "WEIGHT_TOTAL",
                "DIM_A",
                "DIM_B",
                "DIM_C",
                "DIM_D",
                "DIM_E",
                "DIM_F",
                "DIM_G",
                "DIM_H1",
                "DIM_H2",
                "DIM_J",
                "DIM_K1",
                "DIM_K2",
                "DIM_X",
                "DIM_Y",
                "ANG_S",
                "ANG_T",
                "ANG_U",
                "ANG_V",
                "DIM_R",
                "HOOK_END_ANGLE",
                "HOOK_END_RADIUS",
                "HOOK_END_LENGTH",
                "HOOK_START_ANGLE",
                "HOOK_START_RADIUS",
                "HOOK_START_LENGTH"
            };

            mo.GetDoubleReportProperties(ddl, ref htd);
            // Dimensions such as DIM_A and HOOK_START_LENGTH match the length keys and are
            // converted for imperial models. The angles keep their raw values.
            FormatUnitsInTable(ref htd);

            foreach (string dictd in ddl)
            {
                if (htd.Contains(dictd) && !string.IsNullOrEmpty(htd[dictd].ToString()))
                {
                    TreeNode tn = new TreeNode(dictd + @": " + htd[dictd]);
                    mainTn.Nodes.Add(tn);
                }
            }

            Hashtable htdi = new Hashtable();

            ArrayList di = new ArrayList
            {
                "NUMBER",
                "GROUP_TYPE",
                "IS_CONCEPTUAL",
                "HOOK_END",
                "HOOK_START"
            };

            mo.GetIntegerReportProperties(di, ref htdi);

            foreach (string dictb in di)
            {
                if (htdi.Contains(dictb) && !string.IsNullOrEmpty(htdi[dictb].ToString()))
                {
                    TreeNode tn = new TreeNode(dictb + @": " + htdi[dictb]);
                    mainTn.Nodes.Add(tn);
                }
            }

            // Children of the rebar go through FilterElements with this node as their parent.
            ModelObjectEnumerator moe = mo.GetChildren();

            foreach (ModelObject currChild in moe)
            {
                this.FilterElements(currChild, tv, mainTn, false);
            }

            this.EditTreeUserAttributes(mo, mainTn);
            mainTn.Text = nodeText + ht["REBAR_POS"] + @" (" + mo.Identifier.ID + @")";
        }

        /// <summary>
        /// Group rebars show exactly the same properties and title layout as single rebars, with a
        /// different prefix.
        /// </summary>
        private void BuildTreeGroupRebar(ModelObject mo, TreeView tv, TreeNode mainTn, string nodeText)
        {
            this.BuildTreeSingleRebar(mo, tv, mainTn, nodeText);
        }

        /// <summary>
        /// Works like the single-rebar builder, except that it adds a node for every requested key
        /// even when the value is missing, and titles the node with STRAND_POS.
        /// </summary>
        private void BuildTreeStrandRebar(ModelObject mo, TreeView tv, TreeNode mainTn, string nodeText)
        {
            Hashtable ht = new Hashtable();

            ArrayList sl = new ArrayList
            {
                "STRAND_POS",
                "PREFIX",
                "GRADE",
                "SIZE",
                "STRAND_N_STRAND",
                "STRAND_N_PATTERN",
                "STRAND_PULL_FORCE",
                "MATERIAL_TYPE",
                "MATERIAL",
                "NAME"
            };

            mo.GetStringReportProperties(sl, ref ht);

            foreach (string dict in sl)
            {
                TreeNode tn = new TreeNode(dict + @": " + ht[dict]);
                mainTn.Nodes.Add(tn);
            }

            Hashtable htd = new Hashtable();

            ArrayList ddl = new ArrayList
            {
                "LENGTH",
                "LENGTH_MAX",
                "LENGTH_MIN",
                "LENGTH_GROSS",
                "WEIGHT",
                "WEIGHT_TOTAL",
            };

            mo.GetDoubleReportProperties(ddl, ref htd);
            FormatUnitsInTable(ref htd);

            foreach (string dictd in ddl)
            {
                TreeNode tn = new TreeNode(dictd + @": " + htd[dictd]);
                mainTn.Nodes.Add(tn);
            }

            Hashtable htdi = new Hashtable();

            ArrayList di = new ArrayList
            {
                "NUMBER"
            };

            mo.GetIntegerReportProperties(di, ref htdi);

            foreach (string dictb in di)
            {
                TreeNode tn = new TreeNode(dictb + @": " + htdi[dictb]);
                mainTn.Nodes.Add(tn);
            }

            ModelObjectEnumerator moe = mo.GetChildren();

            foreach (ModelObject currChild in moe)
            {
                this.FilterElements(currChild, tv, mainTn, false);
            }

            this.EditTreeUserAttributes(mo, mainTn);
            mainTn.Text = nodeText + ht["STRAND_POS"] + @" (" + mo.Identifier.ID + @")";
        }

        /// <summary>
        /// Mesh builder. Like the strand builder, it lists every requested key. The CC spacing
        /// values count as lengths for imperial conversion because their names contain "CC".
        /// </summary>
        private void BuildTreeMeshRebar(ModelObject mo, TreeView tv, TreeNode mainTn, string nodeText)
        {
            Hashtable ht = new Hashtable();

            ArrayList sl = new ArrayList
            {
                "MESH_POS",
                "PREFIX",
                "GRADE",
                "SIZE",
                "MATERIAL_TYPE",
                "MATERIAL",
                "NAME"
            };

            mo.GetStringReportProperties(sl, ref ht);

            foreach (string dict in sl)
            {
                TreeNode tn = new TreeNode(dict + @": " + ht[dict]);
                mainTn.Nodes.Add(tn);
            }

            Hashtable htd = new Hashtable();

            ArrayList ddl = new ArrayList
            {
                "LENGTH",
                "WEIGHT",
                "CC",
                "CC_CROSS",
                "CC_LONG",
                "CC_MIN",
                "CC_MIN_LONG",
                "CC_MIN_CROSS",
                "CC_MAX",
                "CC_MAX_LONG",
                "CC_MAX_CROSS"
            };

            mo.GetDoubleReportProperties(ddl, ref htd);
            FormatUnitsInTable(ref htd);

            foreach (string dictd in ddl)
            {
                TreeNode tn = new TreeNode(dictd + @": " + htd[dictd]);
                mainTn.Nodes.Add(tn);
            }

            Hashtable htdi = new Hashtable();

            ArrayList di = new ArrayList
            {
                "NUMBER"
            };

            mo.GetIntegerReportProperties(di, ref htdi);

            foreach (string dictb in di)
            {
                TreeNode tn = new TreeNode(dictb + @": " + htdi[dictb]);
                mainTn.Nodes.Add(tn);
            }

            ModelObjectEnumerator moe = mo.GetChildren();

            foreach (ModelObject currChild in moe)
            {
                this.FilterElements(currChild, tv, mainTn, false);
            }

            this.EditTreeUserAttributes(mo, mainTn);
            // The title uses MESH_POS, which is one of the requested string properties.
            mainTn.Text = nodeText + ht["MESH_POS"] + @" (" + mo.Identifier.ID + @")";
        }

        /// <summary>
        /// Surfacing builder. Its title has no position, only the prefix and " (ID)", so the
        /// painting comparison treats the titles of any two surfacings as equal and tells them
        /// apart only by their child lines.
        /// </summary>
        private void BuildTreeSurfacing(ModelObject mo, TreeView tv, TreeNode mainTn, string nodeText)
        {
            Hashtable ht = new Hashtable();

            ArrayList sl = new ArrayList
            {
                "SURFACING_NAME",
                "CODE",
                "MATERIAL_TYPE",
                "MATERIAL",
                "TYPE",
            };

            mo.GetStringReportProperties(sl, ref ht);

            foreach (string dict in sl)
            {
                TreeNode tn = new TreeNode(dict + @": " + ht[dict]);

                if (!mainTn.Nodes.Contains(tn))
                {
                    mainTn.Nodes.Add(tn);
                }
            }

            Hashtable htd = new Hashtable();

            ArrayList ddl = new ArrayList
            {
                "AREA",
                "MORTAR_VOLUME",
                "TILE_VOLUME",
                "WEIGHT",
                "VOLUME"
            };

            // MORTAR_VOLUME and TILE_VOLUME match the VOLUME key and are converted to cubic inches
            // for imperial models.
            mo.GetDoubleReportProperties(ddl, ref htd);
            FormatUnitsInTable(ref htd);

            foreach (string dictd in ddl)
            {
                TreeNode tn = new TreeNode(dictd + @": " + htd[dictd]);

                if (!mainTn.Nodes.Contains(tn))
                {
                    mainTn.Nodes.Add(tn);
                }
            }

            Hashtable htdi = new Hashtable();

            ArrayList di = new ArrayList
            {
                "NUMBER"
            };

            mo.GetIntegerReportProperties(di, ref htdi);

            foreach (string dictb in di)
            {
                TreeNode tn = new TreeNode(dictb + @": " + htdi[dictb]);

                if (!mainTn.Nodes.Contains(tn))
                {
                    mainTn.Nodes.Add(tn);
                }
            }

            ModelObjectEnumerator moe = mo.GetChildren();

            foreach (ModelObject currChild in moe)
            {
                this.FilterElements(currChild, tv, mainTn, false);
            }

            this.EditTreeUserAttributes(mo, mainTn);
            mainTn.Text = nodeText + @" (" + mo.Identifier.ID + @")";
        }

        /// <summary>
        /// Bolt and weld builder. The direct cast means a non-BoltGroup object throws
        /// InvalidCastException. The group's Y axis is added as an extra "UpDirection" line next to
        /// the string report properties, so a rotated bolt group shows as different.
        /// </summary>
        private void BuildTreeBoltGroup(ModelObject mo, TreeView tv, TreeNode mainTn, string nodeText)
        {
            BoltGroup bg = (BoltGroup)mo;

            Hashtable ht = new Hashtable();

            ArrayList sl = new ArrayList
            {
                "FINISH",
                "GRADE",
                "DIAMETER",
                "MATERIAL",
                "NAME",
                "NAME_FULL",
                "NAME_SHORT",
                "SITE_WORKSHOP",
                "BOLT_STANDARD",
                "THREAD_IN_MATERIAL"
            };

            // Orientation as additional information
            ht.Add("UpDirection", bg.GetCoordinateSystem().AxisY.ToString());

            // Fills the same table that already holds UpDirection. Both kinds of entry are then
            // listed together in hashtable order.
            mo.GetStringReportProperties(sl, ref ht);

            foreach (DictionaryEntry dict in ht)
            {
                TreeNode tn = new TreeNode(dict.Key + @": " + dict.Value);

                if (!mainTn.Nodes.Contains(tn))
                {
                    mainTn.Nodes.Add(tn);
                }
            }

            Hashtable htd = new Hashtable();

            ArrayList ddl = new ArrayList
            {
                "BOLT_EDGE_DISTANCE",
                "BOLT_EDGE_DISTANCE_MIN",
                "BOLT_MATERIAL_LENGTH",
                "WEIGHT",
                "VOLUME",
                "LENGTH",
                "LENGTH_GROSS"
            };

            mo.GetDoubleReportProperties(ddl, ref htd);
            // BOLT_EDGE_DISTANCE, BOLT_MATERIAL_LENGTH and the LENGTH keys are treated as lengths
            // for imperial models.
            FormatUnitsInTable(ref htd);

            foreach (string dictd in ddl)
            {
                TreeNode tn = new TreeNode(dictd + @": " + htd[dictd]);

                if (!mainTn.Nodes.Contains(tn))
                {
                    mainTn.Nodes.Add(tn);
                }
            }

            Hashtable htdi = new Hashtable();

            ArrayList di = new ArrayList
            {
                "NUMBER",
                "BOLT_NPARTS"
            };

            mo.GetIntegerReportProperties(di, ref htdi);

            foreach (string dictb in di)
            {
                TreeNode tn = new TreeNode(dictb + @": " + htdi[dictb]);

                if (!mainTn.Nodes.Contains(tn))
                {
                    mainTn.Nodes.Add(tn);
                }
            }

            // Children of the bolt group are added under this node.
            ModelObjectEnumerator moe = bg.GetChildren();

            foreach (ModelObject currChild in moe)
            {
                this.FilterElements(currChild, tv, mainTn, false);
            }

            this.EditTreeUserAttributes(mo, mainTn);
            mainTn.Text = nodeText + ht["ASSEMBLY_POS"] + @" (" + mo.Identifier.ID + @")";
        }

        /// <summary>
        /// Cut-object builder. It looks up the father part by identifier; if the lookup returns
        /// null, the node keeps its original title and gets no children. The father must be a Part,
        /// or the cast throws. The node shows the offset from the father's solid to the cut and the
        /// cut's UDAs, and is titled "Boolean  (ID)".
        /// </summary>
        private void BuildTreeBoolean(ModelObject mo, TreeNode mainTn)
        {
            Boolean boolean = (Boolean)mo;

            Model mode = new Model();
            ModelObject tMo = mode.SelectModelObject(boolean.Father.Identifier);

            if (tMo == null)
            {
                return;
            }

            PositionDifference pd = GetPositionDifferences((Part)tMo, boolean);
            string rp = RelativePosition + pd.FormattedString;
            string rpm = RelativePosition + pd.MetricString;
            TreeNode tn = new TreeNode(rp)
            {
                Name = rpm,
            };

            if (!mainTn.Nodes.Contains(tn))
            {
                mainTn.Nodes.Add(tn);
            }

            this.EditTreeUserAttributes(mo, mainTn);
            mainTn.Name = "Boolean";
            // Once PaintTreeNodes strips the identifier, all such titles reduce to the same text,
            // so two cuts differ only in their offset and UDA lines.
            mainTn.Text = @"Boolean " + @" (" + boolean.Identifier.ID + @")";
        }

        /// <summary>
        /// Same shape as BuildTreeBoolean, but for fittings: father lookup, offset node, UDAs and a
        /// "Fitting  (ID)" title.
        /// </summary>
        private void BuildTreeFitting(ModelObject mo, TreeNode mainTn)
        {
            Fitting fitting = (Fitting)mo;

            Model mode = new Model();
            ModelObject tMo = mode.SelectModelObject(fitting.Father.Identifier);

            if (tMo == null)
            {
                return;
            }

            PositionDifference pd = GetPositionDifferences((Part)tMo, fitting);
            string rp = RelativePosition + pd.FormattedString;
            string rpm = RelativePosition + pd.MetricString;
            TreeNode tn = new TreeNode(rp)
            {
                Name = rpm,
            };

            if (!mainTn.Nodes.Contains(tn))
            {
                mainTn.Nodes.Add(tn);
            }

            this.EditTreeUserAttributes(mo, mainTn);
            mainTn.Name = "Fitting";
            mainTn.Text = @"Fitting " + @" (" + fitting.Identifier.ID + @")";
        }

        /// <summary>
        /// Adds a "User Defined Attributes" group with string, then double, then integer user
        /// properties. Doubles go through the same imperial conversion as report values. An
        /// attribute is hidden only when its definition is found, it does not affect numbering, and
        /// the hide setting is on. Attributes with no known definition are always shown.
        /// </summary>
        private void EditTreeUserAttributes(ModelObject mo, TreeNode mainTn)
        {
            TreeNode tnumb = new TreeNode("User Defined Attributes");
            mainTn.Nodes.Add(tnumb);

            // First, get string user properties and show it in the tree.
            Hashtable htu = new Hashtable();
            mo.GetStringUserProperties(ref htu);

            foreach (DictionaryEntry dict in htu)
            {
                string nodeText = dict.Key + @": " + dict.Value;
                var uda = UdaService.Instance.GetDefinition(dict.Key.ToString());

                // For example, with hiding on, a defined attribute that does not affect numbering
                // is left out, while one that affects numbering, or one the service does not know,
                // is kept.
                if (uda == null || uda.AffectsNumbering || !HideUdasThatDoNotAffectNumbering)
                {
                    TreeNode tn = new TreeNode(nodeText);
                    if (!tnumb.Nodes.Contains(tn))
                    {
                        tnumb.Nodes.Add(tn);
                    }
                }
            }

            // Then, get double user properties and show it in the tree.
            Hashtable htu2 = new Hashtable();
            mo.GetDoubleUserProperties(ref htu2);
            FormatUnitsInTable(ref htu2);

            foreach (DictionaryEntry dict in htu2)
            {
                string nodeText = dict.Key + @": " + dict.Value;
                var uda = UdaService.Instance.GetDefinition(dict.Key.ToString());

                if (uda == null || uda.AffectsNumbering || !HideUdasThatDoNotAffectNumbering)
                {
                    TreeNode tn = new TreeNode(nodeText);

                    if (!tnumb.Nodes.Contains(tn))
                    {
                        tnumb.Nodes.Add(tn);
                    }
                }
            }

            // Last, get integer user properties and show it in the tree.
            Hashtable htu3 = new Hashtable();
            mo.GetIntegerUserProperties(ref htu3);

            foreach (DictionaryEntry dict in htu3)
            {
                string nodeText = dict.Key + @": " + dict.Value;
                var uda = UdaService.Instance.GetDefinition(dict.Key.ToString());

                if (uda == null || uda.AffectsNumbering || !HideUdasThatDoNotAffectNumbering)
                {
                    TreeNode tn = new TreeNode(nodeText);

                    if (!tnumb.Nodes.Contains(tn))
                    {
                        tnumb.Nodes.Add(tn);
                    }
                }
            }
        }

        /// <summary>
        /// Walks two sibling lists in step by index, bounded by the longer list. Each child with no
        /// counterpart is painted on its own and its descendants are not visited. Matched pairs are
        /// compared and recursed into when either side has children. If the left list has 5
        /// children and the right 3, left children 3 and 4 are painted red.
        /// </summary>
        private static void TreePaintAttributes(TreeNode tn1, TreeNode tn2)
        {
            TreeNodeCollection tnc = tn1.Nodes;
            TreeNodeCollection tnc2 = tn2.Nodes;

            // Equal counts take the second branch, which behaves the same as the first when no
            // node is left over.
            if (tnc.Count > tnc2.Count)
            {
                for (int i = 0; i < tnc.Count; i++)
                {
                    if (i > (tnc2.Count - 1))
                    {
                        PaintTreeNodes(null, tnc[i]);
                    }
                    else
                    {
                        PaintTreeNodes(tnc[i], tnc2[i]);

                        if (tnc[i].FirstNode != null || tnc2[i].FirstNode != null)
                        {
                            TreePaintAttributes(tnc[i], tnc2[i]);
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < tnc2.Count; i++)
                {
                    if (i > (tnc.Count - 1))
                    {
                        PaintTreeNodes(null, tnc2[i]);
                    }
                    else
                    {
                        PaintTreeNodes(tnc[i], tnc2[i]);

                        if (tnc[i].FirstNode != null || tnc2[i].FirstNode != null)
                        {
                            TreePaintAttributes(tnc[i], tnc2[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks a mismatched pair. A missing side means the other node is painted alone, and
        /// otherwise both nodes are painted when their titles, with the identifier removed, differ.
        /// </summary>
        private static void PaintTreeNodes(TreeNode tn1, TreeNode tn2)
        {
            if (tn1 == null)
            {
                PaintNode(tn2);
                return;
            }

            if (tn2 == null)
            {
                PaintNode(tn1);
                return;
            }

            string s1 = tn1.Text;
            string s2 = tn2.Text;

            // Text up to the " (ID)" suffix is compared, so the same position with different model
            // IDs counts as equal. Only a trailing integer in parentheses is cut, together with the
            // space the tree builders write before it. For example, "Beam: B1 (1234)" and "Beam: B1 (5678)" both
            // become "Beam: B1".
            int d1 = s1.LastIndexOf(" (", StringComparison.Ordinal);
            int d2 = s2.LastIndexOf(" (", StringComparison.Ordinal);

            // The integer is taken from between " (" and the closing bracket. For "Beam: B1
            // (1234)", d1 is 8, so Substring(10, 4) gives "1234". Text such as "(abc)" fails the
            // parse and stays in the compared string.
            if (d1 != -1 && s1.EndsWith(")", StringComparison.Ordinal) && int.TryParse(s1.Substring(d1 + 2, s1.Length - d1 - 3), out _))
            {
                s1 = s1.Substring(0, d1);
            }

            if (d2 != -1 && s2.EndsWith(")", StringComparison.Ordinal) && int.TryParse(s2.Substring(d2 + 2, s2.Length - d2 - 3), out _))
            {
                s2 = s2.Substring(0, d2);
            }

            // Equal titles leave both nodes in their default colour.
            if (s1 == s2)
            {
                return;
            }

            PaintNode(tn1);
            PaintNode(tn2);
        }

        /// <summary>
        /// Colours the text red and opens every ancestor so the difference is visible without
        /// expanding by hand.
        /// </summary>
        private static void PaintNode(TreeNode tn)
        {
            tn.ForeColor = System.Drawing.Color.Red;
            ExpandNodesUp(tn);
        }

        /// <summary>
        /// Expands the node and then each parent up to the root.
        /// </summary>
        private static void ExpandNodesUp(TreeNode tn)
        {
            tn.Expand();
            TreeNode tpn = tn.Parent;

            if (tpn != null)
            {
                ExpandNodesUp(tpn);
            }
        }

        /// <summary>
        /// Maps an object to the enum by comparing its full runtime type name. Only exact
        /// Tekla.Structures.Model type names match; any other type, including subclasses, is traced
        /// and reported as UNKNOWN.
        /// </summary>
        private static ModelObject.ModelObjectEnum GetObjectTypeEnum(ModelObject mo)
        {
            switch (mo.GetType().ToString())
            {
                case "Tekla.Structures.Model.Assembly":
                    {
                        return ModelObject.ModelObjectEnum.ASSEMBLY;
                    }

                case "Tekla.Structures.Model.Beam":
                    {
                        return ModelObject.ModelObjectEnum.BEAM;
                    }

                case "Tekla.Structures.Model.Component":
                    {
                        return ModelObject.ModelObjectEnum.COMPONENT;
                    }

                case "Tekla.Structures.Model.Connection":
                    {
                        return ModelObject.ModelObjectEnum.CONNECTION;
                    }

                case "Tekla.Structures.Model.ContourPlate":
                    {
                        return ModelObject.ModelObjectEnum.CONTOURPLATE;
                    }

                case "Tekla.Structures.Model.Detail":
                    {
                        return ModelObject.ModelObjectEnum.DETAIL;
                    }

                case "Tekla.Structures.Model.PolyBeam":
                    {
                        return ModelObject.ModelObjectEnum.POLYBEAM;
                    }

                case "Tekla.Structures.Model.RebarGroup":
                    {
                        return ModelObject.ModelObjectEnum.REBARGROUP;
                    }

                case "Tekla.Structures.Model.RebarMesh":
                    {
                        return ModelObject.ModelObjectEnum.REBARMESH;
                    }

                case "Tekla.Structures.Model.RebarSplice":
                    {
                        return ModelObject.ModelObjectEnum.REBAR_SPLICE;
                    }

                case "Tekla.Structures.Model.RebarStrand":
                    {
                        return ModelObject.ModelObjectEnum.REBARSTRAND;
                    }

                case "Tekla.Structures.Model.Seam":
                    {
                        return ModelObject.ModelObjectEnum.SEAM;
                    }

                case "Tekla.Structures.Model.SingleRebar":
                    {
                        return ModelObject.ModelObjectEnum.SINGLEREBAR;
                    }

                case "Tekla.Structures.Model.SurfaceTreatment":
                    {
                        return ModelObject.ModelObjectEnum.SURFACE_TREATMENT;
                    }

                case "Tekla.Structures.Model.Fitting":
                    {
                        return ModelObject.ModelObjectEnum.FITTING;
                    }

                case "Tekla.Structures.Model.BooleanPart":
                    {
                        return ModelObject.ModelObjectEnum.BOOLEANPART;
                    }

                case "Tekla.Structures.Model.BoltArray":
                    {
                        return ModelObject.ModelObjectEnum.BOLT_ARRAY;
                    }

                case "Tekla.Structures.Model.BoltCircle":
                    {
                        return ModelObject.ModelObjectEnum.BOLT_CIRCLE;
                    }

                case "Tekla.Structures.Model.BoltXYList":
                    {
                        return ModelObject.ModelObjectEnum.BOLT_XYLIST;
                    }

                case "Tekla.Structures.Model.Unknown":
                    {
                        return ModelObject.ModelObjectEnum.UNKNOWN;
                    }

                default:
                    {
                        System.Diagnostics.Trace.WriteLine("Unhandled object case: " + mo.GetType());
                        return ModelObject.ModelObjectEnum.UNKNOWN;
                    }
            }
        }

        /// <summary>
        /// Accepts the current model selection only when it holds exactly two objects of the same
        /// runtime type, taken in the order the list returns them. That order decides which object
        /// fills the left tree. A selection of zero, one or three or more objects only writes a
        /// trace line, while two objects of different types also show a message box.
        /// </summary>
        private static bool GatherData(out ModelObject moe1, out ModelObject moe2)
        {
            moe1 = null;
            moe2 = null;
            List<ModelObject> lstMO = TxModel.GetSelectedObjects(new Model());

            if (lstMO == null || !lstMO.Any() || lstMO.Count != 2)
            {
                System.Diagnostics.Trace.WriteLine("Did not find two valid parts or assemblies in selection, canceling compare operations.");
                return false;
            }

            moe1 = lstMO[0];
            moe2 = lstMO[1];

            // On this failing path the out values stay set to the two selected objects, but the
            // false result makes the caller ignore them.
            if (moe1 != null && moe2 != null && moe1.GetType() == moe2.GetType())
            {
                return true;
            }

            MessageBox.Show(@"You must select two parts/assemblies first");
            return false;
        }

        /// <summary>
        /// Returns parent minus child in the current work plane, so during tree building it is
        /// relative to the compared object's local system. The start point is the minimum point of
        /// the parent's solid. The end point is the child's coordinate origin, or its main part's
        /// origin when the child is an assembly. With a solid minimum of (0,0,0) and a child origin
        /// of (100.12345,50,0), the result is (-100.12345,-50,0), rounded to (-100.123,-50,0).
        /// </summary>
        private static PositionDifference GetPositionDifferences(Part parentPart, ModelObject childObject)
        {
            if (parentPart == null || childObject == null)
            {
                throw new ArgumentNullException();
            }

            // Both objects are loaded fresh from the model before their solid and coordinate
            // system are read.
            parentPart.Select();
            childObject.Select();
            Point ppt = parentPart.GetSolid().MinimumPoint;
            Point cpt = childObject.GetCoordinateSystem().Origin;
            if (childObject is Assembly ass)
            {
                cpt = ass.GetMainPart().GetCoordinateSystem().Origin;
            }

            double px = ppt.X - cpt.X;
            double py = ppt.Y - cpt.Y;
            double pz = ppt.Z - cpt.Z;
            Point cpoint = new Point(px, py, pz);

            return new PositionDifference(RoundPoint(cpoint));
        }

        /// <summary>
        /// The Conditional attribute drops every call to this method from builds that do not define
        /// DEBUG. It draws a 20-unit line from the point along X as a temporary marker in the model
        /// view.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        private static void DrawPoint(Point pt, Color cl)
        {
            GraphicsDrawer gd = new GraphicsDrawer();
            Point pt1 = new Point(pt);
            Point pt2 = new Point(pt1);
            pt2.Translate(20, 0, 0);
            gd.DrawLineSegment(pt1, pt2, cl);
        }

        /// <summary>
        /// Rounds each coordinate of a new Point built from pt to the general number of places.
        /// Null throws ArgumentNullException.
        /// </summary>
        private static Point RoundPoint(Point pt)
        {
            if (pt == null)
            {
                throw new ArgumentNullException();
            }

            Point cpt = new Point(pt);
            cpt.X = Math.Round(cpt.X, _generalRound);
            cpt.Y = Math.Round(cpt.Y, _generalRound);
            cpt.Z = Math.Round(cpt.Z, _generalRound);
            return cpt;
        }

        /// <summary>
        /// Closing the form runs OnClosing, which saves the window placement and detaches the Tekla
        /// events.
        /// </summary>
        private void MnuExitClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The About dialog is shown modally with this form as its owner.
        /// </summary>
        private void MnuAboutClick(object sender, EventArgs e)
        {
            DiaAbout da = new DiaAbout();
            da.ShowDialog(this);
        }

        private void MnuLogClick(object sender, EventArgs e)
        {
            LogListener.Instance.OpenFileInSeperateProcess();
        }

        private void HelpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HelpViewer.DisplayHelpTopic("ext_compare_objects");
        }

        /// <summary>
        /// Toggles through the property so that settings, the menu check and the bound TopMost all
        /// change together. This item has no CheckOnClick, so only the setter moves its check mark.
        /// </summary>
        private void alblTopMostToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TopMostSetting = !TopMostSetting;
        }

        /// <summary>
        /// This item has CheckOnClick, which flips the check before the handler runs. The setter
        /// then writes the same toggled value back, so menu and setting stay in step.
        /// </summary>
        private void Mnu_HideUdas_Click(object sender, EventArgs e)
        {
            HideUdasThatDoNotAffectNumbering = !HideUdasThatDoNotAffectNumbering;
        }

        /// <summary>
        /// The null-conditional call makes raising the event a no-op when nothing is subscribed.
        /// </summary>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
