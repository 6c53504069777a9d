/*
 * Declares the callback signature that hands a new ComparisonPreferences value to its subscriber.
 */
using NeutralFileIO.Delegates;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using NeutralFileIO.Data;
using NeutralFileIO.Tools;
using Operation = Tekla.Structures.Model.Operations.Operation;

namespace NeutralFileIO.NeutralFileImport
{
    public delegate void UpdatePreferences(ComparisonPreferences newSettings);
}
