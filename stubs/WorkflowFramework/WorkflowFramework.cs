// Stand-in for the maker's workflow framework. The workflow history is a plain XML file:
//   <WorkflowHistory><Workflow ShortName="..." Path="..."/></WorkflowHistory>
// and a workflow script is a settings file (see ConfigurationAccess) whose key SchemaVersion holds
// its schema version. Types that the library only names are left empty.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using Zensaro.Common.Data.Configurations;

namespace Zensaro.WorkflowFramework
{
    /// <summary>
    /// One workflow of the history.
    /// </summary>
    public class WorkflowItem
    {
        public string WorkflowShortName { get; set; }

        public string WorkflowPath { get; set; }
    }

    /// <summary>
    /// Keys of the data access settings.
    /// </summary>
    public static class DBWorkflowResource
    {
        /// <summary>
        /// Key of the history file's path.
        /// </summary>
        public const string DBNVColumnName = "DBPath";
    }

    /// <summary>
    /// Reads the workflow history file.
    /// </summary>
    public class WorkflowHistoryDataAccess
    {
        private string _historyFile;

        /// <summary>
        /// Takes the history file's path under DBWorkflowResource.DBNVColumnName.
        /// </summary>
        public void Initialize(NameValueCollection settings)
        {
            _historyFile = settings[DBWorkflowResource.DBNVColumnName];
        }

        /// <summary>
        /// Gets every workflow of the history; a missing file throws.
        /// </summary>
        public List<WorkflowItem> GetAllWorkflowHistoryItems()
        {
            return XDocument.Load(_historyFile).Descendants("Workflow")
                .Select(e => new WorkflowItem { WorkflowShortName = (string)e.Attribute("ShortName"), WorkflowPath = (string)e.Attribute("Path") })
                .ToList();
        }
    }

    /// <summary>
    /// What a workflow script tells of itself.
    /// </summary>
    public class WorkflowDBInformation
    {
        public string SchemaVersion { get; set; }
    }

    /// <summary>
    /// Reads workflow scripts.
    /// </summary>
    public class DBWorkflowDataAccess
    {
        /// <summary>
        /// Fills the schema version of the script.
        /// </summary>
        public void GetWorkflowTemplateInformation(string workflowScript, ref WorkflowDBInformation information, bool readSteps)
        {
            information.SchemaVersion = ConfigurationAccess.GetConfigurationInstance(workflowScript, true).GetValue("SchemaVersion");
        }
    }

    /// <summary>
    /// A progress display.
    /// </summary>
    public interface IProgressBarManager
    {
    }

    /// <summary>
    /// Status of a workflow run.
    /// </summary>
    public enum ExecutionStatus
    {
    }

    /// <summary>
    /// Progress of one job.
    /// </summary>
    public class JobProgress
    {
    }

    /// <summary>
    /// Input parameters of a workflow.
    /// </summary>
    public interface IWorkflowInputParameters
    {
    }

    /// <summary>
    /// An input file of a workflow.
    /// </summary>
    public class InputFileInfomation
    {
    }
}
