// ReSharper disable once CheckNamespace

namespace Zensaro.AnalysisApplication.Infrastructure
{
    /// <summary>
    /// AppConst
    /// </summary>
    public sealed class AppConst
    {
        /// <summary>
        /// RF test message
        /// </summary>
        public const int RFTESTMESSAGE = 41251;

        /// <summary>
        /// MainRegion
        /// </summary> 
        public const string MainRegion = "MainRegion";
        /// <summary>
        ///  CytoSingleSample
        /// </summary> 
        public const string CytoSingleSample = "CytoSingleSample";
        /// <summary>
        ///  Actived
        /// </summary> 
        public const string Actived = "Actived";
        /// <summary>
        ///  Disabled
        /// </summary> 
        public const string Disabled = "Disabled";
        /// <summary>
        ///  Enabled
        /// </summary> 
        public const string Enabled = "Enabled";
        /// <summary>
        /// Clear
        /// </summary>
        public const string Clear = "Clear";
        /// <summary>
        ///  Computer
        /// </summary> 
        public const string Computer = "Computer";
        /// <summary>
        /// OncoScanSuffix
        /// </summary>
        public const string OncoScanSuffix = "_(OncoScan)";

        /// <summary>
        /// KeepPair
        /// </summary>
        public const string KeepPair = "KeepPair";
        /// <summary>
        /// CurrentSelectedCelPath
        /// </summary> 
        public static string CurrentSelectedCelPath;
    }
}
