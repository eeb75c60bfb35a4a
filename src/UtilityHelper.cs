/*
 * Static helpers used across the application. They cover: clearing known exception messages, time
 * and enum-description formatting, and a wait loop that keeps the WPF dispatcher running. There
 * are also culture checks that switch the thread to en-US, character tests on strings, path
 * slicing, granting access to configured folders, and a recursive directory copy. Apart from a
 * lazily resolved logger and the DataFormat pattern, the members share no state and can be called
 * in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;
using Zensaro.Core.Common;
using System.Threading;
using Zensaro.WorkflowFramework;
using Utilities;

namespace Zensaro.AnalysisApplication.Infrastructure
{
	public class UtilityHelper
	{
		private static ILogger m_Logger;
		/// <summary>
		/// Holds the short date pattern of the culture that is current when the class is first
		/// used. Later culture changes do not update it.
		/// </summary>
		public static string DataFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
		
		/// <summary>
		/// dont write to log
		/// </summary>
		public static string DealSpecialException(string exception)
		{
			string result = exception;
			string exceptionLower = exception.ToLower();
			// Only messages starting with one of these two phrases, in any case, become an empty
			// string. Any other message comes back unchanged. A null argument throws.
			if (exceptionLower.IndexOf("collection was modified") == 0)
				result = String.Empty;
			else if (exceptionLower.IndexOf("dialogresult can be set only after") == 0)
				result = String.Empty;
			return result;
		}

		public static string DateTimeWithMillieconds()
		{
			return DateTime.Now.ToString("HH:mm:ss.fff");
		}

		public static string GetDescription(System.Enum en)
		{
			Type type = en.GetType();

			// Looks up the enum field named by the value. A combined flags value such as "A, B"
			// has no such member and falls back to ToString.
			System.Reflection.MemberInfo[] memInfo = type.GetMember(en.ToString());

			if (memInfo.Length > 0)
			{
				object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

				if (attrs.Length > 0)
				{
					return ((DescriptionAttribute)attrs[0]).Description;
				}
			}

			return en.ToString();
		}

		public static bool CheckStringValueInEnum(string stringValue, Enum e)
		{
			foreach (string item in Enum.GetNames(e.GetType()))
			{
				// Only the names of e's enum type matter, not e's own value. The comparison
				// ignores case, so "red" matches Red.
				if (string.Compare(item, stringValue, true) == 0)
					return true;
			}
			return false;
		}

		public static void Sleep(int milliseconds)
		{
			DateTime current = DateTime.Now;
			TimeSpan span = TimeSpan.FromSeconds(0);

			// Waits until the elapsed time reaches the given milliseconds; zero or less returns at
			// once. On each pass, an empty delegate invoked at Background priority lets the
			// dispatcher run its higher-priority queued work, so the UI keeps responding. Without
			// an application, the loop just spins.
			while (span.TotalMilliseconds < milliseconds)
			{
				if (Application.Current != null)
				{
					Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
													  new ThreadStart(delegate { ; }));
				}
				span = DateTime.Now - current;
			}
		}

		/// <summary>
		/// 确保在美国识读系统下
		/// </summary>
        public static bool CultureSettingIsOk()
        {
            var ret = true;

            // Accepts only "." as the decimal separator and "," as the group separator. A culture
            // that writes 1.234,5 fails the check.
            if ((NumberFormatInfo.CurrentInfo.NumberDecimalSeparator != ".") ||
                (NumberFormatInfo.CurrentInfo.NumberGroupSeparator != ","))
            {
                ret = false;
            }

            return ret;
        }

		/// <summary>
		/// 用于国际化临时解决方案
		/// </summary>
		public static bool SetCurrentCulture()
		{
			var ret = true;
            try
            {
                // en-US is forced only when the check fails, and only on the calling thread. The
                // false argument ignores the user's own overrides of that culture.
                if (!CultureSettingIsOk())
                {
					Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US", false);
					Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US", false);
				}
			}
			catch (Exception ex)
			{
				// The logger is resolved on the first failure and reused after that.
				if (Equals(m_Logger, null))
					m_Logger = DIContainer.Resolve<ILogger>(IxmelorResource.TextLoggerKey);
				var logMessage = string.Format(IxmelorResource.LogFormat, MethodBase.GetCurrentMethod().Name, ex.Message, ex.Source, ex.StackTrace);
				m_Logger.Write(logMessage, Category.Exception, Severity.Error);
				ret = false;
			}
			return ret;
		}

		public static bool StringHasWideCharacters(string text)
		{
			if (string.IsNullOrEmpty(text))
				return false;

			try
			{
				for (int i = 0; i < text.Length; i++)
				{
					// Any character code above 255, outside Latin-1, counts as wide. For example,
					// é (233) does not and 中 does.
					int thechar = Convert.ToInt32(text[i]);
					if (thechar > 255)
						return true;
				}
			}
			catch
			{
				return true;
			}

			return false;
		}

		public static bool StringHasSingleQuotes(string text)
		{
			if (string.IsNullOrEmpty(text))
				return false;

			return (text.Contains("'"));
		}

		/// <summary>
		/// 查找元素在SubString出现的位置
		/// </summary>
		/// <param name="str">String</param>
		/// <param name="c">SubString</param>
		/// <returns>直到最后找到的字符串</returns>
		public static string StopWith(string str, string c)
		{
			// Returns the text before the first occurrence of c, e.g. "a.b.c" with "." gives "a".
			// If c is absent, IndexOf returns -1 and Substring throws.
			return str.Substring(0, str.IndexOf(c));
		}

		/// <summary>
		/// Gets file name with extension out.
		/// </summary>
		/// <param name="filename">File path.</param>
		/// <returns>file name with extension.</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">if no. chars is less than zero.</exception>
		public static string GetFileName(string filename)
		{
			// Takes the text between the last backslash and the last dot, e.g. C:\data\run.cel
			// gives run. With no backslash, the start is 0. A path with no dot, or a dot only
			// before the last backslash, gives a negative length and the documented exception.
			return filename.Substring(filename.LastIndexOf("\\") + 1, filename.LastIndexOf(".") - filename.LastIndexOf("\\") - 1);
		}

        /// <summary>
        /// Chooses which UtilitiesHelper grant method JudgeAccess calls for a configured path.
        /// </summary>
        private enum ReaderWrite
        {
            DirectoryRead = 1,
            DirectoryReadWrite = 2,
            FileReadWrite = 3,
            FileRead = 4
        }

		/// <summary>
		/// 检查文件访问权限
		/// </summary>
		/// <param name="chassystempath"></param>
		/// <returns></returns>
		public static string JudgeAccess(string chassystempath)
		{
			// Each row pairs a config key with the access its folders need.
			var ACCESSLIST = new object[5, 2]
            {
                {IxmelorResource.WorkFlowLibraryFilePath, ReaderWrite.DirectoryRead},     // ConfigBase + "/" + WorkFlowLibraryFilePath
                {IxmelorResource.ConfigTempPath, ReaderWrite.DirectoryReadWrite},         // ConfigBase + "/" + ConfigTempPath
                {IxmelorResource.ConfigLogPath, ReaderWrite.DirectoryReadWrite},           // ConfigBase + "/" + ConfigLogPath
                {IxmelorResource.ConfigLocalWorkFolder, ReaderWrite.DirectoryReadWrite},     // ConfigBase + "/" + ConfigLocalWorkFolder
                {IxmelorResource.ConfigResultsFileListPath, ReaderWrite.DirectoryReadWrite}     // ConfigBase + "/" + ConfigResultsFileListPath
            };

			var resultFalse = "";

			for (int i = 0; i < ACCESSLIST.GetLength(0); i++)
			{
				// The resolved value may list several paths separated by ';'. Empty pieces, such
				// as one left by a trailing ';', are skipped.
				string path = UtilitiesHelper.GetFilePathFromConfigDB(chassystempath, ACCESSLIST[i, 0].ToString());
				bool ifaccess = false;
				if (Equals(ACCESSLIST[i, 1], ReaderWrite.DirectoryRead))  //文件路径
				{
					string[] path1 = path.Split(';');
					foreach (string p1 in path1)
					{
						if (p1.Length > 0)
						{
							ifaccess = UtilitiesHelper.AddUserDirectoryReadAccess(p1);
							// A failed read grant on a drive root itself, such as C:\, is not
							// reported.
							if ((!ifaccess) && (!Directory.GetDirectoryRoot(p1).Equals(p1)))
								resultFalse += "\n" + p1;
						}
					}
				}
                else if (Equals(ACCESSLIST[i, 1], ReaderWrite.DirectoryReadWrite))  //文件路径
                {
                    string[] path1 = path.Split(';');
                    foreach (string p1 in path1)
                    {
                        if (p1.Length > 0)
                        {
                            ifaccess = UtilitiesHelper.AddUserDirectoryReadWriteOnlyAccess(p1);
                            if (!ifaccess)
                                resultFalse += "\n" + p1;
                        }
                    }
                }
                else if (Equals(ACCESSLIST[i, 1], ReaderWrite.FileReadWrite))  //文件路径
				{
                    string[] path1 = path.Split(';');
                    foreach (string p1 in path1)
                    {
                        if (p1.Length > 0)
                        {
                            ifaccess = UtilitiesHelper.AddUserFileReadWriteOnlyAccess(p1);
                            if (!ifaccess)
                                resultFalse += "\n" + p1;
                        }
                    }
				}
				else if (Equals(ACCESSLIST[i, 1], ReaderWrite.FileRead))  //文件路径
				{
					string[] path1 = path.Split(';');
					foreach (string p1 in path1)
					{
                        if (p1.Length > 0)
                        {
                            ifaccess = UtilitiesHelper.AddUserFileReadAccess(p1);
                            if (!ifaccess)
                                resultFalse += "\n" + p1;
                        }
					}
				}
			}
			// An empty string means every grant succeeded. Otherwise, each failed path follows its
			// own newline.
			return resultFalse;
		}


        /// <summary>
        /// Copies directory
        /// </summary>
        /// <param name="SourceDirectory">Source directory path</param>
        /// <param name="TargetDirectory">Target diretory path</param>
        /// <param name="exceptFilter">Filter list of file extended name expect</param>
        /// <param name="recursive">Recursive flag</param>
        public static void CopyDirectory(string SourceDirectory, string TargetDirectory, List<string> exceptFilter, bool recursive)
        {
            var sourceDirectoryInfo = new DirectoryInfo(SourceDirectory);
            var targetDirectoryInfo = new DirectoryInfo(TargetDirectory);

            // A missing source directory returns quietly, and no target is created.
            if (!sourceDirectoryInfo.Exists)
                return;
            if (!targetDirectoryInfo.Exists)
                targetDirectoryInfo.Create();

            string fileExtendName;
            // Copy files
            var fileInfos = sourceDirectoryInfo.GetFiles();
            for (int i = 0; i < fileInfos.Length; i++)
            {
                fileExtendName = Path.GetExtension(fileInfos[i].FullName).ToLower();
                // Filter entries must be lowercase with the leading dot, such as .tmp, because the
                // file's extension is lowercased before the lookup. Existing target files are
                // overwritten.
                if (!exceptFilter.Contains(fileExtendName))
                    File.Copy(fileInfos[i].FullName, targetDirectoryInfo.FullName + @"\" + fileInfos[i].Name, true);
            }

            if (recursive)
            {
                // Copy sub-directories
                var subDirectoryInfos = sourceDirectoryInfo.GetDirectories();
                for (int i = 0; i < subDirectoryInfos.Length; i++)
                {
                    // Each subfolder is copied into a same-named folder under the target, with the
                    // same filter.
                    CopyDirectory(subDirectoryInfos[i].FullName, targetDirectoryInfo.FullName + @"\" + subDirectoryInfos[i].Name, exceptFilter, true);
                }
            }
        }

        }
}
