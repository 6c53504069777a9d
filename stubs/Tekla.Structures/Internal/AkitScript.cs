// Stand-in for the host (see stubs/README.md): carries out the commands of an Akit script (a macro's
// text or a script line) that the stand-in knows: akit.ValueChange("dialog", "field", "value") sets a
// field of a host dialog; the change is reported as "set dialog field=value".
using System.Text.RegularExpressions;

namespace Tekla.Structures.Internal
{
    internal static class AkitScript
    {
        /// <summary>False when the script holds no command the stand-in knows.</summary>
        internal static bool Run(string script)
        {
            MatchCollection changes = Regex.Matches(script, @"ValueChange\(\s*""([^""]*)""\s*,\s*""([^""]*)""\s*,\s*""([^""]*)""\s*\)");
            foreach (Match m in changes)
                ModelFolder.Store.Changes.Add("set " + m.Groups[1].Value + " " + m.Groups[2].Value + "=" + m.Groups[3].Value);
            return changes.Count > 0;
        }
    }
}
