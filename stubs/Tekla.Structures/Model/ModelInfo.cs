// Stand-in for the host API (see stubs/README.md): facts about the open model.
namespace Tekla.Structures.Model
{
    public class ModelInfo
    {
        /// <summary>The open model folder; empty when none is open.</summary>
        public string ModelPath { get; set; }

        /// <summary>The open model's name: its folder's name.</summary>
        public string ModelName => System.IO.Path.GetFileName(ModelPath ?? "");
    }
}
