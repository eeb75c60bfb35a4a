/*
 * Archives rolled workflow logs. When LogFilePath holds more than one AnalysisWorkflow*.log file,
 * it zips every file matching the log patterns, plus each file in QCHistroyPath, into a new
 * timestamped subfolder. It then deletes the zipped log files that may go and appends the zip path
 * to AnalysisWorkflow.log. LogFilePath, QCHistroyPath and LogFileName must be set before
 * CheckRolledLogFile runs. The steps must run in order: CreateSubFolder sets the output folder
 * that later steps use, and zipping fills the list that deletion reads. Errors are logged rather
 * than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Zensaro.Core.Common;
using Zensaro.WorkflowFramework;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using Utilities;

namespace Zensaro.AnalysisApplication.Infrastructure
{
	class LogFileInfo
	{
		public string FileName { get; set; }
		public string FilePath { get; set; }
	}

    public class RolledLogFileHelper
	{
		private readonly string[] _LogFileExtensionList = { "AnalysisWorkflow*.log", "*.apt.log", "*.WFScript", "*.WFStepParams", "*.GenderCalls.txt", "*.QCHistory.txt" };
		private readonly string AnalysisWorkflowLogName = "AnalysisWorkflow.log";
		/// <summary>
		/// Short names of dashboard workflows. Files whose names start with one are kept. The list
		/// is created once and never cleared, so entries build up across calls.
		/// </summary>
		private List<string> ActiveFileList;

		#region property

		public string LogFilePath { get; set; }

		public string QCHistroyPath { get; set; }

		public string LogFileName { get; set; }

		public int KeepLogData { get; set; }

		/// <summary>
		/// Optional. When it is null, no file is protected by workflow name.
		/// </summary>
		public List<WorkflowItem> DashboardWorkflowList { get; set; }

		private string _OutPutLogPath { get; set; }

		private List<LogFileInfo> ZipFileList;

		#endregion
		public void CheckRolledLogFile()
		{
			try
			{
				if (string.IsNullOrEmpty(LogFilePath))
					throw new Exception(ConstResource.LogFilePathIsEmpty);
				if (string.IsNullOrEmpty(QCHistroyPath))
					throw new Exception(ConstResource.QCHistroyPathIsEmpty);
				if (string.IsNullOrEmpty(LogFileName))
					throw new Exception(ConstResource.LogFileNameIsEmpty);
				if (DashboardWorkflowList != null)
				{
					if (ActiveFileList == null)
						ActiveFileList = new List<string>();
					foreach (var item in DashboardWorkflowList)
					{
						ActiveFileList.Add(item.WorkflowShortName);
					}
				}
				if (IsRolled())
				{
					CreateSubFolder();

					ZipLogFile();

					DeleteAllLogFile();

					AddMessage();
				}
			}
			catch (Exception ex)
			{
				// Any failure, including a missing required property, stops the remaining steps
				// and is only written to the text logger.
				var logger = DIContainer.Resolve<ILogger>(IxmelorResource.TextLoggerKey);
				var logMessage = string.Format(IxmelorResource.LogFormat, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message, ex.Source, ex.StackTrace);
				logger.Write(logMessage, Category.Exception, Severity.Error);
			}
		}

		private bool IsRolled()
		{
			// Only the first pattern, AnalysisWorkflow*.log, decides. For example,
			// AnalysisWorkflow.log plus one rolled copy gives two files, which counts as rolled.
			var fileList = Directory.GetFiles(LogFilePath, _LogFileExtensionList[0]);
			if (fileList.Count() > 1)
				return true;
			return false;
		}

		private void CreateSubFolder()
		{
			// The folder is named Log followed by the current time in the resource timestamp
			// format, and sits under LogFilePath.
			_OutPutLogPath = string.Format("{0}\\Log{1}", LogFilePath, DateTime.Now.ToString(IxmelorResource.TimestampFormat));
			if (!Directory.Exists(_OutPutLogPath))
				Directory.CreateDirectory(_OutPutLogPath);
		}

		private void ZipLogFile()
		{
			// The archive takes the name LogFileName inside the new folder. It uses Deflate level
			// 6 on the 0 to 9 scale.
			var zip = new ZipOutputStream(File.Create(string.Format("{0}\\{1}", _OutPutLogPath, LogFileName)));
			zip.SetLevel(6);
			ToZip(zip);
			zip.Finish();
			zip.Close();
		}
		
		private void ToZip(ZipOutputStream zip)
		{
			ReadAllRolledLogFile();
            Crc32 crc32 = new Crc32();
            // ToList iterates over a copy, so the catch can remove entries from ZipFileList
            // without breaking the loop.
            foreach (var item in ZipFileList.ToList())
            {
                try
                {
                    var fileName = item.FileName;
                    FileStream fileStream = File.OpenRead(item.FilePath);
                    // The whole file is read into memory so that size and CRC are set before
                    // PutNextEntry. A file that cannot be read is skipped, and left out of the list
                    // so that it is not deleted.
                    byte[] buffer = new byte[fileStream.Length];
                    fileStream.Read(buffer, 0, buffer.Length);
                    ZipEntry entry = new ZipEntry(fileName);
                    entry.DateTime = DateTime.Now;
                    entry.Size = fileStream.Length;
                    fileStream.Close();
                    crc32.Reset();
                    crc32.Update(buffer);
                    entry.Crc = crc32.Value;
                    zip.PutNextEntry(entry);
                    zip.Write(buffer, 0, buffer.Length);
                }
                catch
                {
                    ZipFileList.Remove(item);
                }
            }

            // QC history files are added to the zip but never deleted. A file that fails is
            // skipped silently.
            if (Directory.Exists(QCHistroyPath))
			{
				var qcHistFileList = Directory.GetFiles(QCHistroyPath);
				foreach (string s in qcHistFileList)
				{
					try
					{
						var fileName = Path.GetFileName(s);
						FileStream fileStream = File.OpenRead(Path.GetFullPath(s));
						byte[] buffer = new byte[fileStream.Length];
						fileStream.Read(buffer, 0, buffer.Length);
						ZipEntry entry = new ZipEntry(fileName);
						entry.DateTime = DateTime.Now;
						entry.Size = fileStream.Length;
						fileStream.Close();
						crc32.Reset();
						crc32.Update(buffer);
						entry.Crc = crc32.Value;
						zip.PutNextEntry(entry);
						zip.Write(buffer, 0, buffer.Length);
					}
					catch
					{
					}
				}
			}
		}

		private void DeleteAllLogFile()
		{
			// Nothing is deleted when zipping found no files.
			if (ZipFileList == null)
				return;
			if (ZipFileList.Count() == 0)
				return;
			foreach (var item in ZipFileList)
			{
				// AnalysisWorkflow.log, compared ignoring case, is always kept. So is any file
				// whose name starts with a dashboard workflow's short name.
				if (item.FileName.ToLower() != AnalysisWorkflowLogName.ToLower() && !FileIsInDashboard(item.FileName)
					&& File.Exists(item.FilePath))
					File.Delete(item.FilePath);
			}
		}

		private bool FileIsInDashboard(string LogfileName)
		{
			if (ActiveFileList == null)
				return false;
			foreach (string item in ActiveFileList)
			{
				// A case-sensitive prefix test, e.g. short name Run1 protects Run1.apt.log and
				// also Run10.apt.log.
				if (LogfileName.StartsWith(item))
					return true;
			}
			return false;
		}

		private void ReadAllRolledLogFile()
		{
			if (ZipFileList == null)
				ZipFileList = new List<LogFileInfo>();
			// The list is rebuilt on each run, so only files present now are zipped and then
			// deleted.
			ZipFileList.Clear();
			foreach (string item in _LogFileExtensionList)
			{
				var fileList = Directory.GetFiles(LogFilePath, item);
				foreach (string filename in fileList)
				{
					// The name relative to LogFilePath comes from skipping its length plus one
					// separator, e.g. LogFilePath C:\Logs and file C:\Logs\a.apt.log give
					// a.apt.log.
					string fileNameText = filename.Substring(LogFilePath.Length + 1);
					ZipFileList.Add(new LogFileInfo { FileName = fileNameText, FilePath = filename });
				}
			}
		}

		private void AddMessage()
		{
			var filePath = string.Format("{0}\\{1}", LogFilePath, AnalysisWorkflowLogName);
			// The log is created empty if it is missing, so the note can always be appended.
			if (!File.Exists(filePath))
				File.Create(filePath).Close();
			// The note is a blank line, then a month-day time with milliseconds, the resource
			// message and the full zip path.
			var message = string.Format("\r\n{0}   {1}{2}.\r\n", DateTime.Now.ToString("MM-dd HH:mm:ss.fff"), ConstResource.RolledLogZipPath, string.Format("{0}\\{1}", _OutPutLogPath, LogFileName));
			var write = File.AppendText(filePath);
			write.Write(message);
			write.Close();
		}
	}
}
