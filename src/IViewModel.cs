/*
 * Declares the disposable view model contract: a busy flag, a message, a Closing hook and its view
 * typed as object. Delegates are also declared for click, time, dashboard and new module events.
 */
using System;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    public interface IViewModel : IDisposable
    {
        bool IsBusy { get; }
        string Message { get; }
        void Closing();
        object View { get; }
    }

    public delegate void ClickEventHandler(object sender, ClickEventArgs args);

    public delegate void TimeEventHandler(object sender, TimeEventArgs args);

    public delegate void ShowDashboard();

    public delegate void AddNewAnalysisModule(AnalysisModuleInfo moduleInfo);
}
