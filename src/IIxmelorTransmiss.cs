/*
 * Declares the data handed to an analysis application. This includes an application tag, the
 * current view, and configuration, user setting, library and QC settings paths. It also carries
 * required parameters, an AppDomain for analysis setup, the product name, and a close flag with an
 * error list.
 */
using System;
using System.Collections.Generic;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    public enum AppType
    {
        /// <summary>
        /// The only member is zero, which is also the value of any unset AppType.
        /// </summary>
        Default = 0
    }

    /// <summary>
    /// With no explicit values, members take 0 through 7 in declared order, so reordering them
    /// changes their numbers.
    /// </summary>
    public enum TransferType
    {
        SendCommand,
        Response,
        NotifyBack,
        SwitchTab,
        LocalCalibration,
        CytoPDFReports,
        NotifyKeep,
        Refersh
    }

    public interface IIxmelorTransmiss
    {
        AppType ApplicationTag { set; }
        string CurrentView { get; set; }

        string SystemConfigurationFullName { get; set; }
        string AWConfigurationFullName { get; set; }
        string AWUserSettingFullName { get; set; }
        object RequiredParameters { set; }
        AppDomain AnalysisSetupDomain { set; }
        string LibraryPath { get; set; }
        string UserSettingsFilePath { get; set; }
        string QCSettingsFilePath { get; set; }
      
        bool IsAppClose { get; set; }
        IList<string> ErrorMessageList { get; set; }
        string ProductName { get; set; }
  
    }
}
