/*
 * Declares three operations that all take a ModelInformation argument. One returns an IIsmModel;
 * the other two take an existing IIsmModel or an IIsmUpdateApplicationInfo and return nothing, so
 * their effects happen only inside the implementation.
 */
using System.Linq;
using BravoLia.TsIsmCore.Model.Bean;
using BravoLia.TsIsmCore.Util;
using Bentley.Structural.Ism.Api_5_0;
using Tekla.Structures.Model;
using BravoLia.TsIsmCore.Model.Mapper;
using log4net;
using log4net.Core;

namespace BravoLia.TsIsmCore.Data.Handler
{
    public interface IDataHandler
    {
        /// <summary>
        /// Clear ISM model and building all elements from scratch. 
        /// </summary>
        IIsmModel CreateModelOfAppData(ModelInformation modelInformation);
        void CreateAppDataFromModel(IIsmModel repositoryModel, ModelInformation modelInformation);
        void UpdateAppDataFromIsmChange(IIsmUpdateApplicationInfo updateInfo, ModelInformation modelInformation); 

    }
}
