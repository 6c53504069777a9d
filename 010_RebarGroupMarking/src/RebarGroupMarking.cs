using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Tekla.Structures;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Plugins;
using drawing = Tekla.Structures.Drawing;
using dialog = Tekla.Structures.Dialog;
using Point = Tekla.Structures.Geometry3d.Point;

namespace RebarGroupMarking
{
    /// <summary>
    /// Marks the rebar groups, single bars and bar sets selected in a drawing view: P1 picked near
    /// the bars gives the distribution line across them, P2 the place of the marks.
    /// </summary>
    [Plugin("RebarGroupMarking"), PluginUserInterface("RebarGroupMarking.RebarGroupMarkingForm")]
    public class RebarGroupMarking : DrawingPluginBase
    {
        private readonly StructuresDataPlugin dataPlugin;
        private readonly dialog.Localization localization;
        private List<InputDefinition> inputList;

        public RebarGroupMarking(StructuresData data)
        {
            string path = string.Empty;
            dialog.Dialogs.SetSettings(string.Empty);
            localization = new dialog.Localization();
            localization.Language = (string)Tekla.Structures.Datatype.Settings.GetValue("language");
            TeklaStructuresSettings.GetAdvancedOption("XSDATADIR", ref path);
            localization.LoadFile(Path.Combine(path, "environments\\common\\extensions\\RebarGroupMarking\\RebarGroupMarking.ail"));
            dataPlugin = new StructuresDataPlugin(this, data);
        }

        /// <summary>The selected reinforcements of the view, then the points P1 and P2 picked in it.</summary>
        public override List<InputDefinition> DefineInput()
        {
            inputList = null;
            var drawingHandler = new drawing.DrawingHandler();
            if (drawingHandler.GetActiveDrawing() == null)
            {
                Operation.DisplayPrompt(localization.GetText("albl_No_active_drawing"));
                return inputList;
            }
            drawing.UI.Picker picker = drawingHandler.GetPicker();
            picker.PickPoint(localization.GetText("albl_Pick_first_point"), out Point point1, out drawing.ViewBase view);
            picker.PickPoint(localization.GetText("albl_Pick_second_point"), out Point point2, out drawing.ViewBase view2);
            var rebars = new List<drawing.DrawingObject>();
            drawing.DrawingObjectEnumerator selected = drawingHandler.GetDrawingObjectSelector().GetSelected();
            while (selected.MoveNext())
            {
                drawing.DrawingObject drawingObject = selected.Current;
                if (drawingObject is drawing.ReinforcementBase && view.IsSameDatabaseObject(drawingObject.GetView()))
                {
                    rebars.Add(drawingObject);
                }
            }
            if (rebars.Count == 0 || !view.IsSameDatabaseObject(view2))
            {
                Operation.DisplayPrompt(localization.GetText("albl_No_rebars_selected"));
                throw new drawing.PickerInterruptedException();
            }
            inputList = rebars.Select(r => drawing.Tools.InputDefinitionFactory.CreateInputDefinition(view, r)).ToList();
            inputList.Add(drawing.Tools.InputDefinitionFactory.CreateInputDefinition(view, point1));
            inputList.Add(drawing.Tools.InputDefinitionFactory.CreateInputDefinition(view, point2));
            return inputList;
        }

        public override bool Run(List<InputDefinition> input)
        {
            dataPlugin.SetInputObjects(input);
            if (!dataPlugin.IsInputValid)
            {
                return false;
            }
            var view = drawing.Tools.InputDefinitionFactory.GetView(input[0]) as drawing.View;
            var groups = new List<RebGroup>();
            var singles = new List<RebarSingle>();
            var sets = new List<RebarSetGroup>();
            foreach (InputDefinition definition in input.Take(input.Count - 2))
            {
                drawing.DrawingObject drawingObject = drawing.Tools.InputDefinitionFactory.GetDrawingObject(definition);
                if (drawingObject is drawing.ReinforcementGroup group)
                {
                    groups.Add(new RebGroup { RebarGroup = ModelObjectOf(group) as RebarGroup, ReinforcementGroup = group });
                }
                else if (drawingObject is drawing.ReinforcementSingle single)
                {
                    singles.Add(new RebarSingle { SingleRebar = ModelObjectOf(single) as SingleRebar, ReinforcementSingle = single });
                }
                else if (drawingObject is drawing.ReinforcementSetGroup set)
                {
                    sets.Add(new RebarSetGroup
                    {
                        RebarSet = ModelObjectOf(set) as RebarSet,
                        SingleRebarList = set.GetModelIdentifiers().Select(id => dataPlugin.Model.SelectModelObject(id) as Reinforcement).ToList(),
                        ReinforcementSetGroup = set
                    });
                }
            }
            Point point1 = drawing.Tools.InputDefinitionFactory.GetPoint(input[input.Count - 2]);
            Point point2 = drawing.Tools.InputDefinitionFactory.GetPoint(input[input.Count - 1]);
            new CreateMarking(dataPlugin, dataPlugin.Model).DrawRebarGroupMarking(view, point1, point2, groups, singles, sets);
            return true;
        }

        private ModelObject ModelObjectOf(drawing.ModelObject drawingObject)
        {
            return dataPlugin.Model.SelectModelObject(drawingObject.ModelIdentifier);
        }
    }
}
