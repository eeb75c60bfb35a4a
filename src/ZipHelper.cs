using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Zensaro.Core.Common;
using Zensaro.WorkflowFramework;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using Utilities;
using Environment = System.Environment;
using ZipEntry = ICSharpCode.SharpZipLib.Zip.ZipEntry;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    /// <summary>
    /// Create Zip File Helper.
    /// </summary>
    public class ZipHelper
    {
        /// <summary>
        /// Create a logcollection zip file for export logs.
        /// </summary>
        /// <param name="_strOutputPath">Ouput zip file path.</param>
        /// <param name="_strSourcePath">Souce file path.</param>
        /// <returns>true: succeed ,false:failed.</returns>
        public bool CreatZipLogCollectionFile(string _strOutputPath, string _strSourcePath)
        {
            // Declared outside the try so the catch block can close a half-written archive.
            ZipOutputStream s = null;

            try
            {
                // The staging folder is a fixed name under the Temp folder, so two collections
                // running at once would share and delete each other's files.
                var m_strPath = string.Format("{0}\\logcollection", Environment.GetEnvironmentVariable("Temp"));
                // the current folder,have history delete it
                if (Directory.Exists(m_strPath))
                {
                    // Leftovers from an earlier run are removed first so they do not end up in the
                    // new archive.
                    Directory.Delete(m_strPath, true);
                }

                if (!Directory.Exists(m_strPath))
                {
                    Directory.CreateDirectory(m_strPath);
                }

                // On the first copy, files ending in .zip are filtered out of the top level of the
                // source folder.
                List<string> mlistFileFilter = new List<string>();
                mlistFileFilter.Add(".zip");
                // copy outside files
                if (Directory.Exists(_strSourcePath))
                {
                    // Copies the top-level files of the source into the staging root.
                    UtilityHelper.CopyDirectory(_strSourcePath, m_strPath, mlistFileFilter, false);

                    // copy inside folders
                    string[] insiteFolders = System.IO.Directory.GetDirectories(_strSourcePath);
                    // Subfolders are copied with an empty filter, so .zip files inside them are
                    // included.
                    mlistFileFilter.Clear();
                    for (int i = 0; i < insiteFolders.Length; i++)
                    {
                        UtilityHelper.CopyDirectory(insiteFolders[i], m_strPath, mlistFileFilter, true);
                    }
                }

                // Calls to Directory.GetFileSystemEntries must end with a '\'.
                if (m_strPath[m_strPath.Length - 1] != Path.DirectorySeparatorChar)
                {
                    m_strPath = m_strPath + Path.DirectorySeparatorChar;
                }

                //Create a zip output stream
                s = new ZipOutputStream(File.Create(_strOutputPath));
                // Level 6 sits between store-only (0) and best compression (9).
                s.SetLevel(6); // 0 - store only to 9 - means best compression
                // The staging folder is both the folder to walk and the root that entry names are
                // made relative to. A failure is logged there, and the archive is closed and reported
                // as failed.
                if (!ToZip(m_strPath, s, m_strPath))
                {
                    s.Close();
                    return false;
                }
                s.Finish();
                s.Close();

                return true;
            }
            catch (Exception ex)
            {
                try
                {
                    // Close errors are swallowed so that the original exception is the one that
                    // gets logged.
                    if (s != null) s.Close();
                }
                catch { }

                if (m_Logger == null)
                {
                    // The logger is resolved lazily from the container on the first failure and
                    // then reused.
                    m_Logger = DIContainer.Resolve<ILogger>(IxmelorResource.TextLoggerKey);
                }

                string strErrMsg = string.Format(IxmelorResource.LogFormat, MethodBase.GetCurrentMethod().Name, ex.Message, ex.Source, ex.StackTrace);
                m_Logger.Write(strErrMsg, Category.Exception, Severity.Exception);
                // Every failure is reported as false and never rethrown, so callers must check the
                // result.
                return false;
            }
        }

        /// <summary>
        /// Create Zip file.
        /// </summary>
        /// <param name="_strOutputPath">zip file name</param>
        /// <param name="level">zip level,0-9</param>
        /// <returns>true: succeed ,false:failed.</returns>
        public bool CreatZipFile(string _strOutputPath, int level)
        {
            // Zips whatever is already in the staging folder without refreshing it, so it depends
            // on an earlier collection run.
            string m_strPath = string.Format("{0}\\logcollection", Environment.GetEnvironmentVariable("Temp"));
            // Calls to Directory.GetFileSystemEntries must end with a '\'.
            if (m_strPath[m_strPath.Length - 1] != Path.DirectorySeparatorChar)
            {
                m_strPath = m_strPath + Path.DirectorySeparatorChar;
            }

            //Create a zip output stream
            var s = new ZipOutputStream(File.Create(_strOutputPath));

            s.SetLevel(level); // 0 - store only to 9 - means best compression
            // If ToZip fails, the output stream is closed and false is returned.
            if (!ToZip(m_strPath, s, m_strPath))
            {
                s.Close();
                return false;
            }

            s.Finish();
            s.Close();
            return true;
        }

        /// <summary>
        /// Recursively compress
        /// </summary>
        /// <param name="strFile">File path to compress</param>
        /// <param name="s">Compressed output stream(to be used in recursive)</param>
        /// <param name="staticFile">Root folder the entry names are made relative to</param>
        /// <returns>true: succeed ,false:failed.</returns>
        private bool ToZip(string strFile, ZipOutputStream s, string staticFile)
        {
            try
            {
                var allZipped = true;
                // A trailing separator is added so that the child paths returned below stay
                // consistent.
                if (strFile[strFile.Length - 1] != Path.DirectorySeparatorChar)
                {
                    strFile = strFile + Path.DirectorySeparatorChar;
                }

                var crc = new Crc32();
                // Files and subfolders come back together, and the Directory.Exists check below
                // tells them apart.
                string[] filenames = Directory.GetFileSystemEntries(strFile);
                foreach (string file in filenames)
                {
                    if (Directory.Exists(file)) //Folder If recursive compression
                    {
                        // A failure inside a subfolder does not stop its siblings, but this call
                        // then reports it.
                        if (!ToZip(file, s, staticFile))
                        {
                            allZipped = false;
                        }
                    }
                    else
                    {
                        FileStream fs = File.OpenRead(file);
                        // Each file is read whole into memory, so the archive is limited by file
                        // size and available memory.
                        var buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, buffer.Length);
                        // The entry name is the path after the last backslash of the root. The
                        // root ends with a separator, so the name is relative to it: for root
                        // "C:\T\logcollection\" and file "C:\T\logcollection\a\b.log", the name is
                        // "a\b.log".
                        string tempfile = file.Substring(staticFile.LastIndexOf("\\") + 1);
                        var entry = new ZipEntry(tempfile);
                        entry.DateTime = DateTime.Now;
                        entry.Size = fs.Length;
                        fs.Close();
                        crc.Reset();
                        crc.Update(buffer);
                        // Size and CRC are set before PutNextEntry so the entry header carries
                        // them.
                        entry.Crc = crc.Value;
                        s.PutNextEntry(entry);
                        s.Write(buffer, 0, buffer.Length);
                    }
                }

                return allZipped;
            }
            catch (Exception ex)
            {
                if (m_Logger == null)
                {
                    m_Logger = DIContainer.Resolve<ILogger>(IxmelorResource.TextLoggerKey);
                }

                string strErrMsg = string.Format(IxmelorResource.LogFormat, MethodBase.GetCurrentMethod().Name, ex.Message, ex.Source, ex.StackTrace);
                m_Logger.Write(strErrMsg, Category.Exception, Severity.Exception);
                // Any exception part-way through leaves the entries already written in the stream.
                return false;
            }
        }
        /// <summary>
        /// Shared by both catch blocks and filled on first use.
        /// </summary>
        private ILogger m_Logger;
    }
}
