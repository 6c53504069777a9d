using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DrawingDimensionTool_RuleCreator;
using Tekla.Structures;
using Tekla.Structures.Datatype;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DrawingDimensionToolRuleCreator.Tests
{
    /// <summary>Runs the editor's form on a copy of the example model folder made in each test.</summary>
    public class RuleCreatorTests : IDisposable
    {
        readonly string folder = Path.Combine(Path.GetTempPath(), "rules-" + Guid.NewGuid().ToString("N"));
        readonly MainForm form;

        public RuleCreatorTests()
        {
            string example = Path.Combine(AppContext.BaseDirectory, "../../../../020_DrawingDimensionToolRuleCreator/example");
            foreach (string file in Directory.GetFiles(example, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(folder, file.Substring(example.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            ModelFolder.Open(folder);
            form = new MainForm("");
            Assert.True(form.Initialize());
        }

        public void Dispose()
        {
            form.Dispose();
            ModelFolder.Open(null);
            Directory.Delete(folder, true);
        }

        T Find<T>(MainForm mainForm, string name) where T : Control => (T)mainForm.Controls.Find(name, true).Single();

        XElement Saved(Action<RuleData> change)
        {
            change(form.RuleManager.RuleData);
            Assert.True(form.SaveRule("r"));
            return XDocument.Load(Path.Combine(folder, "attributes", "r.DimRuleXml")).Root;
        }

        static string[] Names(XElement rule) => rule.Descendants().Select(e => e.Name.LocalName).Distinct().ToArray();

        [Fact]
        public void CreatesARuleInTheFormAndEditsItAgainAsTheDimensioningToolReadsIt()
        {
            Find<ComboBox>(form, "WhatIsDimensioned").SelectedItem = "Holes";
            Find<ComboBox>(form, "HolesOption").SelectedIndex = (int)Constants.HolesOptions.UseFilter;
            Find<ComboBox>(form, "DrawingViewFilterName").Text = "holes";
            Find<CheckBox>(form, "VerticalEqualsHorizontal").Checked = false;
            Find<ComboBox>(form, "DimensionPropertyFileNameVertical").Text = "bold";
            Find<TextBox>(form, "HolesLimit").Text = "150";
            Assert.True(form.SaveRule("Holes edges"));

            XElement rule = XDocument.Load(Path.Combine(folder, "attributes", "Holes edges.DimRuleXml")).Root;
            Assert.Equal("Holes", rule.Element("selection").Attribute("type").Value);
            Assert.Equal("holes", rule.Element("selection").Element("filterName").Value);
            Assert.Equal(new[] { "Above", "Left" }, rule.Element("position").Elements("placing").Select(p => p.Value).OrderBy(p => p));
            XElement settings = rule.Element("settings");
            Assert.Equal("Straight", settings.Element("dimensionType").Value);
            Assert.Equal(150.0, double.Parse(settings.Element("minHolesToDim").Value, CultureInfo.InvariantCulture));
            Assert.Equal(0.0, double.Parse(settings.Element("minDistanceToCreate").Value, CultureInfo.InvariantCulture));
            Assert.False(bool.Parse(rule.Element("position").Element("linkingTopLeft").Value));

            using (MainForm editor = new MainForm("Holes edges"))
            {
                Assert.True(editor.Initialize());
                Assert.Equal("holes", Find<ComboBox>(editor, "DrawingViewFilterName").Text);
                Assert.Equal("bold", Find<ComboBox>(editor, "DimensionPropertyFileNameVertical").Text);
                Assert.Equal((int)Constants.HolesOptions.UseFilter, Find<ComboBox>(editor, "HolesOption").SelectedIndex);
                Find<ComboBox>(editor, "CombineOnOneLineHoles").SelectedItem = "CutPartName";
                Assert.True(editor.SaveRule("Holes edges"));
            }
            rule = XDocument.Load(Path.Combine(folder, "attributes", "Holes edges.DimRuleXml")).Root;
            Assert.Equal("HolesCutpartName", rule.Element("settings").Element("combine").Value);
        }

        [Fact]
        public void EverySettingComesBackFromTheSavedFile()
        {
            RuleData saved = form.RuleManager.RuleData;
            saved.WhatIsDimensioned = Constants.WhatIsDimensioned.Filter;
            saved.DrawingViewFilterName = "columns";
            saved.CastUnitAreaSelection = Constants.CastUnitAreaSelection.LeftHalf;
            saved.DimensionLinePlacing.Add(Constants.DimensionLinePlacing.Right);
            saved.DimensionLinkingTopRight = true;
            saved.DimensionLinkingBottomLeft = true;
            saved.DimensionLineOrientation = Constants.DimensionLineOrientation.Local;
            saved.SkewSectionMinimumLength = new Distance(450.5);
            saved.StartPointHorizontal = Constants.StartPointHorizontal.NearestEdge;
            saved.StartPointVertical = Constants.StartPointVertical.Top;
            saved.VerticalEqualsHorizontal = false;
            saved.CloseLinesVertical = false;
            saved.DimensionToHorizontal = Constants.DimensionToHorizontal.Middle;
            saved.DimensionToVertical = Constants.DimensionToVertical.Top;
            saved.DimensionPropertyFileNameVertical = "bold";
            saved.DisplayTagsVertical = true;
            saved.MeasureFrom = Constants.MeasureFrom.PartName;
            saved.MeasureFromPartName = "COLUMN";
            saved.CombineOnOneLineObjects = Constants.CombineOnOneLineObjects.Name;
            saved.CombineXY = true;
            saved.CombineTolerance = new Distance(12.5);
            saved.PreferredCombiningDirection = Constants.PreferredCombiningDirection.Y;
            saved.DimensionLengthLimit = new Distance(20);
            saved.ComponentObjects = Constants.ComponentObjects.AsSecondaryObjects;
            saved.RuleName = "round";
            Assert.True(form.RuleManager.SaveRuleToFile("round", Constants.DimensioningRuleFileExtension, folder, saved));

            RuleData loaded = new RuleData();
            Assert.True(form.RuleManager.LoadRuleFromFile("round", Constants.DimensioningRuleFileExtension, folder, loaded));
            foreach (var property in typeof(RuleData).GetProperties().Where(p => p.Name != "DimensionLinePlacing" && p.Name != "IsDrawingViewFilterNameValid"))
            {
                object expected = property.GetValue(saved), actual = property.GetValue(loaded);
                if (expected is Distance) Assert.Equal(((Distance)expected).Value, ((Distance)actual).Value);
                else Assert.True(Equals(expected, actual), property.Name);
            }
            Assert.Equal(saved.DimensionLinePlacing, loaded.DimensionLinePlacing);
        }

        [Fact]
        public void OverallDimensionsLeaveOutTheLineHoleAndFilterSettings()
        {
            XElement rule = Saved(r => { r.WhatIsDimensioned = Constants.WhatIsDimensioned.OverallDimensions; r.DimensionLineOrientation = Constants.DimensionLineOrientation.Local; });
            Assert.Equal("Global", rule.Element("position").Element("orientation").Value);
            Assert.Empty(Names(rule).Intersect(new[] { "filterName", "skewSection", "closeLinesHorizontal", "dimensionToHorizontal",
                "roundHolesHorizontal", "minHolesToDim", "componentObjects", "dimPropertiesVertical" }));
            Assert.Equal("ObjectsAll", rule.Element("settings").Element("combine").Value);
        }

        [Fact]
        public void AFilterRuleWritesItsFilterOrientationSkewAndComponentObjects()
        {
            XElement rule = Saved(r => r.DimensionLineOrientation = Constants.DimensionLineOrientation.Both);
            Assert.Equal("standard", rule.Element("selection").Element("filterName").Value);
            Assert.Equal("300", rule.Element("position").Element("skewSection").Value);
            Assert.Subset(Names(rule).ToHashSet(), new[] { "closeLinesHorizontal", "dimensionToHorizontal", "componentObjects" }.ToHashSet());
            Assert.DoesNotContain("roundHolesHorizontal", Names(rule));
        }

        [Theory]
        [InlineData("holes", true)]
        [InlineData("standard", false)]
        [InlineData("missing", false)]
        public void AHolesRuleKeepsItsViewFilterOnlyWhenTheFilterSelectsHoles(string filter, bool written)
        {
            Find<ComboBox>(form, "WhatIsDimensioned").SelectedItem = "Recesses";
            Find<ComboBox>(form, "HolesOption").SelectedIndex = (int)Constants.HolesOptions.UseFilter;
            Find<ComboBox>(form, "DrawingViewFilterName").Text = filter;
            XElement rule = Saved(r => { });
            Assert.Equal(written, rule.Element("selection").Element("filterName") != null);
            Assert.Subset(Names(rule).ToHashSet(), new[] { "roundHolesHorizontal", "minHolesToDim" }.ToHashSet());
            Assert.Equal("HolesAll", rule.Element("settings").Element("combine").Value);
        }

        [Theory]
        [InlineData(Constants.CombineOnOneLineObjects.No, true, new string[0])]
        [InlineData(Constants.CombineOnOneLineObjects.All, false, new[] { "combineXY" })]
        [InlineData(Constants.CombineOnOneLineObjects.All, true, new[] { "combineXY", "combineTolerance", "preferredCombiningDirection" })]
        public void CombineSettingsAreWrittenAsFarAsTheyApply(Constants.CombineOnOneLineObjects combine, bool combineXY, string[] written)
        {
            XElement rule = Saved(r => { r.CombineOnOneLineObjects = combine; r.CombineXY = combineXY; });
            Assert.Equal(written, Names(rule).Where(n => n.StartsWith("combineXY") || n == "combineTolerance" || n == "preferredCombiningDirection"));
        }

        [Theory]
        [InlineData(Constants.MeasureFrom.CastUnitAssembly, "castUnitAssemblyOption")]
        [InlineData(Constants.MeasureFrom.MainPart, null)]
        [InlineData(Constants.MeasureFrom.PartName, "partName")]
        [InlineData(Constants.MeasureFrom.Filter, "measureFromFilterName")]
        public void OnlyTheOptionOfTheChosenMeasureFromIsWritten(Constants.MeasureFrom measureFrom, string option)
        {
            XElement rule = Saved(r => r.MeasureFrom = measureFrom);
            string[] options = { "castUnitAssemblyOption", "partName", "measureFromFilterName" };
            Assert.Equal(option == null ? new string[0] : new[] { option }, Names(rule).Intersect(options));
        }

        [Fact]
        public void VerticalSettingsAreWrittenOnlyWhenTheyDifferFromHorizontal()
        {
            Assert.DoesNotContain("dimensionToVertical", Names(Saved(r => { })));
            Assert.Subset(Names(Saved(r => r.VerticalEqualsHorizontal = false)).ToHashSet(),
                new[] { "closeLinesVertical", "dimensionToVertical", "dimPropertiesVertical" }.ToHashSet());
        }

        [Theory]
        [InlineData("not xml")]
        [InlineData("<rules><selection type=\"Holes\"/></rules>")]
        [InlineData("<rule><position><linkingTopLeft>maybe</linkingTopLeft></position></rule>")]
        [InlineData("<rule><position><skewSection>long</skewSection></position></rule>")]
        [InlineData(null)]
        public void ACorruptOrMissingFileIsNotLoaded(string content)
        {
            if (content != null) File.WriteAllText(Path.Combine(folder, "attributes", "bad.DimRuleXml"), content);
            Assert.False(form.LoadRule("bad"));
            Assert.Equal("Filter", Find<ComboBox>(form, "WhatIsDimensioned").SelectedItem);
        }
    }
}
