/*
 * Drives a WorkflowViewModel subclass through an event aggregator as the host would, with minimal
 * implementations of the host services it resolves from a Unity container. The constructor
 * registers a log file, fills the container, subscribes lists to the status and callback events
 * and then builds the module. Each test therefore starts with a fresh module and the status that
 * construction published. Tests select an analysis type through AnalysisTypeChangedEvent and
 * publish SubmitEvent. They then check what the module recorded, which message boxes were shown,
 * what was published back and what reached the log.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Input;
using Microsoft.Practices.Prism.Events;
using Unity;
using Utilities;
using Xunit;

namespace Zensaro.AnalysisApplication.Infrastructure.Tests
{
    public class WorkflowViewModelTests : IDisposable
    {
        #region the host's services

        /// <summary>
        /// Only the properties are usable. Each method throws NotSupportedException, so any call to
        /// one would fail the test that made it.
        /// </summary>
        private class SystemConfiguration : ISystemConfigurationInfo
        {
            public int MessageLoggingLevel { get; set; }
            public ObservableCollection<string> InputSamplePaths { get; set; }
            public string OutputResultsPath { get; set; }
            public string SelectedTheme { get; set; }
            public string CentralQCHistoryFile { get; set; }
            public string LibraryFilePath { get; set; }
            public ISystemConfigurationInfo LoadInfoFromConfigurationFile() { throw new NotSupportedException(); }
            public bool SaveIntoConfigurationFile() { throw new NotSupportedException(); }
            public bool VerifyLibraryPath(out string errorMessage, out bool fatalError) { throw new NotSupportedException(); }
            public bool UpdateAWSettingsConfigFile(ref List<string> errors) { throw new NotSupportedException(); }
            public object Clone() { throw new NotSupportedException(); }
            public int CompareTo(ISystemConfigurationInfo other) { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Setter-only members discard their value. SystemConfigurationFullName is the one the
        /// tests read, and it points at a file in the temp folder.
        /// </summary>
        private class Transmit : IIxmelorTransmiss
        {
            public AppType ApplicationTag { set { } }
            public string CurrentView { get; set; }
            public string SystemConfigurationFullName { get; set; }
            public string AWConfigurationFullName { get; set; }
            public string AWUserSettingFullName { get; set; }
            public object RequiredParameters { set { } }
            public AppDomain AnalysisSetupDomain { set { } }
            public string LibraryPath { get; set; }
            public string UserSettingsFilePath { get; set; }
            public string QCSettingsFilePath { get; set; }
            public bool IsAppClose { get; set; }
            public IList<string> ErrorMessageList { get; set; }
            public string ProductName { get; set; }
        }

        /// <summary>
        /// New returns this same instance, so every box the module opens lands in Shown with a
        /// prefix for its kind. Only the one-argument error and warning calls are supported; the
        /// others throw.
        /// </summary>
        private class MessageBoxes : IMessageBoxService
        {
            public readonly List<string> Shown = new List<string>();

            public IMessageBoxService New() { return this; }
            public void ShowError(string message) { Shown.Add("error: " + message); }
            public void ShowWarning(string message) { Shown.Add("warning: " + message); }

            public DialogState DialogState { get; set; }
            public bool CanMuchOpened { get; set; }
            public bool Topmost { get; set; }
            public bool ShowInTaskBar { get; set; }
            public void ShowError(string message, bool pinToWindow) { throw new NotSupportedException(); }
            public void ShowInformation(string message) { throw new NotSupportedException(); }
            public void ShowInformation(string message, bool pinToWindow) { throw new NotSupportedException(); }
            public void ShowWarning(string message, bool pinToWindow) { throw new NotSupportedException(); }
            public void ShowSuccess(string message) { throw new NotSupportedException(); }
            public void ShowSuccess(string message, bool pinToWindow) { throw new NotSupportedException(); }
            public void ShowYesNo(string message, CustomDialogIcons icon) { throw new NotSupportedException(); }
            public void ShowYesNo(string message, CustomDialogIcons icon, bool pinToWindow) { throw new NotSupportedException(); }
            public void ShowYesNoCancel(string message, CustomDialogIcons icon) { throw new NotSupportedException(); }
            public void ShowYesNoCancel(string message, CustomDialogIcons icon, bool pinToWindow) { throw new NotSupportedException(); }
            public void ShowOkCancel(string message, CustomDialogIcons icon) { throw new NotSupportedException(); }
            public void ShowOkCancel(string message, CustomDialogIcons icon, bool pinToWindow) { throw new NotSupportedException(); }
        }

        /// <summary>
        /// New returns a fresh instance with its own AnalysisModuleInfo. The submit test expects
        /// that info to be filled from the selected analysis type by the time OnSubmit reads it.
        /// </summary>
        private class AnalysisInfo : IAnalysisInfo
        {
            private readonly AnalysisModuleInfo _moduleInfo = new AnalysisModuleInfo();

            public AnalysisModuleInfo ModuleInfo { get { return _moduleInfo; } }
            public IAnalysisInfo New() { return new AnalysisInfo(); }

            public Guid ModuleID { get { throw new NotSupportedException(); } }
            public AnalysisDetails ProcessInfo { get { throw new NotSupportedException(); } }
            public bool LoadFromHistory { get; set; }
            public bool IsActive { get { throw new NotSupportedException(); } }
            public ICommand PauseCommand { get; set; }
            public ICommand ResumeCommand { get; set; }
            public void SetActive() { throw new NotSupportedException(); }
            public void SetUnactive() { throw new NotSupportedException(); }
            public bool SubmitWorkflow() { throw new NotSupportedException(); }
            public void ExecuteWorkflow() { throw new NotSupportedException(); }
            public void AbortWorkflow() { throw new NotSupportedException(); }
            public void SetViewLogStatus() { throw new NotSupportedException(); }
            public bool WorkflowCanResume(string workflowID, string appID) { throw new NotSupportedException(); }
        }

        #endregion

        /// <summary>
        /// An analysis module, as the application subclasses the base.
        /// </summary>
        private class Module : WorkflowViewModel
        {
            /// <summary>
            /// Replaced per test. A null return means the submit succeeded, and any other text is
            /// the refusal message.
            /// </summary>
            public Func<string, IAnalysisInfo, string> Submit;
            /// <summary>
            /// OnSubmit appends the workflow name and module info fields, joined by '|', before
            /// calling Submit. Refused and throwing submits are therefore recorded too.
            /// </summary>
            public readonly List<string> Submitted = new List<string>();

            public Module(IUnityContainer container, IEventAggregator eventAggregator) : base(container, eventAggregator)
            {
            }

            public override object View { get { return null; } }

            public void CanSubmit(bool value, string message)
            {
                // Exposes the protected SetCanSubmit so a test can call it directly.
                SetCanSubmit(value, message);
            }

            protected override bool OnSubmit(string workflowName, IAnalysisInfo analysisInfo, out string message)
            {
                var info = analysisInfo.ModuleInfo;
                Submitted.Add(string.Join("|", workflowName, info.AnalysisType, info.AnalysisTypeDescription, info.ArrayType, info.NAVersion, info.DbName));
                message = Submit(workflowName, analysisInfo);
                // A non-null message turns into a false return, which the refusal test expects the
                // base class to show as a warning.
                return message == null;
            }
        }

        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own folder, and
        /// Dispose deletes it.
        /// </summary>
        private readonly TempFolder _folder = new TempFolder();
        private readonly string _log;
        private readonly EventAggregator _events = new EventAggregator();
        private readonly MessageBoxes _messageBoxes = new MessageBoxes();
        private readonly Transmit _transmit = new Transmit();
        private readonly List<TransferEventArgs> _status = new List<TransferEventArgs>();
        private readonly List<TransferEventArgs> _callbacks = new List<TransferEventArgs>();
        private readonly Module _module;

        public WorkflowViewModelTests()
        {
            // The log path is kept so tests can read what the module wrote after a refusal or an
            // exception.
            _log = _folder.RegisterLogger();
            var container = new UnityContainer();
            container.RegisterInstance<ISystemConfigurationInfo>(new SystemConfiguration());
            container.RegisterInstance<IIxmelorTransmiss>(_transmit);
            container.RegisterInstance<IMessageBoxService>(_messageBoxes);
            container.RegisterInstance<IAnalysisInfo>(new AnalysisInfo());
            _transmit.SystemConfigurationFullName = _folder.Path("system.config");
            // The true argument keeps a strong reference to each subscriber, so the lists' Add
            // delegates stay subscribed for the whole test.
            _events.GetEvent<ControlStatusEvent>().Subscribe(_status.Add, ThreadOption.UIThread, true);
            _events.GetEvent<SubmitCallBackEvent>().Subscribe(_callbacks.Add, ThreadOption.UIThread, true);
            // Submit defaults to success; tests that need a refusal or an exception replace it
            // after construction.
            _module = new Module(container, _events) { Submit = (name, info) => null };
            // A known selected path lets tests see whether a submit clears it.
            AppConst.CurrentSelectedCelPath = "selected.CEL";
        }

        public void Dispose()
        {
            _folder.Dispose();
        }

        private void SelectAnalysisType()
        {
            // The expected submission shows how these fields map onto the module info. Value
            // becomes AnalysisType, Name becomes the description, and NAVersion 33 becomes NA33.
            _events.GetEvent<AnalysisTypeChangedEvent>().Publish(new AnalysisType { ArrayType = "ArrayA", Value = "CN", Name = "Copy number", NAVersion = "33", DbName = "db1" });
        }

        [Fact]
        public void ASubmitFillsTheModuleInfoAndCallsBack()
        {
            // Building the module has already published a false status for the setup module,
            // before any test step runs.
            Assert.False((bool)_status[0].SendContent);
            Assert.Equal(WellKnownModuleNames.AnalysisSetupModule, _status[0].ModuleName);

            SelectAnalysisType();
            _events.GetEvent<SubmitEvent>().Publish("workflow");

            // Traced: workflow name, then CN, Copy number, ArrayA, NA33 and db1, in the order
            // OnSubmit joins them.
            Assert.Equal(new[] { "workflow|CN|Copy number|ArrayA|NA33|db1" }, _module.Submitted);
            Assert.Equal(TransferType.NotifyBack, _callbacks[0].TransType);
            Assert.Equal(WellKnownModuleNames.AnalysisSetupModule, _callbacks[0].ModuleName);
            // Only a successful submit clears the selected CEL path. The module ends not busy and
            // without any message box.
            Assert.Equal(string.Empty, AppConst.CurrentSelectedCelPath);
            Assert.Empty(_messageBoxes.Shown);
            Assert.False(_module.IsBusy);
        }

        [Fact]
        public void ARefusedSubmitShowsAWarningAndAnExceptionAnError()
        {
            // A submit before any analysis type is chosen shows a warning and never reaches
            // OnSubmit. That is why three publishes leave only two entries in Submitted.
            _events.GetEvent<SubmitEvent>().Publish("workflow");
            SelectAnalysisType();
            _module.Submit = (name, info) => "Not ready";
            _events.GetEvent<SubmitEvent>().Publish("workflow");
            _module.Submit = (name, info) => { throw new InvalidOperationException("Broken"); };
            _events.GetEvent<SubmitEvent>().Publish("workflow");

            // A refused submit shows its message as a warning, while an exception shows its
            // message as an error.
            Assert.Equal(new[] { "warning: Please select the array type and the analysis workflow.", "warning: Not ready", "error: Broken" }, _messageBoxes.Shown);
            Assert.Equal(2, _module.Submitted.Count);
            Assert.Empty(_callbacks);
            // Neither a refusal nor an exception publishes a callback or clears the selected path,
            // and both messages reach the log.
            Assert.Equal("selected.CEL", AppConst.CurrentSelectedCelPath);
            Assert.Contains("Not ready", File.ReadAllText(_log));
            Assert.Contains("Broken", File.ReadAllText(_log));
        }

        [Fact]
        public void NothingIsSubmittedWhileTheDownloadToolRuns()
        {
            // The config file names the current test process as the download tool. The module then
            // finds that process running and refuses the submit with an error before OnSubmit
            // runs.
            File.WriteAllText(_transmit.SystemConfigurationFullName, string.Format("<configuration><add key=\"{0}\" value=\"{1}\"/></configuration>",
                UtilitiesHelper.DownloadToolProcessNameKey, Process.GetCurrentProcess().ProcessName));
            SelectAnalysisType();

            _events.GetEvent<SubmitEvent>().Publish("workflow");

            Assert.Empty(_module.Submitted);
            Assert.Equal(new[] { "error: " + IxmelorResource.OnSubmitDownloadIsRunningMsg }, _messageBoxes.Shown);
        }

        [Fact]
        public void SetCanSubmitPublishesChangesOnlyAndDisposeUnsubscribes()
        {
            // Traced to a count of three. The construction status is entry 0, and false repeats
            // it, so nothing is published. The first true publishes entry 1, and the identical
            // repeat is dropped. Changing only the message to null publishes entry 2.
            _module.CanSubmit(false, "");
            _module.CanSubmit(true, "");
            _module.CanSubmit(true, "");
            _module.CanSubmit(true, null);

            Assert.Equal(3, _status.Count);
            Assert.True((bool)_status[1].SendContent);

            // After Dispose, the module no longer reacts to either event: the publish below
            // submits nothing and shows no warning, although no type was selected.
            _module.Dispose();
            SelectAnalysisType();
            _events.GetEvent<SubmitEvent>().Publish("workflow");
            Assert.Empty(_module.Submitted);
            Assert.Empty(_messageBoxes.Shown);
        }
    }
}
