/*
 * Holds a numeric interval From–To tagged by two string keys that grow by appended letters. The
 * keys can be searched for a letter and compared, and Clone copies all four values into a new
 * instance.
 */
using System;
using System.Linq;

namespace RebarGroupDimension
{
    public class RangeGroupDoubleInterval
    {
        public double From { set; get; }
        public double To { set; get; }
        public string Key { set; get; }
        public string Key2 { set; get; }

        /// <summary>
        /// Both keys start empty, so appending and searching work on a new instance.
        /// </summary>
        public RangeGroupDoubleInterval()
        {
            Key = String.Empty;
            Key2 = String.Empty;
        }

        public RangeGroupDoubleInterval(double from, double to)
            : this()
        {
            From = from;
            To = to;
        }

        /// <summary>
        /// Only Key is compared, ordinally and case-sensitively; Key2 is ignored.
        /// </summary>
        public bool EqualKeys(RangeGroupDoubleInterval rangeGroupDoubleInterval)
        {
            return this.Key.Equals(rangeGroupDoubleInterval.Key);
        }

        /// <summary>
        /// Contains matches any substring, so an empty letter gives true and a null letter throws.
        /// </summary>
        public bool ContainsCharacterLetter(string letter)
        {
            bool returnValue = false;
            if (this.Key.Contains(letter))
            {
                returnValue = true;
            }
            return returnValue;
        }

        public bool ContainsCharacterLetter2(string letter)
        {
            bool returnValue = false;
            if (this.Key2.Contains(letter))
            {
                returnValue = true;
            }
            return returnValue;
        }

        public void AddKeyLetter(string letter)
        {
            this.Key += letter;
        }

        public void AddKey2Letter(string letter)
        {
            this.Key2 += letter;
        }

        /// <summary>
        /// Strings are immutable, so the clone's keys change independently of the original's.
        /// </summary>
        public RangeGroupDoubleInterval Clone()
        {
            RangeGroupDoubleInterval clone = new RangeGroupDoubleInterval();
            clone.From = this.From;
            clone.To = this.To;
            clone.Key = this.Key;
            clone.Key2 = this.Key2;
            return clone;
        }
    }
}
