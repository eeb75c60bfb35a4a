/*
 * Holds the bindable state of one analysis run for a WPF view. This includes execution and job
 * status, progress numbers, the visibility of the pause, resume, status image, progress bar, QC
 * report, log and workflow-step controls, the workflow step text, and a per-job progress
 * dictionary keyed by string. Each setter stores its value and then calls OnPropertyChanged with
 * the property's name, which raises PropertyChanged so bound controls refresh. PauseVisibility,
 * ResumeVisibility, AllowResume and JobProgress skip the notification when the value is unchanged.
 * Every other setter notifies on each assignment. No property updates another, so callers set each
 * one themselves.
 */
namespace Zensaro.AnalysisApplication.Infrastructure
{
    #region namespace

    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using Zensaro.WorkflowFramework;

    #endregion

    /// <summary>
    /// Source with general analysis properties
    /// Implement the interface: INotifyPropertyChanged
    /// </summary>
    public class AnalysisDetails : INotifyPropertyChanged
    {
        #region private field

        /// <summary>
        /// The Visibility fields start at the enum default, Visible, and _allowResume starts at
        /// false; no constructor changes them, so before any setter runs every Visibility property
        /// reads Visible.
        /// </summary>
        private ExecutionStatus _status;
        private ExecutionStatus _jobStatus;
        private double _processRate;
        private double _maxRate;
        private Visibility _pauseVisibility;
        private Visibility _resumeVisibility;
        private bool _allowResume;
        private string _statusImagePath;
        private Visibility _statusImageVisibility;
        private Visibility _processBarVisibility;
        private Visibility _viewQCReportVisibility;
        private Visibility _viewLogVisibility;
        private string _workflowCurrentStep;
        private string _workflowDescription;
        private Visibility _workflowCurrentStepVisibility;
        /// <summary>
        /// Stays null until JobProgress is assigned; the class never creates the dictionary itself.
        /// </summary>
        private Dictionary<string, JobProgress> _jobProgress;

        #endregion

        #region public property

        /// <summary>
        /// Gets or sets Status, page module needs monitor it
        /// </summary>
        public ExecutionStatus Status
        {
            get { return _status; }
            // Raises the event on every assignment, even when the new value equals the current
            // one, so listeners can see repeated notifications for the same status.
            set
            {
                _status = value;
                // The string must match the property name exactly; if the property is renamed and
                // the string is not, bound views stop refreshing for it.
                OnPropertyChanged("Status");
            }
        }

        /// <summary>
        /// Gets or sets JobStatus
        /// </summary>
        public ExecutionStatus JobStatus
        {
            // JobStatus is stored separately from Status; setting one never changes or notifies
            // the other.
            get { return _jobStatus; }
            set
            {
                _jobStatus = value;
                OnPropertyChanged("JobStatus");
            }
        }

        /// <summary>
        /// Gets or sets ProcessRate
        /// </summary>
        public double ProcessRate
        {
            get { return _processRate; }
            set
            {
                // ProcessRate is not clamped to MaxRate or checked for sign; the two values are
                // kept independently.
                _processRate = value;
                OnPropertyChanged("ProcessRate");
            }
        }

        /// <summary>
        /// Gets or sets MaxRate
        /// </summary>
        public double MaxRate
        {
            get { return _maxRate; }
            set
            {
                _maxRate = value;
                OnPropertyChanged("MaxRate");
            }
        }

        /// <summary>
        /// Gets or sets PauseVisibility
        /// </summary>
        public Visibility PauseVisibility
        {
            get { return _pauseVisibility; }
            set
            {
                // Change guard: because the field starts as Visible, assigning Visible first
                // raises no event, while a later assignment of Collapsed does.
                if (value != _pauseVisibility)
                {
                    _pauseVisibility = value;
                    OnPropertyChanged("PauseVisibility");
                }
            }
        }

