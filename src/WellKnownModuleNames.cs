/*
 * Holds the module names as string constants, with numeric positions for two of them. Code such as
 * WorkflowViewModel puts these strings into event arguments, so what travels between modules is
 * the string value, not the constant's identifier.
 */
namespace Zensaro.AnalysisApplication.Infrastructure
{
    /// <summary>
    /// This is the WellKnownModuleNames class.
    /// </summary>
    public class WellKnownModuleNames
    {
        public const string LocalCalibrationModule = "LocalCalibrationModule";

        /// <summary>
        /// The ShellModule name.
        /// </summary>
        public const string ShellModule = "ShellModule";

        /// <summary>
        /// The SystemConfigurationModule name.
        /// </summary>
        public const string SystemConfigurationModule = "SystemConfigurationModule";

        public const string WorkflowDashboardModule = "WorkflowDashboardModule";
        /// <summary>
        /// Only WorkflowDashboardModule and AnalysisSetupModule get a position here: index 0 and
        /// index 1, which are distinct.
        /// </summary>
        public const int WorkflowDashboardModuleIndex = 0;

        /// <summary>
        /// The AnalysisSetupModule name.
        /// WorkflowViewModel stamps AnalysisSetupModule as the ModuleName on its submit callback
        /// and its ControlStatusEvent. Renaming the string changes what those events carry.
        /// </summary>
        public const string AnalysisSetupModule = "AnalysisSetupModule";
        public const int AnalysisSetupModuleIndex = 1;

        public const string SystemConfigurationInfoModule = "SystemConfigurationInfoModule";

        public const string IxmelorAnalysisDialogLibModule = "IxmelorAnalysisDialogLibModule";

        public const string AnalysisSetupWorkflowInfoModule = "AnalysisSetupWorkflowInfoModule";

        public const string QCResultsModule = "QCResultsModule";
        /// <summary>
        /// QCResultsModule2 has its own string value, so it names a separate module from
        /// QCResultsModule rather than an alias.
        /// </summary>
        public const string QCResultsModule2 = "QCResultsModule2";

        public const string AnalysisStatusInfoModule = "AnalysisStatusInfoModule";
        public const string ThemesModule = "ThemesModule";

        /// <summary>
        /// The CytoDxSingleSample name.
        /// </summary>
        public const string CytoDxSingleSampleModule = "CytoDxSingleSample";

        /// <summary>
        /// Unlike most names here, the Cyto values drop the "Module" suffix; for example,
        /// CytoSingleSampleModule holds "CytoSingleSample". Any lookup must use the value as
        /// written.
        /// </summary>
        public const string CytoSingleSampleModule = "CytoSingleSample";

        public const string CytoRefModelGenerationModule = "CytoRefModelGeneration";

        /// <summary>
        /// The identifier ends in Analysis but the value is "CytoTrio", so code comparing against
        /// this name sees only "CytoTrio".
        /// </summary>
        public const string CytoTrioAnalysis = "CytoTrio";

        public const string OncoSingleSampleModule = "OncoSingleSampleModule";

        public const string OncoRefModelGenerationModule = "OncoRefModelGenerationModule";

        public const string OncoSingleSamplePairModule = "OncoSingleSamplePairModule";

        public const string OncoFFPESingleSampleModule = "OncoFFPESingleSampleModule";

        public const string OncoFFPESingleSamplePairModule = "OncoFFPESingleSamplePairModule";

        /// <summary>
        /// The Onco CNV names keep the underscore in the value as well as the identifier, for
        /// example "OncoCNV_SingleSamplePairModule".
        /// </summary>
        public const string OncoCNV_SingleSamplePairModule = "OncoCNV_SingleSamplePairModule";

        public const string OncoCNV_FFPESingleSampleModule = "OncoCNV_FFPESingleSampleModule";

        public const string OncoCNV_SingleSampleModule = "OncoCNV_SingleSampleModule";

        /// <summary>
        /// This value matches its identifier and has no "Module" suffix.
        /// </summary>
        public const string ViewTextResultsFile = "ViewTextResultsFile";
    }
}
