namespace BraceDimensions.Tools
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows;

    using Tekla.Structures.Dialog.UIControls;
    using Tekla.Structures.Geometry3d;
    using Tekla.Structures.Model;

    /// <summary>
    /// Common methods which are useful to extend the Tekla Structures API.
    /// </summary>
    public static class TxModel
    {
        /// <summary>
        /// Equal to int.MinValue; the double constant holds the same value.
        /// </summary>
        public const int NullIntegerValue = -2147483648;
        public const double NullDoubleValue = -2147483648.0;

        /// <summary>
        /// Template directory options list several folders separated by semicolons.
        /// </summary>
        public static readonly char[] FolderPathSeparators = { ';' };

        /// <summary>
        /// Obtains current template list.
        /// </summary>
        public static IEnumerable<string> TemplateFolders
        {
            get
            {
                var tempFoldrs = TxAdvancedOptions.XsTemplateDirectory;
                // Loops because one Replace pass turns four backslashes into two; a second pass
                // leaves one. The pair that starts a folder (a network share, "\\server\share") stays.
                while (Regex.IsMatch(tempFoldrs, @"(?<!^|;)\\\\"))
                {
                    tempFoldrs = Regex.Replace(tempFoldrs, @"(?<!^|;)\\\\", @"\");
                }

                var listTempTemp = tempFoldrs.Split(FolderPathSeparators, System.StringSplitOptions.RemoveEmptyEntries);

                var sysFold = TxAdvancedOptions.XsTemplateDirectorySystem;
                while (Regex.IsMatch(sysFold, @"(?<!^|;)\\\\"))
                {
                    sysFold = Regex.Replace(sysFold, @"(?<!^|;)\\\\", @"\");
                }

                var listSyste = sysFold.Split(FolderPathSeparators, System.StringSplitOptions.RemoveEmptyEntries);

                // User template folders come before system ones. Empty entries, such as one from a
                // trailing semicolon, are dropped.
                return listTempTemp.Concat(listSyste);
            }
        }

        /// <summary>
        /// Obtains whether Tekla Structures is connected.
        /// </summary>
        public static bool IsConnected
        {
            get
            {
                // All three must hold: a main window, an API connection and a non-empty model
                // path.
                var tModel = new Model();
                return IsRunning && tModel.GetConnectionStatus() && !string.IsNullOrEmpty(ModelFolder);
            }
        }

        /// <summary>
        /// Obtains whether Tekla Structures is running.
        /// </summary>
        public static bool IsRunning
        {
            get
            {
                return TxModel.MainWindowHandle != System.IntPtr.Zero;
            }
        }

        /// <summary>
        /// Obtains MainWindow hwnd.
        /// </summary>
        public static System.IntPtr MainWindowHandle
        {
            get
            {
                // Zero when no Tekla Structures main frame is available.
                return Tekla.Structures.Dialog.MainWindow.Frame != null ? Tekla.Structures.Dialog.MainWindow.Frame.Handle : System.IntPtr.Zero;
            }
        }

        /// <summary>
        /// Obtains whether Tekla Structures is set to its Imperial notation.
        /// </summary>
        public static bool IsImperial
        {
            get
            {
                var settingWindow = TxAdvancedOptions.XsImperial;
                if (string.IsNullOrEmpty(settingWindow) || (string.CompareOrdinal(settingWindow, "1") != 0 && !string.Equals(settingWindow, "TRUE", System.StringComparison.OrdinalIgnoreCase)))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Obtains the current model folder directory.
        /// </summary>
        public static string ModelFolder
        {
            get
            {
                var mModel = new Model();
                return mModel.GetInfo().ModelPath;
            }
        }

        /// <summary>
        /// Connect to Tekla Structures.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool ConnectWithDialog()
        {
            // Shows a message and returns false when there is no connection or no model is open.
            // It returns true only with a loaded model.
            Model tModel = new Model();
            if (tModel.GetConnectionStatus())
            {
                if (string.IsNullOrEmpty(tModel.GetInfo().ModelPath))
                {
                    MessageBox.Show("Model is not loaded in TeklaStructures, you must load a model first.");
                    return false;
                }

                return true;
            }

            MessageBox.Show("Cannot connect to TeklaStructures process, Tekla Structures must first be running.");
            return false;
        }

        /// <summary>
        /// Obtains the current workplane transformation plane.
        /// </summary>
        /// <param name="tModel">
        /// The t model.
        /// </param>
        /// <returns>
        /// The <see cref="TransformationPlane"/>.
        /// </returns>
        public static TransformationPlane GetWorkPlane(this Model tModel)
        {
            // Callers keep this plane and restore it in a finally block after switching planes.
            return tModel.GetWorkPlaneHandler().GetCurrentTransformationPlane();
        }

        /// <summary>
        /// Set workplane to global coordinates.
        /// </summary>
        /// <param name="tModel"></param>
        public static void SetWorkPlaneToGlobal(this Model tModel)
        {
            var mModel = new Model();
            // A default TransformationPlane is the global coordinate system.
            mModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());
        }

        /// <summary>
        /// Sets work plane to the given coordinate system.
        /// </summary>
        /// <param name="tModel"></param>
        /// <param name="tCoordinateSystem"></param>
        public static bool SetWorkPlane(this Model tModel, CoordinateSystem tCoordinateSystem)
        {
            // A null input returns false and leaves the current work plane unchanged.
            if (tCoordinateSystem == null)
            {
                return false;
            }

            return tModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(tCoordinateSystem));
        }

        /// <summary>
        /// Sets work plane to current transformation plane.
        /// </summary>
        /// <param name="tModel"></param>
        /// <param name="tTransformationPlane"></param>
        public static bool SetWorkPlane(this Model tModel, TransformationPlane tTransformationPlane)
        {
            if (tTransformationPlane == null)
            {
                return false;
            }

            return tModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(tTransformationPlane);
        }
        
        /// <summary>
        /// Obtains the objects selected in the model, in the order they are selected.
        /// </summary>
        /// <param name="tModel"></param>
        public static List<ModelObject> GetSelectedObjects(this Model tModel)
        {
            return new Tekla.Structures.Model.UI.ModelObjectSelector().GetSelectedObjects().Cast<ModelObject>().ToList();
        }

        /// <summary>
        /// Sets Tekla Structures workplane to ModelObjects coordinate system.
        /// </summary>
        /// <param name="tModel"></param>
        /// <param name="mo"></param>
        public static bool SetWorkPlane(this Model tModel, ModelObject mo)
        {
            if (mo == null)
            {
                return false;
            }

            // The work plane becomes the object's local coordinate system.
            return tModel.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane(mo.GetCoordinateSystem()));
        }
    }
}
