/*
 * Defines a brace dimensioning contract: it holds the created drawing objects, acts on a
 * DrawingInput, and supplies straight dimension attributes by file name.
 */
using System.Collections.Generic;
using Tekla.Structures.Drawing;
using static Tekla.Structures.Drawing.StraightDimensionSet;

namespace BraceDimensions.ModelLogic.BraceDims
{
    public interface IBraceDimensionSet
    {
        List<DrawingObject> Dimensions { get; set; }

        void Run(DrawingInput dwgInput);
        StraightDimensionSetAttributes GetBraceDimensionAttributes(string attributeFileName);
    }
}
