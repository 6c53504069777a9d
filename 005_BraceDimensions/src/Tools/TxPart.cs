using System.Collections.Generic;
using Tekla.Structures.Model;

namespace BraceDimensions.Tools
{
    public static class TxPart
    {
        /// <summary>
        /// Obtains Part width.
        /// </summary>
        /// <param name="pt">Tekla Structures part model object.</param>
        /// <returns>Part width.</returns>
        public static double GetWidth(this Part pt)
        {
            // A null part returns 0. So does a property lookup that leaves the value unset, so
            // neither can be told apart from a zero-size part.
            if (pt == null)
            {
                return 0.0;
            }

            var intResult = 0.0;
            pt.GetReportProperty("WIDTH", ref intResult);
            return intResult;
        }

        /// <summary>
        /// Obtains Part height.
        /// </summary>
        /// <param name="pt">Tekla Structures part model object.</param>
        /// <returns>Part height.</returns>
        public static double GetHeight(this Part pt)
        {
            if (pt == null)
            {
                return 0.0;
            }

            var intResult = 0.0;
            pt.GetReportProperty("HEIGHT", ref intResult);
            return intResult;
        }

        /// <summary>
        /// Obtains the faces of the part's solid of the given kind.
        /// </summary>
        /// <param name="pt">Tekla Structures part model object.</param>
        /// <param name="solidType">The kind of solid.</param>
        /// <returns>The faces, in the work plane.</returns>
        public static IEnumerable<Tekla.Structures.Solid.Face> GetPartFaces(this Part pt, Solid.SolidCreationTypeEnum solidType)
        {
            var faces = new List<Tekla.Structures.Solid.Face>();
            var faceEnum = pt.GetSolid(solidType).GetFaceEnumerator();
            while (faceEnum.MoveNext())
            {
                faces.Add(faceEnum.Current);
            }
            return faces;
        }
    }
}
