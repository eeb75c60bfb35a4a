using System.Collections.Generic;
using System.IO;
using System.Linq;

// ReSharper disable once CheckNamespace
namespace Zensaro.AnalysisApplication.Infrastructure
{
    using System;
    using System.Collections.Specialized;
    using System.Globalization;

    using IxmelorUtils;
    using Unity;

    using Zensaro.AnalysisApplication.DataModel;
    using WorkflowFramework;

    using Utilities;
    using Common.Data.Configurations;

    /// <summary>
    /// Provide some utilities for workflow.
    /// </summary>
    public static class WorkflowUtilities
    {
        /// <summary>
        /// Verify whether the input table contains all the cel file's arr file.
        /// </summary>
        /// <param name="table">the input table.</param>
        /// <param name="errorMessage">the error message.</param>
        /// <returns>the result is true if any arr file is missing; otherwise returns false.</returns>
        public static bool VerifyMissingARR(InputTable table, out string errorMessage)
        {
            // Cleared first so the result reflects only this call; an empty table leaves it empty
            // and the method returns false.
            errorMessage = string.Empty;
            var missingArrFiles = string.Empty;
            var arrFilePath = string.Empty;
            foreach (var row in table.Rows)
            {
                foreach (var column in table.Columns)
                {
                    // The cell value is used as a path; the array file path is this value with the
                    // array extension appended, not substituted.
                    var roworfilename = row[column]; 

                    foreach (var columnExtension in column.Extensions)
                    {
                        // Only columns that accept the scan extension are checked, compared
                        // without regard to case.
                        if (!columnExtension.Equals(IxmelorResource.CelFileExtension, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        arrFilePath = roworfilename + IxmelorResource.ArrFileExtension;
                        if (!File.Exists(arrFilePath))
                        {
                            // Each missing path goes on its own line, so the list starts with a
                            // line break.
                            missingArrFiles = missingArrFiles + "\n" + arrFilePath;
                        }
                    }
                }
            }
            if (!string.IsNullOrWhiteSpace(missingArrFiles))
            {
                errorMessage = string.Format(MessageResource.MissingARRFiles, missingArrFiles);
            }
            // True when at least one array file is missing.
            return !string.IsNullOrWhiteSpace(errorMessage);
        }
        
        // This function is used by VerifyResultFileNames
        // it returns the list of file names created from the results
        // about to be imported into the MDB
        // This will help to make sure no name collisions occur when trying to
        // rename duplicate file names
        private static List<string> GetInProcessResultFilesNames(IUnityContainer container)
        {
            // Resolved on every call, so the container must have IAnalysisInfoCollections
            // registered.
            var analysisInfoCollections = container.Resolve<IAnalysisInfoCollections>();
            return analysisInfoCollections.GetInProcessResultFiles();
        }
        /// <summary>
        /// Verify results file names.
        /// </summary>
        /// <param name="resultFileList">Results file names.</param>
        /// <param name="newResultFileList">New results file names.</param>
        /// <param name="searchDirectory">Search directory.</param>
        /// <param name="container">Unity container.</param>
        /// <returns>result</returns>
        public static bool VerifyResultFileNames(List<Tuple<string, string[]>> resultFileList, out List<KeyValuePair<int,string>> newResultFileList, 
                                                 string searchDirectory, IUnityContainer container)
        {
            // Read once; imports that begin after this point are not seen by the checks below.
            var inProcessFilesResultNames = GetInProcessResultFilesNames(container);
            newResultFileList = new List<KeyValuePair<int,string>>(resultFileList.Count);
            var usedFileNames = new HashSet<string>();
            var check = new IxmelorValidCharCheck();
            // All names are validated before any renaming, so one bad name throws and no
            // replacements are produced.
            for(int i =0; i < resultFileList.Count; i++)
            {
                if (!check.CheckValidAndWideCharacters(resultFileList[i].Item1))
                {

                    var error = String.Format("{0}\n{1}\n\n{2}", MessageResource.IllegalCharacters,
                                                resultFileList[i].Item1, check.InvalidCharactersMsg);
                    throw new Exception(error);
                }
            }

            var fullNameToCheck = String.Empty;
            var newFileName = String.Empty;
            var count = 0;
            var resultReplaced = false;
            for (int i = 0; i < resultFileList.Count; i++)
            {
                fullNameToCheck = Path.Combine(searchDirectory, resultFileList[i].Item1);
                // Each extension of a row is checked and numbered on its own, so one extension may
                // keep the base name while another gets a number.
                foreach(var ext in resultFileList[i].Item2)
                {
                    resultReplaced = false;
                    newFileName = fullNameToCheck + ext;
                    if (FileNameInUse(newFileName, inProcessFilesResultNames,ref usedFileNames))
                    {         
                        resultReplaced = true;
                        // Numbering starts at (1): if C:\out\s1.txt exists, C:\out\s1(1).txt is
                        // tried next, then (2), and so on.
                        count = 1;
                        GetNewFileName(fullNameToCheck, ext, ref count, ref newFileName, ref usedFileNames, inProcessFilesResultNames);
                    }
                    // A name kept as it is is used too, so a later row with the same name is numbered.
                    usedFileNames.Add(newFileName.ToLower());
                    if (resultReplaced)
                    {
                        // if the results were replaced, add this index to the list of replaced items

                        var fileName = Path.GetFileName(newFileName);
                        // Stores the row index and the chosen name without folder or extension,
                        // for example s1(1); a row with several renamed extensions adds one entry
                        // per extension.
                        newResultFileList.Add(new KeyValuePair<int, string>(i, fileName.Substring(0, fileName.Length - ext.Length)));
                    }
                }
            }
            // True when at least one name had to change.
            return newResultFileList.Count > 0;
        }

        /// <summary>
        /// get New File Name.
        /// </summary>
        /// <param name="root">file root.</param>
        /// <param name="ext">file extension.</param>
        /// <param name="count"> search count.</param>
        /// <param name="newFileName">new File Name.</param>
        /// <param name="usedFileNames">already used FileNames.</param>
        /// <param name="inProcessFiles">list of file names created from the results.</param>
        private static void GetNewFileName(string root, string ext, ref int count, ref string newFileName, 
                                           ref HashSet<string> usedFileNames, List<string> inProcessFiles)
        {
            // A count of 0 yields the bare root; callers pass 1, so the first candidate is
            // root(1).
            var num = count > 0 ? string.Format("({0})", count) : string.Empty;
            count++;
            // The check comes after the increment, so candidates (1) to (49) are tried and the
            // call that would build (50) throws.
            if (count > 50)
            {
                throw new Exception("A result file name could not be established for " + root);
            }
            newFileName = root + num + ext;
            if (FileNameInUse(newFileName, inProcessFiles, ref usedFileNames))
            {
                // Each recursion tries the next number; depth is bounded by the limit above.
                GetNewFileName(root, ext, ref count, ref newFileName, ref usedFileNames, inProcessFiles);
            }
            // add this to the used list such that another one doesn't pick it later
            // if this one is used
            usedFileNames.Add(newFileName.ToLower());
        }

        /// <summary>
        /// FileName In Use
        /// </summary>
        /// <param name="fileName">file Name</param>
        /// <param name="processFiles">already processed Files collection</param>
        /// <returns>return the result</returns>
        private static bool FileNameInUse(string fileName, List<string> processFiles,ref HashSet<string> usedFileNames)
        {
            // A name counts as taken if it exists on disk, is among the in-process result files,
            // or was recorded earlier in this batch; the last two checks compare lower-cased
            // names.
            if (File.Exists(fileName))
            {
                return true;
            }
            // Iterate through a list of file names that are being processed for results.
            // If I am trying to create a results file and one of these
            // is being imported right now, I should not try to use it
            // otherwise there will be a db conflict

            foreach (var fn in processFiles)
            {
                if (fileName.ToLower() == fn.ToLower())
                    return true;
            }
            // check to see if the name is already used by a specified file
            // if the file name is already used, let's not try to use it
            return usedFileNames.Contains(fileName.ToLower());
        }




        /// <summary>
        /// a recursive file list
        /// </summary>
        /// <param name="dir">directory</param>
        /// <param name="filter">filter</param>
        /// <returns>target array</returns>
        // ReSharper disable once UnusedMember.Local
        private static string[] DirectoryFileList(string dir, string filter)
        {
            // Returns null when the directory does not exist. Any exception is swallowed,
            // returning what was gathered at that level.
            string[] arr = null;

            try
            {
                if (!Directory.Exists(dir))
                {
                    return arr;
                }
                // Files of this folder come first, then each subfolder's files in the order
                // returned.
                arr = Directory.GetFiles(dir, filter, SearchOption.TopDirectoryOnly);

                var subDirs = Directory.GetDirectories(dir);
                foreach (var subDir in subDirs)
                {
                    var recursiveFile = DirectoryFileList(subDir, filter);
                    if (recursiveFile != null)
                    {
                        arr = AddStringArray(arr, recursiveFile);
                    }                 
                }
            }
            catch 
            {
            }
            return arr;
        }

        /// <summary>
        /// add the string array.
        /// </summary>
        /// <param name="first">basic array.</param>
        /// <param name="second">a new array.</param>
        /// <returns>                   result</returns>
        private static string[] AddStringArray(string[] first, string[] second)
        {
            // The result holds first followed by second; neither may be null.
            var combined = new string[first.LongCount() + second.LongCount()];
            var i = 0;
            for (; i < first.LongCount(); i++)
            {
                combined[i] = first[i];
            }
            var j = 0;
            for (; i < combined.LongCount(); i++)
            {
                combined[i] = second[j];
                j++;
            }
            return combined;
        }

        /// <summary>
        /// Get non supported files from workflow db.
        /// </summary>
        /// <param name="configWorkflowPath">              db path</param>
        /// <param name="versions">              version list</param>
        /// <returns> result</returns>
        public static List<KeyValuePair<WorkflowItem, bool>> GetNonSupportedWorkflows(string configWorkflowPath, List<string> versions)
        {
            var workflowHistoryAccess = new WorkflowHistoryDataAccess();
            // The history database path reaches the data access layer through this collection.
            var nv = new NameValueCollection 
            { 
                { DBWorkflowResource.DBNVColumnName, configWorkflowPath }
            };

            workflowHistoryAccess.Initialize(nv);

            var userWorkflows = workflowHistoryAccess.GetAllWorkflowHistoryItems();

            var nonSupportedFiles = new List<KeyValuePair<WorkflowItem, bool>>();
            // WorkflowScriptVersionIsValid resets ok on every call, so each pair carries the flag
            // for its own workflow; a missing script file is listed with true.
            var ok = false;
            foreach (var wf in userWorkflows)
            {
                if (!WorkflowScriptVersionIsValid(wf.WorkflowPath, versions, ref ok))
                {
                    nonSupportedFiles.Add(new KeyValuePair<WorkflowItem, bool>(wf, ok));
                }
            }
            return nonSupportedFiles;
        }

        /// <summary>
        /// Get supported Schema Version by the application.
        /// </summary>
        /// <param name="awconfigFile">                awconfig file path.</param>
        /// <param name="callerSystemConfig">              callerSystem config file path.</param>
        /// <param name="versions">                      out versions.</param>
        /// <param name="pointVersionOk"> </param>
        /// <returns> result</returns>
        public static bool GetSupportedSchemaVersion(string awconfigFile, string callerSystemConfig, 
                                                            ref List<string> versions, ref bool pointVersionOk)
        {

            var config  = ConfigurationAccess.GetConfigurationInstance(awconfigFile,false);
            pointVersionOk = true;
			var awStrVersion = config.GetValue(IxmelorResource.AWConfigSchemaVersion);
            // The setting is a comma-separated list; entries are not trimmed before validation.
            var split = awStrVersion.Split(',');
				
            for (int i = 0; i < split.Length; i++)
            {
                if (!UtilitiesHelper.NumberIsValid(split[i]))
                {
                    // One invalid entry clears the caller's list and fails; pointVersionOk has
                    // already been set to true.
                    versions.Clear();
                    return false;
                }
            }

            // modify point version
            try
            {
                // Any failure reading the caller config leaves pointVersionOk true; only the exact
                // value "false" turns it off.
                var callConfig = ConfigurationAccess.GetConfigurationInstance(callerSystemConfig, false);
                var pntVersion = callConfig.GetValue(IxmelorResource.ConfigPointSchemaVersionKey);
                if (pntVersion == "false")
                {
                    // point versions are switched off in the caller system config
                    pointVersionOk = false;
                }
               
            }
            catch
            {
                // Do nothing
            }

			// Replaces the caller's list rather than appending to it.
			versions = split.ToList();
			return true;
		}

        /// <summary>
        /// Check the input workflow script version.
        /// </summary>
        /// <param name="workflowScript"> script file path</param>
        /// <param name="versions">        version list</param>
        /// <param name="canSupport"> </param>
        /// <returns> result</returns>
        public static bool WorkflowScriptVersionIsValid(string workflowScript, List<string> versions, ref bool canSupport)
        {
            // Reset on entry, so a missing script returns false with canSupport still true.
            canSupport = true;
            if (!File.Exists(workflowScript))
            {
                return false;
            }

            var dbData = new WorkflowDBInformation();
            var dbAccess = new DBWorkflowDataAccess();
            dbAccess.GetWorkflowTemplateInformation(workflowScript, ref dbData, false); 
            // The script is valid as soon as any supported version compares as Latest against its
            // schema version; an empty list never matches.
            foreach (var ver in versions)
            {
                var result = UtilitiesHelper.CompareSchemaVersion(ver, dbData.SchemaVersion);

                if (result == UtilitiesHelper.VersionStatus.Latest)
                {
                    return true;
                }
                
            }

            // now let's determine whether this is a valid script for the generic caller
            try
            {
                // Parsed with '.' as the decimal separator, whatever the current culture. A version
                // below 2, or one that cannot be parsed, marks the script as not supportable: "1.5"
                // gives false and "2.1" keeps true.
                if (Convert.ToDouble(dbData.SchemaVersion, CultureInfo.InvariantCulture) < 2)
                {
                    canSupport = false;
                }
            }
            catch
            {
                canSupport = false;
            }

            return false;
        }


    }
}
