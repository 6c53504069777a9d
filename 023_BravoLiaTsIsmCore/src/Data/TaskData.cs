/*
 * Holds a plugin task's settings in read-only fields that Tekla Structures binds by attribute
 * name. The two-argument constructor sets the task and analysis model name and leaves Filename as
 * the empty string.
 */
using Tekla.Structures.Plugins;

namespace BravoLia.TsIsmCore.Data
{
    public class TaskData
    {
        [StructuresField( "Task" )]
        public readonly string Task = string.Empty;

        [StructuresField( "AnalysisModelName" )]
        public readonly string AnalysisModelName = string.Empty;

        [StructuresField( "Filename" )]
        public readonly string Filename = string.Empty;

        public TaskData()
        {
        }

        /// <summary>
        /// The fields are readonly, so values can only be given here or by the plugin binding.
        /// </summary>
        public TaskData( string task, string analysisModelName )
        {
            this.Task = task;
            this.AnalysisModelName = analysisModelName;
        }
    }
}
