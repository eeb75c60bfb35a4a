/*
 * Declares a message box service. It offers error, information, warning and success messages, and
 * yes/no, yes/no/cancel and OK/cancel prompts, each overloaded with a pinToWindow flag. Every Show
 * method returns void, so the user's answer is read afterwards from the DialogState property. New
 * gives out further instances.
 */
using System.Windows;
using System.Windows.Controls;
using System.Runtime;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    /// <summary>
    /// Implicit numbering makes OK 0, OKCancel 1, YesNo 2 and YesNoCancel 3.
    /// </summary>
    public enum CustomDialogButtons
    {
        OK,
        OKCancel,
        YesNo,
        YesNoCancel,              
    }
    /// <summary>
    /// Ok is member zero, so it is also the value of a DialogState that was never set.
    /// </summary>
    public enum DialogState
    {
        Ok,
        No,
        Cancel,
        YestoAll  
    }

    /// <summary>
    /// Members run from 0 to 6 in order, so None is the default of an unset icon.
    /// </summary>
    public enum CustomDialogIcons
    {        
        None,
        Information,
        Question,
        Exclamation,
        Stop,
        Warning,
        OK                
    }

    public interface IMessageBoxService
    {
        DialogState DialogState { get; set; }
        /// <summary>
        /// A settable flag on the service itself, separate from the per-call arguments.
        /// </summary>
        bool CanMuchOpened { get; set; }
        bool Topmost { get; set; }      

        void ShowError(string message);
        void ShowError(string message, bool pinToWindow);

        void ShowInformation(string message);
        void ShowInformation(string message, bool pinToWindow);

        void ShowWarning(string message);
        void ShowWarning(string message, bool pinToWindow);

        void ShowSuccess(string message);
        void ShowSuccess(string message, bool pinToWindow);

        void ShowYesNo(string message, CustomDialogIcons icon);
        void ShowYesNo(string message, CustomDialogIcons icon, bool pinToWindow);

        void ShowYesNoCancel(string message, CustomDialogIcons icon);
        void ShowYesNoCancel(string message, CustomDialogIcons icon, bool pinToWindow);

        void ShowOkCancel(string message, CustomDialogIcons icon);
        void ShowOkCancel(string message, CustomDialogIcons icon, bool pinToWindow);
        IMessageBoxService New();
        bool ShowInTaskBar { get; set; }
    }
}
