using System;
using System.ComponentModel;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Events;
using Unity;
using Zensaro.WorkflowFramework;
using Utilities;
using Zensaro.Core.Common;
using System.Reflection;
using System.Windows;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    #region WorkflowViewModel base

    /// <summary>
    /// The <see cref="WorkflowViewModel"/> is the base class for all workflows in the Analysis Application. 
    /// Ths class is a base for all analysis modules
    /// </summary>
    public abstract class WorkflowViewModel : ViewModelBase, IViewModel, IDisposable
    {
        #region Private Variable

        private bool _canSubmit;
        private string _canSubmitMessage = string.Empty;
        private bool _submitting;

         #endregion

        #region Construction

        /// <summary>
        /// The Constructure
        /// </summary>
        /// <param name="container">IUnityContainer object.</param>
        /// <param name="eventAggregator">IEventAggregator object.</param>
        public WorkflowViewModel(IUnityContainer container, IEventAggregator eventAggregator)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            if (eventAggregator == null)
            {
                throw new ArgumentNullException("eventAggregator");
            }

            Container = container;
            EventAggregator = eventAggregator;

            try
            {
                // The logger comes from DIContainer rather than the injected container. Any
                // failure, including a null result, is rethrown as a plain Exception that carries
                // only the original message text.
                Logger = DIContainer.Resolve<ILogger>(Utilities.IxmelorResource.TextLoggerKey);
                if (Logger == null)
                {
                    throw new ArgumentNullException("Logger");
                }
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Logger cannot be initalized: {0}", e.Message));
            }

            SystemConfiguration = Container.Resolve<ISystemConfigurationInfo>();
            // Every subscription keeps a strong reference to this instance, so each one must be
            // removed in OnDispose. Otherwise the view model stays alive and keeps reacting to
            // events.
            EventAggregator.GetEvent<SubmitEvent>().Subscribe(SubmitEventHandler, ThreadOption.UIThread, true);
            EventAggregator.GetEvent<SystemConfigurationChangedEvent>().Subscribe(SystemConfigurationChangedEventHandler, ThreadOption.UIThread, true);
            EventAggregator.GetEvent<AnalysisTypeChangedEvent>().Subscribe(AnalysisTypeChangedEventHandler, ThreadOption.UIThread, true);
            EventAggregator.GetEvent<ConfigurationCheckEvent>().Subscribe(ConfigurationCheckEventHandler, ThreadOption.UIThread, true);
            EventAggregator.GetEvent<RefModelFileRefreshEvent>().Subscribe(RefModelFileRefreshEventHandler, ThreadOption.UIThread, true);
            EventAggregator.GetEvent<LibraryPathChangedEvent>().Subscribe(LibraryPathChangedEventHandler, ThreadOption.UIThread, true);
            EventAggregator.GetEvent<KeepPairListEvent>().Subscribe(KeepPairListEventHandler, ThreadOption.UIThread, true);

            // Submission starts disabled, and the fields are seeded to false and "" for the change
            // check in SetCanSubmit.
            PublishCanSubmit(false, "");
        }

        #endregion

        #region Event

        /// <summary>
        /// This handles the analysis event.
        /// </summary>
        /// <param name="workflowName">string workflowName value.</param>
        private void SubmitEventHandler(string workflowName)
        {
            // Handlers run on the UI thread, so a second SubmitEvent can arrive while this run is
            // still in progress, for example while its message box is open. The flag stays set
            // until after the message boxes below, so repeat submits are dropped and IsBusy
            // reports true.
            if (_submitting)
            {
                return;
            }

            IIxmelorTransmiss task = Container.Resolve<IIxmelorTransmiss>();
            // Submission is refused while the download tool runs for the current configuration.
            // The method returns before _submitting is set, so nothing needs resetting.
            if (UtilitiesHelper.DownloadToolIsRunning(task.SystemConfigurationFullName)) 
            {
                IMessageBoxService messageBoxService = Container.Resolve<IMessageBoxService>();
                messageBoxService.New().ShowError(IxmelorResource.OnSubmitDownloadIsRunningMsg);
                return;
            }

            Exception ex = null;
            string message = null;
            bool ret = false;
            _submitting = true;

            try
            {
                var analysisInfo = Container.Resolve<IAnalysisInfo>().New();
                // Before any selection the type is null, and the check below reports it.
                if (CurrentAnalysisType != null)
                {
                    analysisInfo.ModuleInfo.AnalysisType = CurrentAnalysisType.Value;
                    analysisInfo.ModuleInfo.AnalysisTypeDescription = CurrentAnalysisType.Name;
                    analysisInfo.ModuleInfo.ArrayType = CurrentAnalysisType.ArrayType;
                    // The NA version is stored with a prefix, so a NAVersion of 33 becomes "NA33".
                    analysisInfo.ModuleInfo.NAVersion = String.Format("NA{0}", CurrentAnalysisType.NAVersion);
                    analysisInfo.ModuleInfo.DbName = CurrentAnalysisType.DbName;
                }

                // OnSubmit runs only after the selection check passes. Either call may fill
                // message, and the later one wins.
                ret = VerifyAnalysisType(CurrentAnalysisType, out message) && OnSubmit(workflowName, analysisInfo, out message);
                if (true == ret)
                {
                    EventAggregator.GetEvent<SubmitCallBackEvent>().Publish(new TransferEventArgs() { 
                        ModuleName = WellKnownModuleNames.AnalysisSetupModule, TransType = TransferType.NotifyBack, SendContent = true});
                    // The selected CEL path is cleared only after a successful submit, so a failed
                    // attempt keeps the user's selection.
                    AppConst.CurrentSelectedCelPath = string.Empty;
                }
            }
            catch (Exception e)
            {
                // The exception text becomes the user-facing message, which routes the finally
                // block to the error box.
                message = e.Message;
                ex = e;
                Logger.Write(e, Severity.Error, "");
            }
            finally
            {
                // A failure with no message shows nothing. A plain validation failure is logged as
                // a warning and shown as a warning. An exception, already logged above, is shown
                // as an error.
                if (false == ret && !string.IsNullOrEmpty(message))
                {
                    if (ex == null)
                    {
                        Logger.Write(string.Format(IxmelorResource.LogFormat2, MethodBase.GetCurrentMethod().Name, message),
                            Category.Info, Severity.Warning);
                        IMessageBoxService messageBoxService = Container.Resolve<IMessageBoxService>();
                        messageBoxService.New().ShowWarning(message);
                    }
                    else
                    {
                        IMessageBoxService messageBoxService = Container.Resolve<IMessageBoxService>();
                        messageBoxService.New().ShowError(message);
                    }
                }
            }
            // This reset is reached only when the try and finally blocks complete without
            // throwing.
            _submitting = false;
        }

        /// <summary>
        /// This event method handle SystemConfigurationChangedEvent.
        /// </summary>
        /// <param name="args">TransferEventArgs value.</param>
        private void SystemConfigurationChangedEventHandler(TransferEventArgs args)
        {
            OnSystemConfigurationChanged(args);
        }

        /// <summary>
        /// This event method handle AnalysisTypeChangedEvent.
        /// </summary>
        /// <param name="analysisType">AnalysisType value.</param>
        private void AnalysisTypeChangedEventHandler(AnalysisType analysisType)
        {
            // The new type is stored before the hook runs, so overrides of OnAnalysisTypeChanged
            // read the updated value.
            this.CurrentAnalysisType = analysisType;
            OnAnalysisTypeChanged();
        }

        /// <summary>
        /// This event method handle ConfigurationCheckEvent.
        /// </summary>
        /// <param name="e">TransferEventArgs value.</param>
        private void ConfigurationCheckEventHandler(TransferEventArgs e)
        {
            OnConfigurationCheck(e);
        }

        /// <summary>
        /// This event method handle RefModelFileRefreshEvent.
        /// </summary>
        /// <param name="refModelFilePath">string value.</param>
        private void RefModelFileRefreshEventHandler(string refModelFilePath)
        {
            OnRefModelFileRefreshed(refModelFilePath);
        }

        /// <summary>
        /// This event method handle LibraryPathChangedEvent.
        /// </summary>
        /// <param name="libraryPath">libraryPath value.</param>
        private void LibraryPathChangedEventHandler(string libraryPath)
        {
            OnLibraryPathChanged();
        }

        /// <summary>
        /// Forwards KeepPairListEvent to the overridable hook.
        /// </summary>
        private void KeepPairListEventHandler(TransferEventArgs args)
        {
            OnKeepPairListEvent(args);
        }

        /// <summary>
        /// On SystemConfigurationChangedEvent.
        /// Inherited class can override this method to do other work as needed.
        /// </summary>
        /// <see cref="System.Object"/>
        protected virtual void OnSystemConfigurationChanged(TransferEventArgs args)
        {
        }

        /// <summary>
        /// On AnalysisTypeChangedEvent.
        /// Inherited class can override this method to do other work as needed.
        /// </summary>
        protected virtual void OnAnalysisTypeChanged()
        {
        }

        /// <summary>
        /// On ConfigurationCheckEvent.
        /// Inherited class can override this method to do other work as needed.
        /// </summary>
        /// <param name="args">TransferEventArgs value.</param>
        protected virtual void OnConfigurationCheck(TransferEventArgs args)
        {
        }

        /// <summary>
        /// On RefModelFileRefreshEvent.
        /// Inherited class can override this method to do other work as needed.
        /// </summary>
        /// <param name="refModelFilePath">string value.</param>
        protected virtual void OnRefModelFileRefreshed(string refModelFilePath)
        {
        }

        /// <summary>
        /// On LibraryPathChangedEvent.
        /// Inherited class can override this method to do other work as needed.
        /// </summary>
        protected virtual void OnLibraryPathChanged()
        {
        }

        /// <summary>
        /// This is the hook for KeepPairListEvent. The default does nothing.
        /// </summary>
        protected virtual void OnKeepPairListEvent(TransferEventArgs args)
        {
        }

        #endregion

        #region PublicMethod

        /// <summary>
        /// This verify Analysis type.
        /// </summary>
        /// <param name="analysisType">AnalysisType value.</param>
        /// <param name="message">string message value.</param>
        /// <returns>bool value.</returns>
        private static bool VerifyAnalysisType(AnalysisType analysisType, out string message)
        {
            // Whitespace-only ArrayType or Value counts as not selected.
            if (analysisType == null ||
                string.IsNullOrWhiteSpace(analysisType.ArrayType) ||
                string.IsNullOrWhiteSpace(analysisType.Value))
            {
                message = "Please select the array type and the analysis workflow.";
                return false;
            }
            message = null;
            return true;
        }

        /// <summary>
        /// OnSubmit returns true if the workflow can be submitted.
        /// </summary>
        /// <param name="workflowName">the name of the workflow for which may be validation differs.</param>
        /// <param name="message">message that gets returned by out</param>
        /// <returns>true if the workflow can be submitted.</returns>
        /// <see cref="System.Object"/>
        protected abstract bool OnSubmit(string workflowName, IAnalysisInfo analysisInfo, out string message);

        #endregion

        #region Implement IViewModel

        /// <summary>
        /// View is the real UI content.
        /// </summary>
        public abstract object View { get; }

        /// <summary>
        /// IsBusy True if the Workflow is busy doing work.
        /// </summary>
        public bool IsBusy { get { return (HasChanged || _submitting); } }

        /// <summary>
        /// Message Message.
        /// </summary>
        public string Message { get { return MessageResource.WFRunning; } }

        #endregion

        #region Protected properties

        /// <summary>
        /// Resolve the Container.
        /// </summary>
        protected IUnityContainer Container { get; private set; }

        /// <summary>
        /// Resolved the EventAggregator.
        /// </summary>
        protected IEventAggregator EventAggregator { get; private set; }

        /// <summary>
        /// Resolved the Logger.
        /// </summary>
        protected ILogger Logger { get; private set; }

        /// <summary>
        /// Resolved the SystemConfiguration.
        /// </summary>
        protected ISystemConfigurationInfo SystemConfiguration { get; private set; }

        /// <summary>
        /// True if the input changed .
        /// </summary>
        protected bool HasChanged 
        { 
            get; 
            set;
        }

        /// <summary>
        /// This stays null until the first AnalysisTypeChangedEvent arrives, and only that handler
        /// sets it.
        /// </summary>
        protected AnalysisType CurrentAnalysisType { get; private set; }
       
        #endregion

        #region Protected Methods / CanSubmit

        /// <summary>
        /// Sets the can submit flag, and indicate whether the user can submit the workflow..
        /// </summary>
        /// <param name="value">the new value of the flag.</param>
        /// <param name="message">the message why the user cannot submit the workflow.</param>
        /// <see cref="System.Object"/>
        protected void SetCanSubmit(bool value, string message)
        {
            // The event is published only when the flag or the message differs. The string
            // comparison is by value, and null and "" count as different.
            if (_canSubmit != value || _canSubmitMessage != message)
            {
                PublishCanSubmit(value, message);
            }
        }

        /// <summary>
        /// Publishs the can submit flag, and indicate whether the user can submit the workflow..
        /// </summary>
        /// <param name="value">the new value of the flag.</param>
        /// <param name="message">the message why the user cannot submit the workflow.</param>
        /// <see cref="System.Object"/>
        protected void PublishCanSubmit(bool value, string message)
        {
            // This path always publishes, even when nothing changed. The constructor uses it to
            // send the initial state.
            _canSubmit = value;
            _canSubmitMessage = message;
            TransferEventArgs args = new TransferEventArgs {ModuleName = WellKnownModuleNames.AnalysisSetupModule, SendContent = _canSubmit, Message = _canSubmitMessage};
            EventAggregator.GetEvent<ControlStatusEvent>().Publish(args);
        }
        #endregion

        #region Public Methods / Closing
        public void Closing()
        {
        }
        #endregion

        #region Protected Methods / Dispose

        /// <summary>
        /// This is the Dispose method
        /// </summary>
        protected override void OnDispose()
        {
            // Each line must match a Subscribe call in the constructor. If a subscription is added
            // there without a matching removal here, the strong reference is left behind.
            EventAggregator.GetEvent<SubmitEvent>().Unsubscribe(SubmitEventHandler);
            EventAggregator.GetEvent<SystemConfigurationChangedEvent>().Unsubscribe(SystemConfigurationChangedEventHandler);
            EventAggregator.GetEvent<AnalysisTypeChangedEvent>().Unsubscribe(AnalysisTypeChangedEventHandler);
            EventAggregator.GetEvent<ConfigurationCheckEvent>().Unsubscribe(ConfigurationCheckEventHandler);
            EventAggregator.GetEvent<RefModelFileRefreshEvent>().Unsubscribe(RefModelFileRefreshEventHandler);
            EventAggregator.GetEvent<LibraryPathChangedEvent>().Unsubscribe(LibraryPathChangedEventHandler);
            EventAggregator.GetEvent<KeepPairListEvent>().Unsubscribe(KeepPairListEventHandler);
        }

        #endregion

    }

    #endregion
}
