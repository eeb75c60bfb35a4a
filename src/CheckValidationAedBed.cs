/*
 * Decides whether a path names a readable BED or AED file by choosing a processor from the file
 * extension and opening it. The processor's human genome version is copied to HgVersion, and its
 * Error event is wired to handlers that fill ErrorMessage and write to a logger resolved in the
 * constructor. Callers read the bool result first and then HgVersion or ErrorMessage.
 */
using System.ComponentModel;
using Zensaro.AnalysisApplication.Infrastructure.Interfaces;
using Zensaro.Core.Common;
using Zensaro.CytoIVD.AED;
using Zensaro.CytoIVD.BED;
using Zensaro.WorkflowFramework;
using System.Reflection;
namespace Zensaro.AnalysisApplication.Infrastructure
{
    // ReSharper disable once CheckNamespace
    using Utilities;

    /// <summary>
    /// CheckValidationAedBed implementation
    /// </summary>
    public class CheckValidationAedBed : ICheckValidationAedBed
    {
        #region private variables
        /// <summary>
        /// Set once in the constructor and used by the catch block and both error handlers.
        /// </summary>
        private ILogger m_Logger;
        #endregion

        /// <summary>
        /// Gets or sets HgVersion.
        /// </summary>
        public string HgVersion { get; set; }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckValidationAedBed" /> class.
        /// </summary>
        public CheckValidationAedBed()
        {
            // The logger is looked up by key when the object is built, so each instance keeps that
            // one logger.
            m_Logger = DIContainer.Resolve<ILogger>(IxmelorResource.TextLoggerKey);
        }

        /// <summary>
        /// Gets CanReadAEDOrBED
        /// </summary>
        /// <param name="FilePath">FilePath</param>
        /// <returns>result</returns>
        public bool CanReadAEDOrBED(string FilePath)
        {
            // Cleared first so that a message from an earlier call is not read as this call's;
            // HgVersion is not reset and keeps its last value when no processor is opened.
            ErrorMessage = string.Empty;
            if (string.IsNullOrEmpty(FilePath))
            {
                return false;
            }

            // Takes the text after the last dot and lowercases it, so "C:\data\S1.BED" gives
            // "bed"; with no dot LastIndexOf gives -1, the whole path is taken, and it matches
            // neither extension.
            var extName = FilePath.Substring(FilePath.LastIndexOf('.') + 1).ToLower();

            bool ok = false;
            try
            {
                if (extName != null && extName.Equals(IxmelorResource.BEDFileExt))
                {
                    IBedProcessor bedProcessor = new BedProcessor();
                    bedProcessor.Error += bedProcessor_Error;
                    ok = bedProcessor.Open(FilePath);
                    // HgVersion is copied from the processor whether or not Open succeeded.
                    this.HgVersion = bedProcessor.HumanGenomeVersionBed;
                    return ok;
                }
                if (extName !=null && extName.Equals(IxmelorResource.AEDFileExt))
                {
                    IAedProcessor aedProcessor = new AedProcessor();
                    aedProcessor.Error += aedProcessor_Error;
                    ok = aedProcessor.Open(FilePath);
                    HgVersion = aedProcessor.HumanGenomeVersionAed;
                    return ok;
                }
            }
            catch
            {
                // Any exception from creating or opening a processor ends here; the message names
                // the file, is logged, and false is returned.
                ErrorMessage = string.Format(ConstResource.ABEDFileErr, FilePath);
                string excMessage = string.Format(IxmelorResource.LogFormat2,
                    MethodBase.GetCurrentMethod().Name, ErrorMessage);
                m_Logger.Write(excMessage, Category.Exception, Severity.Error);
                return false;
            }

            // Reached only for an extension that is neither the BED nor the AED one, and
            // ErrorMessage stays empty in that case.
            return false;
        }

        private void bedProcessor_Error(object sender, BedEventArgs args)
        {
            // GetCurrentMethod yields this handler's own name, so the log line shows
            // bedProcessor_Error before the message naming the BED file.
            ErrorMessage = string.Format(ConstResource.ErrorReadingBedFileMessage, args.BedFileFullName);
            string excMessage = string.Format(IxmelorResource.LogFormat2,
                MethodBase.GetCurrentMethod().Name, ErrorMessage);
            m_Logger.Write(excMessage, Category.Exception, Severity.Error);
        }

        private void aedProcessor_Error(object sender, AedEventArgs args)
        {
            // Same pattern as the BED handler; the log line shows aedProcessor_Error.
            this.ErrorMessage = string.Format(ConstResource.ErrorReadingAedFileMessage, args.AedFileFullName);
            string excMessage = string.Format(IxmelorResource.LogFormat2,
                MethodBase.GetCurrentMethod().Name, ErrorMessage);
            m_Logger.Write(excMessage, Category.Exception, Severity.Error);

        }

    }
}
