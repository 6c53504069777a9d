using Tekla.Structures.Model;

namespace Tekla.Structures.India.Common.Modelling
{
    /// <summary>
    /// The attributes that the modelling classes give each part they insert.
    /// </summary>
    public class PartAttributes
    {
        public string Name { get; set; }
        public string Material { get; set; }
        public string Class { get; set; }
        public string Finish { get; set; }
        public NumberingSeries PartNumber { get; set; }
        public NumberingSeries AssemblyNumber { get; set; }
        public Position Position { get; set; }
        /// <summary>
        /// The label that Insert passes to the new part's SetLabel.
        /// </summary>
        public string Label { get; set; }

        public PartAttributes()
        {
            Name = string.Empty;
            Material = string.Empty;
            Class = string.Empty;
            Finish = string.Empty;
            PartNumber = new NumberingSeries();
            AssemblyNumber = new NumberingSeries();
            Position = new Position();
            Label = string.Empty;
        }

        /// <summary>
        /// Copies name, material, class, finish, numbering and position onto the part.
        /// </summary>
        public void AssignPartAttributes(Part part)
        {
            part.Name = Name;
            part.Material.MaterialString = Material;
            part.Class = Class;
            part.Finish = Finish;
            part.PartNumber = PartNumber;
            part.AssemblyNumber = AssemblyNumber;
            part.Position = Position;
        }
    }
}
