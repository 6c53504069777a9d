/*
 * Maps Tekla phases to ISM stories and back, with GuidMapper keeping the pairing keyed by the
 * phase number as text rather than by a Tekla GUID. Export looks up an existing ISM story id, adds
 * the story under that id and records a mapping only when the lookup found none. Import creates a
 * phase with a number above every existing one and a story marker in its comment, and records the
 * mapping only if the insert succeeds. The update direction only looks up the pairing and writes
 * nothing to the model.
 */
using System.Collections.Generic;
using log4net;
using Tekla.Structures.Model;

using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmCore.Settings;
using System;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    public class StoryMapper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof (StoryMapper));

        /// <summary>
        /// Written to PhaseComment of phases created from ISM stories; the US wording is used only
        /// in the usimp and usmet environments, the other constant everywhere else.
        /// </summary>
        public const string StoriesMarkerUS = "[ISM Story]";
        public const string StoriesMarkerOtherCountries = "[ISM Storey]";

        public static void TsToIsm(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, Phase tsObj)
        {
            string tsObject = tsObj.PhaseNumber.ToString();
            string ismObject = null;
            ismObject = GuidMapper.GetIsmStoryGuidByTeklaGuid(tsObject);
            var ismOj = ismModel.AddStory(ismObject);
            // A null lookup means this phase had no story yet, so the id of the story just added
            // is stored for later runs.
            if (ismObject == null)
            {
                GuidMapper.AddStoryMapping(tsObject, ismOj.Id);
            }
            ismOj.Name = tsObj.PhaseName;
        }

        public static void IsmToTsUpdate(Tekla.Structures.Model.Model tsModel, IIsmStory ismObj)
        {
            string ismObject = ismObj.Id;
            string tsObject = GuidMapper.GetTeklaStoryGuidByIsmGuid(ismObject);
        }

        public static void IsmToTsInsert(Tekla.Structures.Model.Model tsModel, IIsmStory ismObj)
        {
            Phase tsObj = new Phase();
            tsObj.PhaseName = ismObj.Name ?? string.Empty;
            // The number is taken before Insert, and the same number becomes the mapping key once
            // the insert succeeds.
            tsObj.PhaseNumber = GetNextAvailablePhaseNumber(tsModel);

            if (EnvironmentHandler.CurrentEnvironment.Name == "usimp" || EnvironmentHandler.CurrentEnvironment.Name == "usmet")
            {
                tsObj.PhaseComment = StoriesMarkerUS;
            }
            else
            {
                tsObj.PhaseComment = StoriesMarkerOtherCountries;
            }


            bool workedOut = tsObj.Insert();

            if (workedOut)
            {
                GuidMapper.AddStoryMapping(tsObj.PhaseNumber.ToString(), ismObj.Id);
            }
        }

        /// <summary>
        /// Returns one more than the highest phase number, not the first gap: phases 1, 2 and 5
        /// give 6, and a null collection or a model without phases gives 1.
        /// </summary>
        private static int GetNextAvailablePhaseNumber(Tekla.Structures.Model.Model tsModel)
        {
            PhaseCollection phColl = tsModel.GetPhases();
            if (phColl == null) return 1;
            List<int> phColl_Sorted = new List<int>();
            foreach (Phase ph in phColl)
            {
                phColl_Sorted.Add(ph.PhaseNumber);
            }
            phColl_Sorted.Sort();
            int lastPhaseNumberInTheSerie = 1;
            if (phColl_Sorted.Count > 0)
            {
                lastPhaseNumberInTheSerie = phColl_Sorted[phColl_Sorted.Count - 1];
                lastPhaseNumberInTheSerie += 1;
            }
            return lastPhaseNumberInTheSerie;
        }
    }
}
