/*
 * Sets up a filter built directly on IsmBaseFilter that keeps site, story, beam, beam analysis
 * data and plate object types, naming properties only for site and story.
 */
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmFilter;

namespace BravoLia.TsIsmFilter
{
    public class IsmAnalysisDataFilterWithLoadsAndStories : IsmBaseFilter
    {
        #region Constructor
        public IsmAnalysisDataFilterWithLoadsAndStories()
        {
            //Site
            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_SITE);
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_SITE, "Name");


            //Story
            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_STORY);
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_STORY, "LoadCause");
            AddKeeperProperty(IsmObjectType.ISM_OBJECT_TYPE_STORY, "Name");

            //Beam
            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_BEAM);

            // Beam, beam analysis data and plate are registered without any AddKeeperProperty
            // calls.
            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_BEAM_LINKED_ANALYSIS_DATA);



            //Plate
            AddKeeperObjectType(IsmObjectType.ISM_OBJECT_TYPE_PLATE);
        }


        #endregion
    }
}
