using System.Collections.Generic;
using NeutralFileIO.Data;
using Tekla.Structures.Dialog;
using Tekla.Structures.Model;

namespace NeutralFileIO.Tools
{
    /// <summary>Writes the model description read from the file into the host's project information.</summary>
    internal static class ProjectProperties
    {
        internal static void SetModelInformation(Localization localization, RawModel rawModel, List<ReadFileError> errLog)
        {
            ProjectInfo projectInfo = new Model().GetProjectInfo();
            SetIfGiven(rawModel.ModelName, value => projectInfo.Name = value);
            SetIfGiven(rawModel.ModelDescription, value => projectInfo.Description = value);
            SetIfGiven(rawModel.ModelClient, value => projectInfo.Builder = value);
            SetIfGiven(rawModel.ModelContractNo, value => projectInfo.ProjectNumber = value);
            SetIfGiven(rawModel.ModelLocation, value => projectInfo.Location = value);
            SetIfGiven(rawModel.ModelDesigner, value => projectInfo.Designer = value);
            if (!projectInfo.Modify())
                errLog.Add(new ReadFileError(-10000, localization.GetText("albl_Model_Description"), string.Empty, ReadFileError.ErrorTypes.Warning));
        }

        private static void SetIfGiven(string value, System.Action<string> set)
        {
            if (!string.IsNullOrEmpty(value))
                set(value);
        }
    }
}
