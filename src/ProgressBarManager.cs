/*
 * Progress-dialog view model that tracks busy state, message, progress value and cancellation.
 * Show and Close both reset IsCancelling and toggle IsBusy. Cancel sets IsCancelling only when
 * Cancellable is true. IsCancelling's private setter raises Cancelled on a false-to-true change,
 * before its own PropertyChanged. Message, Progress and IsCancelling skip equal assignments;
 * IsBusy, IsIndeterminate and Cancellable always notify.
 */
namespace Zensaro.AnalysisApplication.Infrastructure
{
    #region NameSpaces

    using System;
    using Zensaro.WorkflowFramework;

    #endregion NameSpaces

    public class ProgressBarManager : ViewModelBase, IProgressBarManager
    {
        #region Methods

        public void Show()
        {
            // IsBusy notifies even when already true, so calling Show twice raises two
            // notifications.
            this.IsBusy = true;
            // Resetting here after an earlier cancel raises no Cancelled event, because the event
            // fires only on a change to true.
            this.IsCancelling = false;
        }

        public void Close()
        {
            this.IsBusy = false;
            this.IsCancelling = false;
        }

        #endregion Methods

        #region Properties
        public bool IsBusy
        {
            get { return this._isBusy; }
            private set
            {
                this._isBusy = value;
                this.OnPropertyChanged("IsBusy");
            }
        }

        public string Message
        {
            get { return this._message; }
            set
            {
                if (this._message == value)
                {
                    return;
                }

                this._message = value;
                this.OnPropertyChanged("Message");
            }
        }

        public bool IsIndeterminate
        {
            get { return this._isIndeterminate; }
            set
            {
                this._isIndeterminate = value;
                this.OnPropertyChanged("IsIndeterminate");
            }
        }

        public double Progress
        {
            get { return this._progress; }
            set
            {
                // Exact double comparison: 0.5 then 0.5 raises nothing, while 0.5 then 0.5000001
                // notifies.
                if (this._progress == value)
                {
                    return;
                }

                this._progress = value;
                this.OnPropertyChanged("Progress");
            }
        }

        public bool Cancellable
        {
            get { return this._cancellable; }
            set
            {
                this._cancellable = value;
                this.OnPropertyChanged("Cancellable");
            }
        }

        public bool IsCancelling
        {
            get { return this._isCancelling; }
            private set
            {
                if (this._isCancelling == value)
                {
                    return;
                }

                // The field is set before Cancelled fires, so a handler reading IsCancelling
                // already sees true.
                this._isCancelling = value;

                // Handlers run synchronously inside Cancel, before any PropertyChanged for
                // IsCancelling.
                if (value && this.Cancelled != null)
                {
                    this.Cancelled(this, EventArgs.Empty);
                }

                this.OnPropertyChanged("IsCancelling");
            }
        }

        public void Cancel()
        {
            // When Cancellable is false the call does nothing. Once IsCancelling is true, repeated
            // calls raise nothing further until Show or Close resets it.
            if (this.Cancellable)
            {
                this.IsCancelling = true;
            }
        }

        #endregion Properties

        #region Fields

        #region private fileds
        private bool _isBusy;
        private string _message;
        private bool _isIndeterminate;
        private double _progress;
        private bool _cancellable;
        private bool _isCancelling;
        #endregion

        public event EventHandler Cancelled;

        #endregion Fields

    }
}
