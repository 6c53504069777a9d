/*
 * Copies Tekla Structures load groups into an ISM model as ISM load cases. Both TsToIsm overloads
 * follow the same path: turn the Tekla ID into a string, ask GuidMapper for an ISM ID recorded for
 * it, call AddLoadCase on the ISM model, and record a mapping only when none was found. The
 * GuidMapper store is the state shared across calls, and through it a group that has been mapped
 * once keeps its ISM ID. The analysis-group overload sets the load cause from a fixed table keyed
 * on the group type. The model-group overload sets a default cause instead; when the ISM model has
 * a shadow model, it prefers the ID of a same-named shadow case and asks ISM to copy the cause
 * across.
 */
using System;
using Bentley.Structural.Ism.Api_5_0;
using Tekla.Structures.Analysis;
using Tekla.Structures.Model;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    /// <summary>
    /// Class To convert LoadCase Objects between ISM and Tekla Structures
    /// </summary>
    public class LoadCaseMapper
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(typeof(LoadCaseMapper));

        /// <summary>
        /// Convert Loadcase from Tekla to ISM
        /// </summary>
        /// <param name="tsModel">Reference to Tekla Structures Model</param>
        /// <param name="ismModel">Reference to ISM Model</param>
        /// <param name="analysisLoadGroup">LoadCase class</param>
        public static void TsToIsm(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, AnalysisLoadGroup analysisLoadGroup)
        {
            // GuidMapper works with string keys, so the Tekla ID is turned into text, and that
            // same text is used both for the lookup and for any mapping written below.
            string tsLoadCaseGuid = analysisLoadGroup.ID.ToString();
            string ismLoadCaseGuid = null;

            // A null result means this Tekla group has no stored mapping yet; the null is passed
            // straight to AddLoadCase and also decides whether the mapping step below runs.
            ismLoadCaseGuid = GuidMapper.GetIsmLoadCaseGuidByTeklaGuid(tsLoadCaseGuid);

            //Create or get LoadCase ISM
            IIsmLoadCase ismLoadcase = ismModel.AddLoadCase(ismLoadCaseGuid);

            // Only a group with no stored mapping gets one; an existing mapping is never rewritten
            // here, so the Tekla ID keeps pointing at the same ISM ID on later calls.
            if (ismLoadCaseGuid == null)
            {
                // The Id read back from the returned case is what gets stored, so the mapping
                // holds whatever ID AddLoadCase gave the case when it was called with null.
                GuidMapper.AddLoadCaseMapping(tsLoadCaseGuid, ismLoadcase.Id);
            }


            // The name is set on every call, including when a stored mapping was reused, so a
            // renamed Tekla group renames its ISM case too.
            ismLoadcase.Name = analysisLoadGroup.Name;

            // Each listed Tekla group type, across the EC, AISC, BS, CM66, BAEL, IBC, ASCE and NBC
            // prefixes, sets exactly one ISM cause, and several types share a cause. For example,
            // ASCE_SNOW, IBC_SNOW, NBC_SNOW, BS_SNOW and EC_SNOW all end as LoadCauseS.
            switch (analysisLoadGroup.Type)
            {
                // An undefined Tekla type gets LoadCauseNone, which is not the LoadCauseUm that
                // the default branch and the OTHER and MISC types receive.
                case AnalysisLoadGroup.LoadGroupTypeEnum.UNDEFINED:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseNone;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_SELF_WEIGHT:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseSelfWeight;
                    break;
                // EC_PERMANENT, like EC_SELF_WEIGHT and the favourable and unfavourable permanent
                // types, maps to LoadCauseSelfWeight, while EC_DEAD maps to LoadCauseG.
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_PERMANENT:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseSelfWeight;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_SUPERIMPOSED_DEAD:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseSuperimposedDead;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_PRESTRESSING:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCausePrestress;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_IMPOSED_DOMESTIC:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseQResidential;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_IMPOSED_OFFICE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseQOffice;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_IMPOSED_CONGREGATION:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseQAssembly;
                    break;
                // Shopping has no cause of its own in this table and takes the general LoadCauseQ,
                // the same cause as EC_IMPOSED.
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_IMPOSED_SHOPPING:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseQ;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_IMPOSED_STORAGE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseQStorage;
                    break;
                // Light and heavy traffic both map to LoadCauseUm, so the two cannot be told apart
                // from the ISM cause alone.
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_TRAFFIC_LIGHT:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseUm;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_TRAFFIC_HEAVY:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseUm;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_SNOW:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseS;
                    break;
                // Favourable and unfavourable permanent loads both become LoadCauseSelfWeight, so
                // the favourable or unfavourable distinction is not carried into the cause.
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_PERMANENT_FAVOURABLE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseSelfWeight;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_PERMANENT_UNFAVOURABLE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseSelfWeight;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_WIND:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseW;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_DEAD:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseG;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_IMPOSED:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseQ;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_RAIN:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseR;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_OTHER:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseUm;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.EC_TEMPERATURE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseT;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.AISC_SELF_WEIGHT:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseSelfWeight;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.AISC_DEAD:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseG;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.AISC_SUPERIMPOSED_DEAD:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseSuperimposedDead;
                    break;
                // Every earthquake type in the table, from AISC through NBC, maps to LoadCauseAd.
                case AnalysisLoadGroup.LoadGroupTypeEnum.AISC_EARTHQUAKE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseAd;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.AISC_WIND:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseW;
                    break;
                // Every OTHER and MISC type in the table maps to LoadCauseUm, the same cause the
                // default branch uses.
                case AnalysisLoadGroup.LoadGroupTypeEnum.AISC_OTHER:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseUm;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.AISC_MISC:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseUm;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.BS_DEAD:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseG;
                    break;
                // BS self weight goes to LoadCauseG, the same cause as BS_DEAD, whereas the EC,
                // AISC, CM66 and BAEL self-weight types go to LoadCauseSelfWeight.
                case AnalysisLoadGroup.LoadGroupTypeEnum.BS_SELF_WEIGHT:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseG;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.BS_IMPOSED:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseQ;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.BS_SNOW:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseS;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.BS_EARTHQUAKE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseAd;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.BS_RAIN:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseR;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.BS_ICE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseIce;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.BS_TEMPERATURE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseT;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.CM66_SELF_WEIGHT:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseSelfWeight;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.CM66_OTHER:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseUm;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.CM66_WIND:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseW;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.CM66_EARTHQUAKE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseAd;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.CM66_RAIN:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseR;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.CM66_TEMPERATURE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseT;
                    break;
                // Fire has no cause of its own in this table and takes LoadCauseT, the same cause
                // as CM66_TEMPERATURE.
                case AnalysisLoadGroup.LoadGroupTypeEnum.CM66_FIRE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseT;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.BAEL_SELF_WEIGHT:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseSelfWeight;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.BAEL_OTHER:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseUm;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.BAEL_WIND:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseW;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.BAEL_EARTHQUAKE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseAd;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.BAEL_RAIN:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseR;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.BAEL_TEMPERATURE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseT;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.BAEL_MISC:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseUm;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.IBC_DEAD:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseG;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.IBC_LIVE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseQ;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.IBC_SNOW:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseS;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.IBC_EARTHQUAKE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseAd;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.IBC_RAIN:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseR;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.IBC_WIND:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseW;
                    break;
                // Only the IBC, ASCE and NBC cases in this table map to LoadCauseFluid and
                // LoadCauseSoil.
                case AnalysisLoadGroup.LoadGroupTypeEnum.IBC_FLUID:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseFluid;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.IBC_SOIL:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseSoil;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.IBC_ICE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseIce;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.IBC_TEMPERATURE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseT;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.ASCE_DEAD:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseG;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.ASCE_LIVE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseQ;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.ASCE_SNOW:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseS;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.ASCE_EARTHQUAKE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseAd;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.ASCE_RAIN:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseR;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.ASCE_WIND:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseW;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.ASCE_FLUID:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseFluid;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.ASCE_SOIL:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseSoil;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.ASCE_ICE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseIce;
                    break;
                // Wind on ice goes to LoadCauseIce rather than LoadCauseW, so it lands with the
                // plain ice types.
                case AnalysisLoadGroup.LoadGroupTypeEnum.ASCE_WIND_ON_ICE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseIce;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.ASCE_TEMPERATURE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseT;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.NBC_DEAD:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseG;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.NBC_LIVE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseQ;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.NBC_SNOW:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseS;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.NBC_EARTHQUAKE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseAd;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.NBC_TEMPERATURE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseT;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.NBC_RAIN:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseR;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.NBC_FLUID:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseFluid;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.NBC_SOIL:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseSoil;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.NBC_ICE:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseIce;
                    break;
                case AnalysisLoadGroup.LoadGroupTypeEnum.NBC_WIND:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseW;
                    break;
                // Any type value without a case above becomes LoadCauseUm, so the cause is always
                // assigned after this switch.
                default:
                    ismLoadcase.LoadCause = IsmLoadCause.LoadCauseUm;
                    break;
            }
        }

        /// <summary>
        /// Convert Loadcase from Tekla to ISM
        /// </summary>
        /// <param name="tsModel">Reference to Tekla Structures Model</param>
        /// <param name="ismModel">Reference to ISM Model</param>
        /// <param name="modelLoadGroup">LoadCase class</param>
        public static void TsToIsm(Tekla.Structures.Model.Model tsModel, IIsmModel ismModel, LoadGroup modelLoadGroup)
        {
            // The key comes from Identifier.ID of the model LoadGroup, where the other overload
            // reads ID directly. Both overloads use the same GuidMapper load-case lookup.
            string tsLoadCaseGuid = modelLoadGroup.Identifier.ID.ToString();
            string ismLoadCaseGuid = null;

            // The stored mapping decides below whether to record one. The target ID comes from
            // the shadow model name match, or from the stored mapping when there is no match.
            ismLoadCaseGuid = GuidMapper.GetIsmLoadCaseGuidByTeklaGuid(tsLoadCaseGuid);
            // The shadow model is searched by GroupName, and a case found there takes priority
            // over the stored mapping when the ID is chosen.
            IIsmLoadCase isLoadCase = FindLoadCaseFromShadowModelByCaseName(ismModel, modelLoadGroup.GroupName);
            IIsmLoadCase ismLoadcase = null;
            string id = null;
            if (isLoadCase != null)
            {
                // A new string is built from the shadow case's Id characters, so AddLoadCase
                // receives a separate string instance holding the same text.
                id = new string(isLoadCase.Id.ToCharArray());
            }

            // The id is null when there is no shadow model or no same-named case; the recorded
            // mapping is then used, if any.
            ismLoadcase = ismModel.AddLoadCase(id ?? ismLoadCaseGuid);

            // The mapping is written only when none was stored. After a shadow match it records
            // the shadow ID, and an existing mapping stays unchanged even if the shadow match
            // supplied a different ID.
            if (ismLoadCaseGuid == null)
            {
                GuidMapper.AddLoadCaseMapping(tsLoadCaseGuid, ismLoadcase.Id);
            }


            // GroupName is used both as the ISM name and as the key for the shadow search, so a
            // renamed group may match a different shadow case on the next call.
            ismLoadcase.Name = modelLoadGroup.GroupName;
            // The cause is reset to LoadCauseUm on every call. Without a shadow model it stays
            // that way, because no type from the model LoadGroup is read here.
            ismLoadcase.LoadCause = IsmLoadCause.LoadCauseUm;

            // This runs after the reset, so any cause it sets replaces the LoadCauseUm default. It
            // is called whenever a shadow model exists, even when no shadow case matched the group
            // name.
            if (ismModel.ShadowModel != null)
            {
                ismLoadcase.CopyCompatibleShadowLoadCause();
            }
        }

        /// <summary>
        /// Find a corresponding ISM load case from shadow model
        /// </summary>
        /// <param name="ismModel">Reference to ISM model</param>
        /// <param name="loadCaseName">Tekla Structures load case name</param>
        /// <returns>the found load case</returns>
        private static IIsmLoadCase FindLoadCaseFromShadowModelByCaseName(IIsmModel ismModel, string loadCaseName)
        {
            // Stays null unless a match is found, and that null is the result when there is no
            // shadow model and when no name matches.
            IIsmLoadCase isLoadCase = null;
            if (ismModel.ShadowModel != null) //shadow model exist
            {
                // The shadow load cases are fetched again on each call, so mapping many groups
                // walks the shadow list once per group.
                var isLoadCases = ismModel.ShadowModel.GetLoadCases();
                foreach (IIsmLoadCase loadCase in isLoadCases)
                {
                    // The string == operator compares ordinally and is case-sensitive, so "Dead"
                    // does not match "dead". If several shadow cases share a name, the break
                    // returns the first one in enumeration order.
                    if (loadCase.Name == loadCaseName)
                    {
                        isLoadCase = loadCase;
                        break;
                    }
                }
            }
            // The caller treats null as "no shadow ID" and falls back to the stored mapping
            // through the ?? operator.
            return isLoadCase;
        }

    }
}
