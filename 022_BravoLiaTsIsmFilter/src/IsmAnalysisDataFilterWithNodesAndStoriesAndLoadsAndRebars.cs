/*
 * Extends the node, story and load analysis filter so that it also keeps rebar data. The
 * constructor runs the base constructor, then for each of fifteen rebar object types calls
 * AddKeeperObjectType followed by AddKeeperProperty once per property name to keep. The class adds
 * no state of its own, so every registration goes through the inherited methods. Apart from
 * RebarArrangementWithDiameter, the types fall into two families: member-based placements that
 * keep Members, and Id-based placements that keep Id, SAxis and Spacing.
 */
using Bentley.Structural.Ism.Api_5_0;

namespace BravoLia.TsIsmFilter
{
    /// <summary>
    /// TsAnalysisIsmApi専用のフィルタクラスです。
    /// 節点データ、節点にかかる荷重データ、層データ、部材に配された鉄筋データを保持します。
    /// </summary>
    public class IsmAnalysisDataFilterWithNodesAndStoriesAndLoadsAndRebars : IsmAnalysisDataFilterWithNodesAndStoriesAndLoads
    {
        /// <summary>
        /// The base constructor runs before this body, and the body only adds further types and
        /// properties, so whatever the base registers stays in place. Every group below follows the
        /// same order: the object type first, then its property names. New types should keep that
        /// pattern.
        /// </summary>
        public IsmAnalysisDataFilterWithNodesAndStoriesAndLoadsAndRebars()
            : base()
        {
            // The arrangement type keeps just Name and Diameter, unlike the placement types below.
            // Property names are plain strings, so a misspelt name compiles without error and can
            // only show up when the filter runs.
            AddKeeperObjectType(IsmObjectType.RebarArrangementWithDiameter);
            AddKeeperProperty(IsmObjectType.RebarArrangementWithDiameter, "Name");  //配筋名称（鉛筆図形データ名称）
            AddKeeperProperty(IsmObjectType.RebarArrangementWithDiameter, "Diameter");  //鉄筋径

            // Beam placement keeps the most properties of any type here (twelve): separate bar
            // counts for the top, bottom, left, right and corner positions, plus the Depth and
            // Width of the section.
            AddKeeperObjectType(IsmObjectType.BeamRebarPlacement);
            AddKeeperProperty(IsmObjectType.BeamRebarPlacement, "BottomBarCount");          //梁の下端鉄筋（本数）
            AddKeeperProperty(IsmObjectType.BeamRebarPlacement, "CornerBarCount");          //梁のコーナー鉄筋（本数）
            AddKeeperProperty(IsmObjectType.BeamRebarPlacement, "Depth");                   //梁のせい（Z方向高さ）
            // LayoutPath, Material and Use are added for every one of the fourteen placement types
            // in this constructor. A newly added placement type would need them too in order to
            // match the others.
            AddKeeperProperty(IsmObjectType.BeamRebarPlacement, "LayoutPath");              //配筋有効範囲？？？
            AddKeeperProperty(IsmObjectType.BeamRebarPlacement, "LeftBarCount");            //梁の左側スターラップ（本数）
            AddKeeperProperty(IsmObjectType.BeamRebarPlacement, "Material");                //鉄筋材料
            // Members is kept only by the six member-based types (beam, bidirectional, column,
            // column stirup, arbitrary and generic). The Id-based types from FloorRebarPlacement
            // onward keep Id instead.
            AddKeeperProperty(IsmObjectType.BeamRebarPlacement, "Members");                 //配置対象部材
            AddKeeperProperty(IsmObjectType.BeamRebarPlacement, "RightBarCount");           //梁の右側スターラップ（本数）
            AddKeeperProperty(IsmObjectType.BeamRebarPlacement, "TAxis");                   //補助線
            AddKeeperProperty(IsmObjectType.BeamRebarPlacement, "TopBarCount");             //梁の上端鉄筋（本数）
            AddKeeperProperty(IsmObjectType.BeamRebarPlacement, "Use");                     //配筋を使う／使わない
            AddKeeperProperty(IsmObjectType.BeamRebarPlacement, "Width");                   //梁の幅（測線方向幅）

            // Bidirectional placement describes its bars through BarsPerLayer and LayerCount
            // rather than the per-position counts the beam type uses. It keeps Depth and Width
            // like the beam type.
            AddKeeperObjectType(IsmObjectType.BidirectionalRebarPlacement);
            AddKeeperProperty(IsmObjectType.BidirectionalRebarPlacement, "BarsPerLayer");   //柱の四辺の側面筋；下が(round,y,x),反時計回りに対辺、左辺、上辺の順
            AddKeeperProperty(IsmObjectType.BidirectionalRebarPlacement, "Depth");          //柱のせい（X方向高さ）
            AddKeeperProperty(IsmObjectType.BidirectionalRebarPlacement, "LayerCount");     //側面筋、上面筋、下面筋本数
            AddKeeperProperty(IsmObjectType.BidirectionalRebarPlacement, "LayoutPath");     //配筋有効範囲？？？
            AddKeeperProperty(IsmObjectType.BidirectionalRebarPlacement, "Material");       //鉄筋材料
            AddKeeperProperty(IsmObjectType.BidirectionalRebarPlacement, "Members");        //配置対象部材
            AddKeeperProperty(IsmObjectType.BidirectionalRebarPlacement, "TAxis");          //補助線
            AddKeeperProperty(IsmObjectType.BidirectionalRebarPlacement, "Use");            //配筋を使う／使わない
            AddKeeperProperty(IsmObjectType.BidirectionalRebarPlacement, "Width");          //柱の幅（測線方向幅）

            // Column placement keeps a single BarCount and only Width, with no Depth, giving seven
            // properties.
            AddKeeperObjectType(IsmObjectType.ColumnRebarPlacement);
            AddKeeperProperty(IsmObjectType.ColumnRebarPlacement, "BarCount");              //柱の鉄筋本数
            AddKeeperProperty(IsmObjectType.ColumnRebarPlacement, "LayoutPath");            //配筋有効範囲？？？
            AddKeeperProperty(IsmObjectType.ColumnRebarPlacement, "Material");              //鉄筋材料
            AddKeeperProperty(IsmObjectType.ColumnRebarPlacement, "Members");               //配置対象部材
            AddKeeperProperty(IsmObjectType.ColumnRebarPlacement, "TAxis");                 //補助線
            AddKeeperProperty(IsmObjectType.ColumnRebarPlacement, "Use");                   //配筋を使う／使わない
            AddKeeperProperty(IsmObjectType.ColumnRebarPlacement, "Width");                 //柱の幅（測線方向幅）

            // Column stirrup placement has the same set as column placement plus Diameter, giving
            // eight properties.
            AddKeeperObjectType(IsmObjectType.ColumnStirupRebarPlacement);
            AddKeeperProperty(IsmObjectType.ColumnStirupRebarPlacement, "BarCount");        //柱の外周鉄筋本数
            AddKeeperProperty(IsmObjectType.ColumnStirupRebarPlacement, "Diameter");        //柱の外周鉄筋径
            AddKeeperProperty(IsmObjectType.ColumnStirupRebarPlacement, "LayoutPath");      //配筋有効範囲？？？
            AddKeeperProperty(IsmObjectType.ColumnStirupRebarPlacement, "Material");        //鉄筋材料
            AddKeeperProperty(IsmObjectType.ColumnStirupRebarPlacement, "Members");         //配置対象部材
            AddKeeperProperty(IsmObjectType.ColumnStirupRebarPlacement, "TAxis");           //補助線
            AddKeeperProperty(IsmObjectType.ColumnStirupRebarPlacement, "Use");             //配筋を使う／使わない
            AddKeeperProperty(IsmObjectType.ColumnStirupRebarPlacement, "Width");           //柱の幅（測線方向幅）

            // Arbitrary placement keeps BarPositions in place of any bar count. The rest of its
            // set matches column placement.
            AddKeeperObjectType(IsmObjectType.ArbitraryRebarPlacement);
            AddKeeperProperty(IsmObjectType.ArbitraryRebarPlacement, "BarPositions");       //鉄筋位置
            AddKeeperProperty(IsmObjectType.ArbitraryRebarPlacement, "LayoutPath");         //配筋有効範囲？？？
            AddKeeperProperty(IsmObjectType.ArbitraryRebarPlacement, "Material");           //鉄筋材料
            AddKeeperProperty(IsmObjectType.ArbitraryRebarPlacement, "Members");            //配置対象部材
            AddKeeperProperty(IsmObjectType.ArbitraryRebarPlacement, "TAxis");              //補助線
            AddKeeperProperty(IsmObjectType.ArbitraryRebarPlacement, "Use");                //配筋を使う／使わない
            AddKeeperProperty(IsmObjectType.ArbitraryRebarPlacement, "Width");              //幅（測線方向幅）

            // Generic placement keeps only the properties shared by all member-based types:
            // LayoutPath, Material, Members and Use.
            AddKeeperObjectType(IsmObjectType.GenericRebarPlacement);
            AddKeeperProperty(IsmObjectType.GenericRebarPlacement, "LayoutPath");           //配筋有効範囲？？？
            AddKeeperProperty(IsmObjectType.GenericRebarPlacement, "Material");             //鉄筋材料
            AddKeeperProperty(IsmObjectType.GenericRebarPlacement, "Members");              //配置対象部材
            AddKeeperProperty(IsmObjectType.GenericRebarPlacement, "Use");                  //配筋を使う／使わない

            // The floor, foundation beam, line and split placement groups register the identical
            // nine properties. A change to one of these groups should normally be mirrored in the
            // other three to keep them consistent.
            AddKeeperObjectType(IsmObjectType.FloorRebarPlacement);
            AddKeeperProperty(IsmObjectType.FloorRebarPlacement, "Id");                     //筋配置名
            AddKeeperProperty(IsmObjectType.FloorRebarPlacement, "TAxis");                  //補助線
            AddKeeperProperty(IsmObjectType.FloorRebarPlacement, "SAxis");                  //外部（測線方向）
            AddKeeperProperty(IsmObjectType.FloorRebarPlacement, "Spacing");                //ピッチ
            AddKeeperProperty(IsmObjectType.FloorRebarPlacement, "Depth");                  //高さ（配置深さ）
            AddKeeperProperty(IsmObjectType.FloorRebarPlacement, "Width");                  //幅(測線方向長さ)
            // LayoutPath has no note here, unlike the member-based groups, but it is kept the same
            // way.
            AddKeeperProperty(IsmObjectType.FloorRebarPlacement, "LayoutPath");
            AddKeeperProperty(IsmObjectType.FloorRebarPlacement, "Material");               //鉄筋材料
            AddKeeperProperty(IsmObjectType.FloorRebarPlacement, "Use");                    //配筋を使う／使わない

            // Same nine properties as the floor group above.
            AddKeeperObjectType(IsmObjectType.FoundationBeamRebarPlacement);
            AddKeeperProperty(IsmObjectType.FoundationBeamRebarPlacement, "Id");            //筋配置名
            AddKeeperProperty(IsmObjectType.FoundationBeamRebarPlacement, "TAxis");         //補助線
            AddKeeperProperty(IsmObjectType.FoundationBeamRebarPlacement, "SAxis");         //外部（測線方向）
            AddKeeperProperty(IsmObjectType.FoundationBeamRebarPlacement, "Spacing");       //ピッチ
            AddKeeperProperty(IsmObjectType.FoundationBeamRebarPlacement, "Depth");         //高さ（配置深さ）
            AddKeeperProperty(IsmObjectType.FoundationBeamRebarPlacement, "Width");         //幅(測線方向長さ)
            AddKeeperProperty(IsmObjectType.FoundationBeamRebarPlacement, "LayoutPath");
            AddKeeperProperty(IsmObjectType.FoundationBeamRebarPlacement, "Material");      //鉄筋材料
            AddKeeperProperty(IsmObjectType.FoundationBeamRebarPlacement, "Use");           //配筋を使う／使わない

            // Same nine properties as the floor group.
            AddKeeperObjectType(IsmObjectType.LineRebarPlacement);
            AddKeeperProperty(IsmObjectType.LineRebarPlacement, "Id");                      //筋配置名
            AddKeeperProperty(IsmObjectType.LineRebarPlacement, "TAxis");                   //補助線
            AddKeeperProperty(IsmObjectType.LineRebarPlacement, "SAxis");                   //外部（測線方向）
            AddKeeperProperty(IsmObjectType.LineRebarPlacement, "Spacing");                 //ピッチ
            AddKeeperProperty(IsmObjectType.LineRebarPlacement, "Depth");                   //高さ（配置深さ）
            AddKeeperProperty(IsmObjectType.LineRebarPlacement, "Width");                   //幅(測線方向長さ)
            AddKeeperProperty(IsmObjectType.LineRebarPlacement, "LayoutPath");
            AddKeeperProperty(IsmObjectType.LineRebarPlacement, "Material");                //鉄筋材料
            AddKeeperProperty(IsmObjectType.LineRebarPlacement, "Use");                     //配筋を使う／使わない

            // Same nine properties as the floor group.
            AddKeeperObjectType(IsmObjectType.SplitRebarPlacement);
            AddKeeperProperty(IsmObjectType.SplitRebarPlacement, "Id");                     //筋配置名
            AddKeeperProperty(IsmObjectType.SplitRebarPlacement, "TAxis");                  //補助線
            AddKeeperProperty(IsmObjectType.SplitRebarPlacement, "SAxis");                  //外部（測線方向）
            AddKeeperProperty(IsmObjectType.SplitRebarPlacement, "Spacing");                //ピッチ
            AddKeeperProperty(IsmObjectType.SplitRebarPlacement, "Depth");                  //高さ（配置深さ）
            AddKeeperProperty(IsmObjectType.SplitRebarPlacement, "Width");                  //幅(測線方向長さ)
            AddKeeperProperty(IsmObjectType.SplitRebarPlacement, "LayoutPath");
            AddKeeperProperty(IsmObjectType.SplitRebarPlacement, "Material");               //鉄筋材料
            AddKeeperProperty(IsmObjectType.SplitRebarPlacement, "Use");                    //配筋を使う／使わない

            // Wall placement swaps the Depth and Width of the floor family for Diameter, giving
            // eight properties. The wood nail group below repeats exactly this set.
            AddKeeperObjectType(IsmObjectType.WallRebarPlacement);
            AddKeeperProperty(IsmObjectType.WallRebarPlacement, "Id");                      //筋配置名
            AddKeeperProperty(IsmObjectType.WallRebarPlacement, "TAxis");                   //補助線
            AddKeeperProperty(IsmObjectType.WallRebarPlacement, "SAxis");                   //外部（測線方向）
            AddKeeperProperty(IsmObjectType.WallRebarPlacement, "Spacing");                 //ピッチ
            AddKeeperProperty(IsmObjectType.WallRebarPlacement, "Diameter");                //鉄筋径
            AddKeeperProperty(IsmObjectType.WallRebarPlacement, "LayoutPath");
            AddKeeperProperty(IsmObjectType.WallRebarPlacement, "Material");                //鉄筋材料
            AddKeeperProperty(IsmObjectType.WallRebarPlacement, "Use");                     //配筋を使う／使わない

            // Same eight properties as the wall group.
            AddKeeperObjectType(IsmObjectType.WoodNailRebarPlacement);
            AddKeeperProperty(IsmObjectType.WoodNailRebarPlacement, "Id");                  //筋配置名
            AddKeeperProperty(IsmObjectType.WoodNailRebarPlacement, "TAxis");               //補助線
            AddKeeperProperty(IsmObjectType.WoodNailRebarPlacement, "SAxis");               //外部（測線方向）
            AddKeeperProperty(IsmObjectType.WoodNailRebarPlacement, "Spacing");             //ピッチ
            AddKeeperProperty(IsmObjectType.WoodNailRebarPlacement, "Diameter");            //鉄筋径
            AddKeeperProperty(IsmObjectType.WoodNailRebarPlacement, "LayoutPath");
            AddKeeperProperty(IsmObjectType.WoodNailRebarPlacement, "Material");            //鉄筋材料
            AddKeeperProperty(IsmObjectType.WoodNailRebarPlacement, "Use");                 //配筋を使う／使わない

            // Beam stirrup placement drops Depth, Width and Diameter and instead keeps Length,
            // giving eight properties.
            AddKeeperObjectType(IsmObjectType.BeamStirupPlacement);
            AddKeeperProperty(IsmObjectType.BeamStirupPlacement, "Id");                     //筋配置名
            AddKeeperProperty(IsmObjectType.BeamStirupPlacement, "TAxis");                  //補助線
            AddKeeperProperty(IsmObjectType.BeamStirupPlacement, "SAxis");                  //外部（測線方向）
            AddKeeperProperty(IsmObjectType.BeamStirupPlacement, "Spacing");                //ピッチ
            AddKeeperProperty(IsmObjectType.BeamStirupPlacement, "LayoutPath");
            AddKeeperProperty(IsmObjectType.BeamStirupPlacement, "Material");               //鉄筋材料
            AddKeeperProperty(IsmObjectType.BeamStirupPlacement, "Length");                 //梁継手の定着長
            AddKeeperProperty(IsmObjectType.BeamStirupPlacement, "Use");                    //配筋を使う／使わない

            // The general rebar placement type adds BarShape to the Id-based common set (Id,
            // TAxis, SAxis, Spacing, LayoutPath, Material, Use), again giving eight properties.
            AddKeeperObjectType(IsmObjectType.RebarPlacement);
            AddKeeperProperty(IsmObjectType.RebarPlacement, "Id");                          //筋配置名
            AddKeeperProperty(IsmObjectType.RebarPlacement, "TAxis");                       //補助線
            AddKeeperProperty(IsmObjectType.RebarPlacement, "SAxis");                       //外部（測線方向）
            AddKeeperProperty(IsmObjectType.RebarPlacement, "Spacing");                     //ピッチ
            AddKeeperProperty(IsmObjectType.RebarPlacement, "BarShape");                    //鉄筋形状（種別）
            AddKeeperProperty(IsmObjectType.RebarPlacement, "LayoutPath");
            AddKeeperProperty(IsmObjectType.RebarPlacement, "Material");                    //鉄筋材料
            AddKeeperProperty(IsmObjectType.RebarPlacement, "Use");                         //配筋を使う／使わない

        }
    }
}
