namespace BraceDimensions.Tools
{
    using System.Collections.Generic;

    using Tekla.Structures.Dialog.UIControls;

    /// <summary>
    /// Methods which assist in retrieving input settings files on a standard basis.
    /// </summary>
    public static class TxSettings
    {
        #region Public methods and operators

        /// <summary>
        /// Gets a list of matching settings files in unicode ordinal sort order.
        /// </summary>
        /// <param name="fileExtension">Search pattern with wildcards, such as *.xml</param>
        /// <returns>List of files in unicode ordinal sort order if any; otherwise empty set.</returns>
        public static List<string> GetTeklaSettingFiles(string fileExtension)
        {
            // The pattern is a wildcard such as *.xml. Matches from all standard property
            // directories are returned together in ordinal order.
            var environmentDir = EnvironmentFiles.GetStandardPropertyFileDirectories();
            return EnvironmentFiles.GetMultiDirectoryFileList(environmentDir, fileExtension);
        }

        #endregion
    }
}
