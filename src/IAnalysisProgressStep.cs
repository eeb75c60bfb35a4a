namespace Zensaro.AnalysisApplication.Infrastructure
{
    public interface IAnalysisProgressStep
    {
        #region nested defined

        /// <summary>
        /// Set Progress Value
        /// </summary>
        void SetProgress(double value);

        /// <summary>
        /// Set Progress Value and Max Value
        /// </summary>
        void SetProgress(double value, double maxValue);

        /// <summary>
        /// Get Progress Value
        /// </summary>
        double GetProgressValue();

        /// <summary>
        /// Get Max Value
        /// </summary>
        double GetProgressMaxValue();

        /// <summary>
        /// Set workflow status during workflow runing.
        /// </summary>
        /// <param name="status">current workflow status</param>
        void SetWorkflowStatus(string status);

        /// <summary>
        /// At the last step of the workflow,the result file need to be Save and 
        /// results files need to be closed. After success,the UI will be setting "ViewResult" status.
        /// </summary>
        void StepLastestDealing();

        AnalysisModuleInfo ModuleInfo { get; set; }

        /// <summary>
        /// Updates the step's displayed state from the process details.
        /// </summary>
        void SetStatus(AnalysisDetails processInfo);
        #endregion
    }
}