        /// <summary>
        /// Gets or sets ResumeVisibility
        /// </summary>
        public Visibility ResumeVisibility
        {
            get { return _resumeVisibility; }
            set
            {
                if (value != _resumeVisibility)
                {
                    _resumeVisibility = value;
                    OnPropertyChanged("ResumeVisibility");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating wheather allow resume
        /// </summary>
        public bool AllowResume
        {
            get { return _allowResume; }
            set
            {
                // Same guard as the visibility setters: assigning false first raises nothing,
                // because false is already the default.
                if (value != _allowResume)
                {
                    _allowResume = value;
                    OnPropertyChanged("AllowResume");
                }
            }
        }

        /// <summary>
        /// Gets or sets StatusImagePath
        /// </summary>
        public string StatusImagePath
        {
            get { return _statusImagePath; }
            set
            {
                // The path is stored as given, with no check that it is non-null or points to a
                // file.
                _statusImagePath = value; 
                OnPropertyChanged("StatusImagePath");
            }
        }

        /// <summary>
        /// Gets or sets StatusImageVisibility
        /// </summary>
        public Visibility StatusImageVisibility
        {
            get { return _statusImageVisibility; }
            set
            {
                _statusImageVisibility = value; 
                OnPropertyChanged("StatusImageVisibility");
            }
        }

        /// <summary>
        /// Gets or sets ProcessBarVisibility
        /// </summary>
        public Visibility ProcessBarVisibility
        {
            get { return _processBarVisibility; }
            set
            {
                _processBarVisibility = value; 
                OnPropertyChanged("ProcessBarVisibility");
            }
        }

        /// <summary>
        /// Gets or sets ViewQCReportVisibility
        /// </summary>
        public Visibility ViewQCReportVisibility
        {
            get { return _viewQCReportVisibility; }
            set
            {
                _viewQCReportVisibility = value; 
                OnPropertyChanged("ViewQCReportVisibility");
            }
        }

        /// <summary>
        /// Gets or sets ViewLogVisibility
        /// </summary>
        public Visibility ViewLogVisibility
        {
            get { return _viewLogVisibility; }
            set
            {
                _viewLogVisibility = value; 
                OnPropertyChanged("ViewLogVisibility");
            }
        }

        /// <summary>
        /// Gets or sets WorkflowCurrentStep
        /// </summary>
        public string WorkflowCurrentStep
        {
            get { return _workflowCurrentStep; }
            set
            {
                _workflowCurrentStep = value; 
                OnPropertyChanged("WorkflowCurrentStep");
            }
        }

        /// <summary>
        /// Gets or sets WorkflowDescription
        /// </summary>
        public string WorkflowDescription
        {
            get { return _workflowDescription; }
            set
            {
                _workflowDescription = value; 
                OnPropertyChanged("WorkflowDescription");
            }
        }

        /// <summary>
        /// Gets or sets WorkflowCurrentStepVisibility
        /// </summary>
        public Visibility WorkflowCurrentStepVisibility
        {
            get { return _workflowCurrentStepVisibility; }
            set
            {
                _workflowCurrentStepVisibility = value; 
                OnPropertyChanged("WorkflowCurrentStepVisibility");
            }
        }

        /// <summary>
        /// Gets or sets JobProgress
        /// </summary>
        public Dictionary<string, JobProgress> JobProgress
        {
            get { return _jobProgress; }
            set
            {
                // This is a reference comparison. Assigning a different dictionary with equal
                // contents still raises the event. Adding or removing entries in the current
                // dictionary raises nothing, so bound views only learn of changes through this
                // event when a new instance is assigned.
                if (value != _jobProgress)
                {
                    _jobProgress = value; 
                    OnPropertyChanged("JobProgress");
                }
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// PropertyChanged Handler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        #endregion

        #region private member

        /// <summary>
        /// execute on property changed
        /// </summary>
        /// <param name="propertyName">parameter: data property's name</param>
        private void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local before the null check keeps the check and the call
            // on the same instance, even if subscribers change in between.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                // Handlers run synchronously on the calling thread, before the setter returns.
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
