/*
 * Wraps a non-null point and exposes it three ways: the point itself, its default ToString text,
 * and its X, Y and Z each converted by TxLength.ToCurrentUnits and joined with commas.
 */
using System;
using CompareObjects.Tools;
using Tekla.BIM.Quantities;
using Tekla.Structures.Geometry3d;

namespace CompareObjects.UI
{
    public class PositionDifference
    {
        readonly Point _passedPoint;
        private const char Delimiter = ',';

        /// <summary>
        /// Returns the same point instance that was given to the constructor. Nothing in this class
        /// rounds it.
        /// </summary>
        public Point RoundedPoint
        {
            get
            {
                return _passedPoint;
            }
        }

        public string MetricString
        {
            get
            {
                return _passedPoint.ToString();
            }
        }

        public string FormattedString
        {
            get
            {
                return FormatPointToCurrentUnits(_passedPoint);
            }
        }

        public PositionDifference(Point pt)
        {
            if (pt == null)
            {
                throw new ArgumentNullException();
            }
            
            _passedPoint = pt;
        }

        private static string FormatPointToCurrentUnits(Point passedPoint)
        {
            if (passedPoint == null)
            {
                throw new ArgumentNullException();
            }
            
            string sX = TxLength.ToCurrentUnits(new Length(passedPoint.X));
            string sY = TxLength.ToCurrentUnits(new Length(passedPoint.Y));
            string sZ = TxLength.ToCurrentUnits(new Length(passedPoint.Z));
            // The char delimiter is concatenated as text, giving "x,y,z" with no spaces.
            return sX + Delimiter + sY + Delimiter + sZ;
        }
    }
}
