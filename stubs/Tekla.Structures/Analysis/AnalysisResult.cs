// Stand-in for the host API (see stubs/README.md): one result value of an object, kept in the store
// and found again by its object, load case, position and value type.
using System.Linq;
using Tekla.Structures.Model;

namespace Tekla.Structures.Analysis
{
    public class AnalysisResult : AnalysisObject
    {
        public enum ObjectTypeEnum { PART_TYPE_BEAM, PART_TYPE_PLATE, NODE }
        public enum ResultPositionEnum { START, END, MIDDLE }
        public enum ValueTypeEnum { AXIAL_FORCE, SHEAR_FORCE, MOMENT, TORSION, DISPLACEMENT }

        public ObjectTypeEnum ObjectType { get; set; }
        public int ObjectId { get; set; }
        public string ObjectGuid { get; set; } = "";
        public int LoadCase { get; set; }
        public ResultPositionEnum Position { get; set; }
        public double PositionCoordX { get; set; }
        public double PositionCoordY { get; set; }
        public double PositionCoordZ { get; set; }
        public ValueTypeEnum ValueType { get; set; }
        public double Value { get; set; }
        public string Description { get; set; } = "";

        internal override AnalysisObjectEnum Kind => AnalysisObjectEnum.ANALYSISRESULT;

        bool Matches(AnalysisResult r) => r.ObjectType == ObjectType && r.ObjectId == ObjectId && r.LoadCase == LoadCase && r.Position == Position && r.ValueType == ValueType;

        /// <summary>Reads the value stored for this object, load case, position and value type.</summary>
        public bool QueryAnalysisResult()
        {
            AnalysisResult found = ModelFolder.Store.All<AnalysisResult>().FirstOrDefault(Matches);
            if (found == null) return false;
            Value = found.Value;
            return true;
        }

        /// <summary>A result of the same key replaces the stored one.</summary>
        public override bool Insert()
        {
            foreach (AnalysisResult old in ModelFolder.Store.All<AnalysisResult>().Where(Matches).ToList())
                ModelFolder.Store.Remove(old.Identifier.ID);
            return base.Insert();
        }

        /// <summary>Deletes every result of the object (its type and id), written at once as inserts are.</summary>
        public static bool Delete(ObjectTypeEnum objectType, int objectId)
        {
            foreach (AnalysisResult old in ModelFolder.Store.All<AnalysisResult>().Where(r => r.ObjectType == objectType && r.ObjectId == objectId).ToList())
                ModelFolder.Store.Remove(old.Identifier.ID);
            ModelFolder.Store.Save();
            return true;
        }
    }
}
