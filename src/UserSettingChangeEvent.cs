namespace Zensaro.AnalysisApplication.Infrastructure
{
    #region using directives

    using Microsoft.Practices.Prism.Events;

    #endregion

    /// <summary>
    /// Acknowledge the modules that userSetting configuration changed. Current module is mainwindow.
    /// </summary>
    public class UserSettingChangeEvent : CompositePresentationEvent<TransferEventArgs>
    {
    }
}
