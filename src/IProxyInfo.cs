/*
 * Declares proxy settings that can be cloned, compared, loaded and saved. They hold an enable
 * flag, address, user, password and a port kept as a string. SaveProxy reports its outcome as
 * bool.
 */
using System;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    public interface IProxyInfo : ICloneable, IComparable<IProxyInfo>
    {
        bool ProxyEnable { get; set; }
        string ProxyAddress {get;set;}
        string ProxyPort {get;set;}
        string ProxyUser {get;set;}
        string ProxyPassword {get;set;}
        IProxyInfo LoadProxy();
        bool SaveProxy();
    }
}
