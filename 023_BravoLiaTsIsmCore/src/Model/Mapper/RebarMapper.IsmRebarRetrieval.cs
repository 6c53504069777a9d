/*
 * Links ISM reinforcement objects (Bentley ISM API) with the Tekla rebars of one member and wraps
 * each link in a bean. For longitudinal rebars, each ISM id is looked up in six type dictionaries
 * (rectangle, grid, layer, circle, custom, single), and GuidMapper supplies the Tekla rebar GUIDs
 * tied to it. When the Tekla rebars don't pass the check for that ISM shape, they are split into
 * layer, custom or single-bar beans with no ISM object. RetrieveParallelRebars builds the six
 * dictionaries keyed by ISM id, in the shape the longitudinal method reads. For perpendicular
 * rebars, each Tekla rebar is classified by its own geometry first and then given any matching tie
 * rebar from the ISM shadow model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BravoLia.TsIsmCore.Model.Bean;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Bentley.Structural.Ism.Api_5_0;
using log4net;
using BravoLia.TsIsmCore.Util;


namespace BravoLia.TsIsmCore.Model.Mapper
{
    public partial class RebarMapper
    {
        #region Private methods
        /// <summary>
        /// We check the available geometry of the provided elements and might assume 
        /// the semantics of the ISM-rebar, as we know the semantics of the predefined profile.
        /// </summary>
        private static List<LongitudinalRebarBean> CreateValidLongitudinalRebarBeanFromIsmRebars(MemberBean member, List<string> ismGuids, Dictionary<string, Reinforcement> rebarGroupByGuid, Dictionary<string, IIsmRectangleParallelRebar> ismRectangleRebar, Dictionary<string, IIsmGridParallelRebar> ismGridRebar, Dictionary<string, IIsmLayerParallelRebar> ismLayerRebar, Dictionary<string, IIsmCircleParallelRebar> ismCircleRebar, Dictionary<string, IIsmCustomParallelRebar> ismCustomRebar, Dictionary<string, IIsmSingleRebar> ismSingleRebar)
        {
            // retrieve valid longitunidal rebars 
            List<LongitudinalRebarBean> validLongRebars = new List<LongitudinalRebarBean>();
            // Each ISM id ends in at most one branch: the dictionaries are tested in the order
            // rectangle, grid, layer, circle, custom, single. Every branch ends with continue, so
            // an id found in two dictionaries is handled only by the first one.
            foreach (string ismId in ismGuids)
            {
                // The Tekla GUIDs carry suffixes that encode a side or a position index, and each
                // branch below parses them in its own way.
                List<string> rebarGuids = GuidMapper.GetTeklaRebarGuidByIsmGuid(ismId);
                // This guard matters to later branches: the layer and single branches read
                // rebarGuids[0] without checking the count themselves.
                if (rebarGuids.Count == 0)
                {
                    RebarMapper.Logger.Debug("no TS associated GUID found");
                    continue;
                }
                // A rectangle can map to up to four Tekla rebar groups (top, bottom, left, right),
                // and the GUID suffix decides which side each group fills.
                if (ismRectangleRebar.ContainsKey(ismId))
                {
                    RectangleRebarBean rectangleRebar = new RectangleRebarBean(member.ModelPart, ismRectangleRebar[ismId]);
                    // Keeps the groups in the order they were found, so they can be turned into
                    // separate beans if the rectangle as a whole is rejected.
                    List<RebarGroup> potentialRebarGroups = new List<RebarGroup>();
                    foreach (string rebarGuid in rebarGuids)
                    {
                        // Drops the last two characters as the side suffix. For example, a GUID
                        // "abc_T" is looked up as "abc". Each suffix is therefore assumed to be
                        // exactly two characters long.
                        string localRebarGuid = rebarGuid.Substring(0, rebarGuid.Length - 2);
                        
                        if (rebarGroupByGuid.ContainsKey(localRebarGuid))
                        {
                            // The cast with as yields null when the stored Reinforcement is not a
                            // RebarGroup, and that null is still placed in the side property and
                            // in the list.
                            if (rebarGuid.EndsWith("_T"))
                            {
                                rectangleRebar.TopRebars = rebarGroupByGuid[localRebarGuid] as RebarGroup;
                                potentialRebarGroups.Add(rectangleRebar.TopRebars);
                                continue;
                            }
                            else if (rebarGuid.EndsWith(RectangleBottomBarPostfix))
                            {
                                rectangleRebar.BottomRebars = rebarGroupByGuid[localRebarGuid] as RebarGroup;
                                potentialRebarGroups.Add(rectangleRebar.BottomRebars);
                                continue;
                            }
                            if (rebarGuid.EndsWith(RectangleLeftBarPostfix))
                            {
                                rectangleRebar.LeftRebars = rebarGroupByGuid[localRebarGuid] as RebarGroup;
                                potentialRebarGroups.Add(rectangleRebar.LeftRebars);
                                continue;
                            }
                            else if (rebarGuid.EndsWith(RectangleRightBarPostfix))
                            {
                                rectangleRebar.RightRebars = rebarGroupByGuid[localRebarGuid] as RebarGroup;
                                potentialRebarGroups.Add(rectangleRebar.RightRebars);
                                continue;
                            }
                            else
                            {
                                // A GUID whose suffix matches no side is skipped without any
                                // message.
                                continue;
                            }
                        }
                        else
                        {
                            // A missing Tekla rebar is reported to the log, the error list and the
                            // rebar mapping messages. The loop goes on, so the rectangle may be
                            // left with some sides unset before it is checked.
                            RebarMapper.Logger.Error("TS rebar " + localRebarGuid + " is missing and cannot be assigned to ISM rebar " + ismId);
                            ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(localRebarGuid, ConversionMessageObjectType.REBAR, ConversionMessageUseCase.MAP, "the rebar is missing and cannot be assigned to ISM rebar"));
                            ConversionMessageCenter.AddRebarMappingMessage("TS rebar " + localRebarGuid + " is missing and cannot be assigned to ISM rebar " + ismId);
                        }
                    }
                    // check rectangle for validity
                    if (CheckTeklaRectangleRebar(rectangleRebar))
                    {
                        // Only a rectangle that passes the check keeps its link to the ISM
                        // rectangle object.
                        validLongRebars.Add(rectangleRebar);
                    }
                    else
                    {
                        // transform rectangle into layers / custom if valid
                        foreach (RebarGroup rebarGroup in potentialRebarGroups)
                        {
                            // Fallback: each collected group becomes its own bean. Equally spaced
                            // groups become layers, and the rest become custom rebars. Both are
                            // built with a null ISM object, so the link to the original ISM
                            // rectangle is not kept.
                            if (RebarUtils.HasEqualSpacing(rebarGroup))
                            {
                                // layer
                                LayerRebarBean layerRebar = new LayerRebarBean(member.ModelPart, null);
                                layerRebar.Rebars = rebarGroup;
                                validLongRebars.Add(layerRebar);
                            }
                            else
                            {
                                // custom
                                CustomRebarBean customRebar = new CustomRebarBean(member.ModelPart, null);
                                customRebar.Rebars = rebarGroup;
                                validLongRebars.Add(customRebar);
                            }
                        }
                    }
                    // Stops the rectangle case here, so no other ISM type is tested for this id.
                    continue;
                }
                // A grid maps to several Tekla rebar groups. Each Tekla GUID ends with
                // GridBarPostfix and a number that gives the group's position.
                if (ismGridRebar.ContainsKey(ismId))
                {
                    GridRebarBean gridRebar = new GridRebarBean(member.ModelPart, ismGridRebar[ismId]);
                    // strings are returned by GuidMapper, not RebarGroups
                    // to be sorted we add them into an array sized by the highest index
                    int arrayLength = rebarGuids.Max(o => Convert.ToInt32(o.Substring(o.LastIndexOf(GridBarPostfix)).Replace(GridBarPostfix, string.Empty))) + 1;
                    string[] sortedRebarGuids = new string[arrayLength];
                    foreach (string fullBarGuidString in rebarGuids)
                    {
                        // The text before the last postfix occurrence is the lookup key, and the
                        // text after it is the slot. If two GUIDs share an index, the later one
                        // overwrites the earlier.
                        string rebarGuid = fullBarGuidString.Substring(0, fullBarGuidString.LastIndexOf(GridBarPostfix));
                        string index = fullBarGuidString.Substring(fullBarGuidString.LastIndexOf(GridBarPostfix)).Replace(GridBarPostfix, string.Empty);
                        int intindex = Convert.ToInt32(index);
                        // place into array
                        sortedRebarGuids[intindex] = rebarGuid;
                    }
 
                    // using sorted array, write back in order to RebarGroups
                    for (int i = 0; i < sortedRebarGuids.Length; i++)
                    {
                        string rebarGuid = sortedRebarGuids[i];
                        // Null slots are gaps in the numbering and are skipped, so
                        // gridRebar.Rebars holds only the indices that are present, in ascending
                        // order.
                        if (rebarGuid != null)
                        {
                            if (rebarGroupByGuid.ContainsKey(rebarGuid))
                            {
                                // The order of Rebars follows the parsed index, not the order that
                                // GuidMapper returned.
                                gridRebar.Rebars.Add(rebarGroupByGuid[rebarGuid] as RebarGroup);
                            }
                            else
                            {
                                // Missing groups are reported and left out, and the grid is still
                                // checked with the groups it has.
                                RebarMapper.Logger.Error("TS rebar " + rebarGuid + " is missing and cannot be assigned to ISM rebar " + ismId);
                                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(rebarGuid, ConversionMessageObjectType.REBAR, ConversionMessageUseCase.MAP, "the rebar is missing and cannot be assigned to ISM rebar"));
                                ConversionMessageCenter.AddRebarMappingMessage("TS rebar " + rebarGuid + " is missing and cannot be assigned to ISM rebar " + ismId);
                            }
                        }
                    }
                    // check grid for validity
                    if (CheckTeklaGridRebar(gridRebar))
                    {
                        // A grid that passes keeps its ISM grid object.
                        validLongRebars.Add(gridRebar);
                    }
                    else
                    {
                        // Fallback, as in the rectangle case: each group becomes a layer if
                        // equally spaced, otherwise a custom rebar, and neither keeps an ISM link.
                        foreach(RebarGroup rebarGroup in gridRebar.Rebars)
                        {
                            if (RebarUtils.HasEqualSpacing(rebarGroup))
                            {
                                // layer
                                LayerRebarBean layerRebar = new LayerRebarBean(member.ModelPart, null);
                                layerRebar.Rebars = rebarGroup;
                                validLongRebars.Add(layerRebar);
                            }
                            else
                            {
                                // custom
                                CustomRebarBean customRebar = new CustomRebarBean(member.ModelPart, null);
                                customRebar.Rebars = rebarGroup;
                                validLongRebars.Add(customRebar);
                            }
                        }
                    }
                    continue;
                }
                // A layer uses only the first Tekla GUID, without a suffix. Any further GUIDs
                // returned for this id are ignored.
                if (ismLayerRebar.ContainsKey(ismId))
                {
                    IIsmLayerParallelRebar layerParallelRebar = ismLayerRebar[ismId];
                    RebarGroup rebarGroup = null;
                    if (rebarGroupByGuid.ContainsKey(rebarGuids[0]))
                    {
                        rebarGroup = rebarGroupByGuid[rebarGuids[0]] as RebarGroup;
                    }
                    else
                    {
                        // With no Tekla group, nothing is added for this ISM layer, and the id is
                        // only reported.
                        RebarMapper.Logger.Error("TS rebar " + rebarGuids[0] + " is missing and cannot be assigned to ISM rebar " + ismId);
                        ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(rebarGuids[0], ConversionMessageObjectType.REBAR, ConversionMessageUseCase.MAP, "the rebar is missing and cannot be assigned to ISM rebar"));
                        ConversionMessageCenter.AddRebarMappingMessage("TS rebar " + rebarGuids[0] + " is missing and cannot be assigned to ISM rebar " + ismId);
                        continue;
                    }
                    // Only an equally spaced group keeps the ISM layer object. Otherwise the same
                    // group is wrapped as a custom rebar with no ISM link.
                    if (RebarUtils.HasEqualSpacing(rebarGroup))
                    {
                        LayerRebarBean teklaLayerRebar = new LayerRebarBean(member.ModelPart, layerParallelRebar);
                        teklaLayerRebar.Rebars = rebarGroup;
                        validLongRebars.Add(teklaLayerRebar);
                    }
                    else
                    {
                        // Layer has different spacings, construct as custom rebar
                        CustomRebarBean teklaCustomRebar = new CustomRebarBean(member.ModelPart, null);
                        teklaCustomRebar.Rebars = rebarGroup;
                        validLongRebars.Add(teklaCustomRebar);
                    }
                    continue;
                }
                // A circle is sorted like the grid, using CircleBarPostfix and a numeric index.
                // The same parse rules and exceptions apply, but each entry is a single bar, not a
                // group.
                if (ismCircleRebar.ContainsKey(ismId))
                {
                    CircleRebarBean circleRebar = new CircleRebarBean(member.ModelPart, ismCircleRebar[ismId]);
                    // to be sorted we add them into an array sized by the highest index
                    int arrayLength = rebarGuids.Max(o => Convert.ToInt32(o.Substring(o.LastIndexOf(CircleBarPostfix)).Replace(CircleBarPostfix, string.Empty))) + 1;
                    string[] sortedRebarGuids = new string[arrayLength];
                    foreach (string fullBarGuidString in rebarGuids)
                    {
                        string rebarGuid = fullBarGuidString.Substring(0, fullBarGuidString.LastIndexOf(CircleBarPostfix));
                        string index = fullBarGuidString.Substring(fullBarGuidString.LastIndexOf(CircleBarPostfix)).Replace(CircleBarPostfix, string.Empty);
                        int intindex = Convert.ToInt32(index);
                        // place into array
                        sortedRebarGuids[intindex] = rebarGuid;
                    }
                    // using sorted array, write back in order to SingleBars
                    List<SingleRebar> rebars = new List<SingleRebar>();
                    for (int i = 0; i < sortedRebarGuids.Length; i++)
                    {
                        string rebarGuid = sortedRebarGuids[i];
                        if (rebarGuid != null)
                        {
                            if (rebarGroupByGuid.ContainsKey(rebarGuid))
                            {
                                rebars.Add(rebarGroupByGuid[rebarGuid] as SingleRebar);
                            }
                            else
                            {
                                RebarMapper.Logger.Error("TS rebar " + rebarGuid + " is missing and cannot be assigned to ISM rebar " + ismId);
                                ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(rebarGuid, ConversionMessageObjectType.REBAR, ConversionMessageUseCase.MAP, "the rebar is missing and cannot be assigned to ISM rebar"));
                                ConversionMessageCenter.AddRebarMappingMessage("TS rebar " + rebarGuid + " is missing and cannot be assigned to ISM rebar " + ismId);
                            }
                        }
                    }
                    // The rebars are assigned before the check, because CheckTeklaCircleRebar
                    // works on the filled bean.
                    circleRebar.Rebars = rebars;
                    
                    // check circlerebar for validity
                    if (CheckTeklaCircleRebar(circleRebar))
                    {
                        // A circle that passes keeps its ISM circle object.
                        validLongRebars.Add(circleRebar);
                    }
                    else
                    {
                        // transform
                        foreach (SingleRebar rebar in circleRebar.Rebars)
                        {
                            // Fallback: every bar in the circle becomes its own SingleBarBean with
                            // no ISM object.
                            SingleBarBean singleBar = new SingleBarBean(member.ModelPart, null);
                            singleBar.Rebars = rebar;
                            validLongRebars.Add(singleBar);
                        }
                    }
                    continue;
                }
                if (ismCustomRebar.ContainsKey(ismId))
                {
                    // A custom bean always keeps its ISM object, whichever Tekla form is found
                    // below.
                    CustomRebarBean customRebar = new CustomRebarBean(member.ModelPart, ismCustomRebar[ismId]);

                    // simple version, if we only have ONE reinforcement, we take it
                    if (rebarGuids.Count == 1 && rebarGroupByGuid.ContainsKey(rebarGuids[0]) && rebarGroupByGuid[rebarGuids[0]] as RebarGroup != null)
                    {
                        customRebar.Rebars = rebarGroupByGuid[rebarGuids[0]] as RebarGroup;
                    }
                    else
                    {
                        // Special case where ISM rebar collects a bunch of Single Rebars representing bars that cannot be organized otherwise
                        List<string> singleGuids = new List<string>();
                        foreach (string fullBarGuidString in rebarGuids)
                        {
                            // Each GUID is cut at the last CustomBarPostfix. Unlike grid and
                            // circle, no index is parsed, so the bars keep the order GuidMapper
                            // returned. A GUID without the postfix makes Substring throw.
                            string rebarGuid = fullBarGuidString.Substring(0, fullBarGuidString.LastIndexOf(CustomBarPostfix));
                            singleGuids.Add(rebarGuid);

                        }
                        List<SingleRebar> rebars = new List<SingleRebar>();
                        for (int i = 0; i < singleGuids.Count; i++)
                        {
                            string rebarGuid = singleGuids[i];
                            if (rebarGuid != null)
                            {
                                if (rebarGroupByGuid.ContainsKey(rebarGuid))
                                {
                                    rebars.Add(rebarGroupByGuid[rebarGuid] as SingleRebar);
                                }
                                else
                                {
                                    RebarMapper.Logger.Error("TS rebar " + rebarGuid + " is missing and cannot be assigned to ISM rebar " + ismId);
                                    ConversionMessageCenter.AddErrorMessage(new ConversionMessageInfo(rebarGuid, ConversionMessageObjectType.REBAR, ConversionMessageUseCase.MAP, "the rebar is missing and cannot be assigned to ISM rebar"));
                                    ConversionMessageCenter.AddRebarMappingMessage("TS rebar " + rebarGuid + " is missing and cannot be assigned to ISM rebar " + ismId);
                                }
                            }
                        }
                        // The single bars go to SingleRebars, not Rebars, so a bean filled in this
                        // branch leaves Rebars unset.
                        customRebar.SingleRebars = rebars;
                    }
                    // The custom bean is added even when none of its Tekla bars were found.
                    validLongRebars.Add(customRebar);
                    continue;
                }
                if (ismSingleRebar.ContainsKey(ismId))
                {
                    SingleBarBean singleRebar = new SingleBarBean(member.ModelPart, ismSingleRebar[ismId]);
                    // If the single bar is missing, the bean is still added with Rebars unset, and
                    // no error message is recorded.
                    if (rebarGroupByGuid.ContainsKey(rebarGuids[0]))
                    {
                        singleRebar.Rebars = rebarGroupByGuid[rebarGuids[0]] as SingleRebar;
                    }
                    validLongRebars.Add(singleRebar);
                    continue;
                }
            }
            return validLongRebars;
        }

        /// <summary>
        /// Loads the ISM tie rebars into eight type dictionaries, then builds one bean per Tekla
        /// perpendicular rebar of the member. Each bean gets any ISM tie whose id matches that
        /// rebar's mapped GUIDs.
        /// </summary>
        private static List<PerpendicularRebarBean> MapPerpendicularRebars(MemberBean member, Tekla.Structures.Model.Model teklaModel, IIsmModel ismModel)
        {
            Dictionary<string, IIsmRectangleTieRebar> ismRectangleTieRebars = new Dictionary<string,IIsmRectangleTieRebar>();
            Dictionary<string, IIsmLappedTopRectangleTieRebar> ismLappedTopRectangleTieRebars = new Dictionary<string, IIsmLappedTopRectangleTieRebar>();
            Dictionary<string, IIsmDiamondTieRebar> ismDiamondTieRebars = new Dictionary<string, IIsmDiamondTieRebar>();
            Dictionary<string, IIsmOpenUTieRebar> ismOpenUTieRebars = new Dictionary<string, IIsmOpenUTieRebar>();
            Dictionary<string, IIsmCircleTieRebar> ismCircleTieRebars = new Dictionary<string, IIsmCircleTieRebar>();
            Dictionary<string, IIsmSpiralTieRebar> ismSpiralTieRebars = new Dictionary<string, IIsmSpiralTieRebar>();
            Dictionary<string, IIsmStraightPerpendicularRebar> ismStraightPerpendicularRebars = new Dictionary<string, IIsmStraightPerpendicularRebar>();
            Dictionary<string, IIsmCustomPerpendicularRebar> ismCustomPerpendicularRebars = new Dictionary<string, IIsmCustomPerpendicularRebar>();
            // The dictionaries are filled only when the ISM model has a shadow model. Otherwise
            // they stay empty, and every bean keeps only its geometry-based type with no ISM rebar
            // set.
            if (ismModel.ShadowModel != null)
            {
                RetrievePerpendicularRebars(ismModel.ShadowModel, ref ismRectangleTieRebars, ref ismLappedTopRectangleTieRebars, ref ismDiamondTieRebars, ref ismOpenUTieRebars, ref ismCircleTieRebars, ref ismSpiralTieRebars, ref ismStraightPerpendicularRebars, ref ismCustomPerpendicularRebars);
            }


            List<PerpendicularRebarBean> perpendicularRebars = new List<PerpendicularRebarBean>();
            // A bean is produced for every Tekla perpendicular rebar, matched or not, so the
            // result has the same count as member.PerpendicularRebars.
            foreach (Reinforcement rebar in member.PerpendicularRebars)
            {
                // GuidMapper works on GUIDs, so the Tekla model's identifier is turned into one
                // first.
                string rebarId = teklaModel.GetGUIDByIdentifier(rebar.Identifier);

                List<string> ismRebarGuids = GuidMapper.GetIsmRebarGuidByTeklaGuid(rebarId);
                // The bean's type comes from the Tekla geometry alone. The ISM rebar attached
                // below does not change which bean class is used.
                PerpendicularRebarBean currBean = CreatePerpendicularRebarFromGeometry(rebar);


                if (ismRebarGuids != null && ismRebarGuids.Count > 0)
                {
                    foreach (string ismRebarGuid in ismRebarGuids)
                    {
                        // Cuts the GUID at the first "_T" if present. For example, "abc_T" becomes
                        // "abc", and GUIDs without it are used as they are.
                        string localRebarGuid = ismRebarGuid.IndexOf("_T") >= 0 ? ismRebarGuid.Substring(0, ismRebarGuid.IndexOf("_T")) : ismRebarGuid;
                        // The dictionaries are tested in a fixed order, and the first one holding
                        // the id is used. SetIsmRebar is called once for every matching ISM GUID,
                        // in list order.
                        if (ismRectangleTieRebars.ContainsKey(localRebarGuid))
                        {
                            currBean.SetIsmRebar(ismRectangleTieRebars[localRebarGuid]);
                        }
                        else if (ismLappedTopRectangleTieRebars.ContainsKey(localRebarGuid))
                        {
                            currBean.SetIsmRebar(ismLappedTopRectangleTieRebars[localRebarGuid]);
                        }
                        else if (ismDiamondTieRebars.ContainsKey(localRebarGuid))
                        {
                            currBean.SetIsmRebar(ismDiamondTieRebars[localRebarGuid]);
                        }
                        else if (ismOpenUTieRebars.ContainsKey(localRebarGuid))
                        {
                            currBean.SetIsmRebar(ismOpenUTieRebars[localRebarGuid]);
                        }
                        else if (ismCircleTieRebars.ContainsKey(localRebarGuid))
                        {
                            currBean.SetIsmRebar(ismCircleTieRebars[localRebarGuid]);
                        }
                        else if (ismSpiralTieRebars.ContainsKey(localRebarGuid))
                        {
                            currBean.SetIsmRebar(ismSpiralTieRebars[localRebarGuid]);
                        }
                        else if (ismStraightPerpendicularRebars.ContainsKey(localRebarGuid))
                        {
                            currBean.SetIsmRebar(ismStraightPerpendicularRebars[localRebarGuid]);
                        }
                        else if (ismCustomPerpendicularRebars.ContainsKey(localRebarGuid))
                        {
                            currBean.SetIsmRebar(ismCustomPerpendicularRebars[localRebarGuid]);
                        }
                    }
                }
                perpendicularRebars.Add(currBean);
            }
            return perpendicularRebars;
        }
        /// <summary>
        /// The checks run in this order, and the first true one sets the bean type. A rebar that
        /// fits several shapes gets the earliest. Anything that matches none becomes a custom
        /// perpendicular bean.
        /// </summary>
        private static PerpendicularRebarBean CreatePerpendicularRebarFromGeometry(Reinforcement rebar)
        {
            if (RebarUtils.IsRectangleTieRebar(rebar))
            {
                return new PerpendicularRectangleBean(rebar);
            }
            if (RebarUtils.IsLappedTopRectangleTieRebar(rebar))
            {
                return new PerpendicularLappedTopRectangleBean(rebar);
            }
            if (RebarUtils.IsDiamondTieRebar(rebar))
            {
                return new PerpendicularDiamondBean(rebar);
            }
            if (RebarUtils.IsOpenUTieRebar(rebar))
            {
                return new PerpendicularOpenUBean(rebar);
            }
            if (RebarUtils.IsCircleTieRebar(rebar))
            {
                return new PerpendicularCircleBean(rebar);
            }
            if (RebarUtils.IsSpiralTieRebar(rebar))
            {
                return new PerpendicularSpiralBean(rebar);
            }
            if (RebarUtils.IsStraightPerpendicularRebar(rebar))
            {
                return new PerpendicularStraightRebarBean(rebar);
            }
            return new PerpendicularCustomBean(rebar);
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// All six ref arguments are replaced by new empty dictionaries, so whatever the caller
        /// passed in is discarded. A null ISM model therefore yields six empty dictionaries, not an
        /// error.
        /// </summary>
        private static void RetrieveParallelRebars(IIsmModel ismModel, ref Dictionary<string, IIsmRectangleParallelRebar> ismRectangleRebar, ref Dictionary<string, IIsmGridParallelRebar> ismGridRebar, ref Dictionary<string, IIsmLayerParallelRebar> ismLayerRebar, ref Dictionary<string, IIsmCircleParallelRebar> ismCircleRebar, ref Dictionary<string, IIsmCustomParallelRebar> ismCustomRebar, ref Dictionary<string, IIsmSingleRebar> ismSingleRebar)
        {
            ismRectangleRebar = new Dictionary<string, IIsmRectangleParallelRebar>();
            ismGridRebar = new Dictionary<string, IIsmGridParallelRebar>();
            ismLayerRebar = new Dictionary<string, IIsmLayerParallelRebar>();
            ismCircleRebar = new Dictionary<string, IIsmCircleParallelRebar>();
            ismCustomRebar = new Dictionary<string, IIsmCustomParallelRebar>();
            ismSingleRebar = new Dictionary<string, IIsmSingleRebar>();
            if (ismModel != null)
            {
                IList<IIsmRectangleParallelRebar> ismRectangleRebars = ismModel.GetRectangleParallelRebars();
                IList<IIsmGridParallelRebar> ismGridRebars = ismModel.GetGridParallelRebars();
                IList<IIsmLayerParallelRebar> ismLayerRebars = ismModel.GetLayerParallelRebars();
                IList<IIsmCircleParallelRebar> ismCircleRebars = ismModel.GetCircleParallelRebars();
                IList<IIsmCustomParallelRebar> ismCustomRebars = ismModel.GetCustomParallelRebars();
                IList<IIsmSingleRebar> ismSingleRebars = ismModel.GetSingleRebars();
                foreach (IIsmRectangleParallelRebar rectangleRebar in ismRectangleRebars)
                {
                    // Dictionary.Add throws ArgumentException on a duplicate key, so two ISM
                    // rebars of the same type with the same Id stop the retrieval.
                    ismRectangleRebar.Add(rectangleRebar.Id, rectangleRebar);
                }
                foreach (IIsmGridParallelRebar gridParallelRebar in ismGridRebars)
                {
                    ismGridRebar.Add(gridParallelRebar.Id, gridParallelRebar);
                }
                foreach (IIsmLayerParallelRebar layerParallelRebar in ismLayerRebars)
                {
                    ismLayerRebar.Add(layerParallelRebar.Id, layerParallelRebar);
                }
                foreach (IIsmCircleParallelRebar circleParallelRebar in ismCircleRebars)
                {
                    ismCircleRebar.Add(circleParallelRebar.Id, circleParallelRebar);
                }
                foreach (IIsmCustomParallelRebar customParallelRebar in ismCustomRebars)
                {
                    ismCustomRebar.Add(customParallelRebar.Id, customParallelRebar);
                }
                foreach (IIsmSingleRebar singleRebar in ismSingleRebars)
                {
                    ismSingleRebar.Add(singleRebar.Id, singleRebar);
                }
            }
        }
        #endregion
    }
}
