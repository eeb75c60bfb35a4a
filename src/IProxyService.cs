/*
 * Declares a proxy settings dialog with the same string fields and enable flag. It has a nullable
 * dialog result and a modal show method that returns one.
 */
namespace Zensaro.AnalysisApplication.Infrastructure
{
    public interface IProxyService
    {
        bool ProxyEnable {get;set;}
        string ProxyAddress {get;set;}
        string ProxyPort {get;set;}
        string ProxyUser {get;set;}
        string ProxyPassword {get;set;}

        bool? DialogResult {get;set;}

        bool? ShowModalDialog();
        IProxyService New();
    }
}
