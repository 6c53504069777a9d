/*
 * Links a drawing reinforcement object to the model reinforcement behind it, with
 * ReinforcementType telling which model members hold the data.
 */
using System.Collections.Generic;
using Tekla.Structures.Drawing;
using T3DM = Tekla.Structures.Model;

namespace RebarGroupDimension
{
    public class ReinforcementLinkObject
    {
        public ReinforcementLinkObject()
        {
            ModelSingleRebarsFromRebarSet = new List<T3DM.SingleRebar>();
            ReinforcementType = ReinforcementType.None;
        }

        public ReinforcementGroup DrawingReinforcementGroup { get; set; }
        public ReinforcementSetGroup DrawingReinforcementSetGroup { get; set; }
        public ReinforcementSingle DrawingReinforcementSingle { get; set; }

        /// <summary>
        /// ModelRebarGroup and ModelSingleRebar share the ModelReinforcement store: setting one
        /// replaces the other, and each getter returns null when the stored object is of the other
        /// type.
        /// </summary>
        public T3DM.RebarGroup ModelRebarGroup 
        { 
            get
            {
                return this.ModelReinforcement as T3DM.RebarGroup;
            }
            set
            {
                this.ModelReinforcement = value;
            }
        }
        
        public T3DM.ModelObject ModelReinforcement { get; set; }
        
        public T3DM.SingleRebar ModelSingleRebar 
        { 
            get 
            {
                return this.ModelReinforcement as T3DM.SingleRebar;
            }
            set 
            {
                this.ModelReinforcement = value;
            }
        }
        /// <summary>
        /// Starts as an empty list; ReinforcementLinkObjectComparer reads its first and last
        /// entries when ReinforcementType is RebarSet.
        /// </summary>
        public List<T3DM.SingleRebar> ModelSingleRebarsFromRebarSet { get; set; }

        public ReinforcementType ReinforcementType { get; set; }
    }
}
