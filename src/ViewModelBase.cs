/*
 * Base view model that supplies PropertyChanged-raising helpers and a Dispose hook. Dispose calls
 * the virtual OnDispose, which is empty here, so subclasses override it to release their own
 * resources. Dispose has no guard, so each call runs OnDispose again.
 */
namespace Zensaro.AnalysisApplication.Infrastructure
{
    #region NameSpaces

    using System;
    using System.ComponentModel;

    #endregion NameSpaces

    public class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        public void Dispose()
        {
            this.OnDispose();
        }

        /// <summary>
        /// plug in execute OnPropertyChanged
        /// </summary>
        /// <param name="propertyName">prarameter: name of data property</param>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// A single string argument binds to the string overload above. This overload raises one
        /// event per name, in array order, and does nothing when there are no subscribers.
        /// </summary>
        protected void OnPropertyChanged(params string[] propertyNames)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                foreach (string propertyName in propertyNames)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnDispose()
        {
        }
    }
}
