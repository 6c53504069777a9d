// Run from the top folder, after dotnet build 022_BravoLiaTsIsmFilter/TsIsmFilter.csproj:
//   csharp -r:022_BravoLiaTsIsmFilter/bin/Debug/Bentley.Structural.Ism.Api_5_0.dll 022_BravoLiaTsIsmFilter/example/filter.csx
// Reads example/tower.ism.dgn through some of the filters, as the ISM layer does for part 023, and
// prints what each one keeps. FILTERS (class names, comma-separated) chooses others.
using Bentley.Structural.Ism.Api_5_0;

var api = IsmEntryPoint.GetIsmApi();
// A copy in the temp folder is read, so the repository's shadow copy (.synced) is written there.
var repository = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tower.ism.dgn");
System.IO.File.Copy("022_BravoLiaTsIsmFilter/example/tower.ism.dgn", repository, true);
var filters = (System.Environment.GetEnvironmentVariable("FILTERS") ?? "IsmModelDataFilter,IsmModelDataFilterWithStories,IsmAnalysisDataFilterWithNodesAndStoriesAndLoadsAndResultsAndRebars").Split(',');
foreach (var filter in filters)
{
    var model = api.ReadRepositoryWithoutUi(repository, "022_BravoLiaTsIsmFilter/bin/Debug/TsIsmFilter.dll", "BravoLia.TsIsmFilter." + filter, "Initialize");
    print(filter + ":");
    foreach (var beam in model.GetCurveMembers())
        print("  curve member " + beam.Id + " material " + (beam.Material == null ? "-" : beam.Material.Id) + " section " + (beam.Section == null ? "-" : beam.Section.Name) + " story " + (beam.Story == null ? "-" : beam.Story.Name) + " reaction at start " + (beam.ReactionForceAtStart == null ? "-" : beam.ReactionForceAtStart.ToString()));
    print("  surface members " + string.Join(" ", model.GetSurfaceMembers().Select(s => s.Id)) + "; grids " + model.GetCartesianGrids().Count + "; stories " + model.GetStories().Count + "; point supports " + model.GetPointSupports().Count);
    print("  rebars " + string.Join(" ", model.GetRectangleParallelRebars().Select(r => r.Id).Concat(model.GetRectangleTieRebars().Select(r => r.Id))) + "; load case " + (model.FindLoadCase("load-case-1") == null ? "-" : model.FindLoadCase("load-case-1").Name) + "; steel S355 " + (model.FindObject("S355") == null ? "removed" : "kept"));
}
