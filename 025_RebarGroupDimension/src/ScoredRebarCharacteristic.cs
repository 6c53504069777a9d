/*
 * Describes a rebar by position number, count, diameter and spacing, with a score and flags for
 * tallying matches; two instances are equal when all four describing values match.
 */
using System;
using Tekla.Structures.Drawing;

namespace RebarGroupDimension
{
    public class ScoredRebarCharacteristic : IEquatable<ScoredRebarCharacteristic>
    {
        public ScoredRebarCharacteristic()
        {
        }

        public ScoredRebarCharacteristic(ReinforcementBase reinforcement, 
            string positionNumber, 
            int count, 
            string diameter, 
            double space,
            bool custom)
        {
            this.Reinforcement = reinforcement;
            this.PositionNumber = positionNumber;
            this.RebarCount = count;
            this.Diameter = diameter;
            this.Space = space;
            this.Score = 1;
            this.ScoredRebarCount = count;
            this.Flag = false;
            this.CustomFlag = custom;
        }

        public bool CustomFlag { get; set; }

        public string Diameter { get; set; }

        public bool Flag { get; set; }

        public string PositionNumber { get; set; }

        public int RebarCount { get; set; }

        public ReinforcementBase Reinforcement { get; set; }

        public int Score { get; set; }

        public int ScoredRebarCount { get; set; }

        public double Space { get; set; }

        public override bool Equals(object scoreObject)
        {
            // The as-cast turns any argument that is not a ScoredRebarCharacteristic into null,
            // which the typed overload answers with false.
            return Equals(scoreObject as ScoredRebarCharacteristic);
        }

        public Boolean Equals(ScoredRebarCharacteristic scoreObject)
        {
            bool value = false;
            // Position number, count and diameter must match exactly, but Space only within 0.26,
            // so 200.0 and 200.25 are equal while 200.0 and 200.3 are not; Reinforcement, Score,
            // Flag and CustomFlag are ignored.
            if (scoreObject != null && this.PositionNumber.Equals(scoreObject.PositionNumber))
            {
                if (this.RebarCount.Equals(scoreObject.RebarCount) &&
                    this.Diameter.Equals(scoreObject.Diameter) &&
                    Math.Abs(this.Space - scoreObject.Space) < 0.26)
                {
                    value = true;
                }
            }
            return value;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
