/*
 * Extends the node, story and load filter so that, beyond what the base constructor registers,
 * four Node properties holding the reaction forces and reaction moments at start and end are kept.
 * No new object type is added.
 */
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
    /// <summary>
    /// TsAnalysisIsmApi専用のフィルタクラスです。
    /// 節点データ、節点にかかる荷重データ、層データ、および節点反力を保持します。
    /// </summary>
    public class IsmAnalysisDataFilterWithNodesAndStoriesAndLoadsAndResults : IsmAnalysisDataFilterWithNodesAndStoriesAndLoads
    {
        public IsmAnalysisDataFilterWithNodesAndStoriesAndLoadsAndResults()
            : base()
        {
            AddKeeperProperty(IsmObjectType.Node, "ReactionForceAtEnd");        //反力（終点）
            AddKeeperProperty(IsmObjectType.Node, "ReactionForceAtStart");      //反力（始点）
            AddKeeperProperty(IsmObjectType.Node, "ReactionMomentAtEnd");       //節点モーメント（終点）
            AddKeeperProperty(IsmObjectType.Node, "ReactionMomentAtStart");     //節点モーメント（始点）
        }
    }
}
