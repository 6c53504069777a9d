// Stand-in for the host (see stubs/README.md): what a plug-in dialog's Apply, Modify and Get ask
// of the host. The host program sets these when it shows a plug-in's dialog; unset, the buttons
// do nothing.
using System;
using System.Collections.Generic;
using Tekla.Structures.Dialog;

namespace Tekla.Structures.Internal
{
    public static class DialogHost
    {
        /// <summary>Runs the plug-in with the dialog's values.</summary>
        public static Func<PluginFormBase, Dictionary<string, string>, bool> Apply;
        /// <summary>Runs the selected instances of the plug-in again with the enabled values.</summary>
        public static Func<PluginFormBase, Dictionary<string, string>, bool> Modify;
        /// <summary>The values of the selected instance of the plug-in; null when none is selected.</summary>
        public static Func<PluginFormBase, Dictionary<string, string>> Get;
    }
}
