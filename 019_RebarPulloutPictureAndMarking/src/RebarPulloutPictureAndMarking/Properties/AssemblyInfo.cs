using System.Reflection;

// The company, product and file version name the folder of the positions file
// (local application data\Company\Product\FileVersion\RebarPulloutPictureAndMarking.txt).
[assembly: AssemblyTitle("RebarPulloutPictureAndMarking")]
[assembly: AssemblyCompany("Program")]
[assembly: AssemblyProduct("RebarPulloutPictureAndMarking")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
