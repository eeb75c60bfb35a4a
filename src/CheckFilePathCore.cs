using System.IO;
using System.Threading;
using Zensaro.AnalysisApplication.Infrastructure.Interfaces;

namespace Zensaro.AnalysisApplication.Infrastructure
{
    /// <summary>
    /// CheckDirector
    /// </summary>
    public class CheckDirector : ICheckDirector
    {
        /// <summary>
        /// thread that checks the directory
        /// </summary>
        private Thread loadThread;
        
        /// <summary>
        /// Get dir path
        /// </summary>
        public string Dir { get; set; }

        /// <summary>
        /// Get exist
        /// </summary>
        public bool Exist { get; set;}

        /// <summary>
        /// exist completed
        /// </summary>
        private bool IsFinished { get; set; }

        /// <summary>
        /// DirectoryExist
        /// </summary>
        public void DirectoryExist()
        {
            // The existence check runs on a background thread while this call polls every 40 ms,
            // so the caller blocks until Directory.Exists returns. A background thread does not
            // keep the process alive. The flag is cleared first, so each call waits for its own check.
            IsFinished = false;
            loadThread = new Thread(checkDirectory);
            loadThread.IsBackground = true;
            loadThread.Start();

            while (!IsFinished)
            {
                UtilityHelper.Sleep(40);
            }

            
        }

        /// <summary>
        /// checkDirectory
        /// </summary>
        private void checkDirectory()
        {       
            // Exist is written before IsFinished, so the waiting loop reads the result only after
            // it is set.
            Exist = Directory.Exists(Dir);
            IsFinished = true;
        }

        /// <summary>
        /// finalization
        /// </summary>
        ~CheckDirector() 
        {
            // Aborts the worker if one was ever started, both here and in Disposed.
            if (null != loadThread)
            {
                loadThread.Abort();                
            }      
        }

        /// <summary>
        /// DisposeThread
        /// </summary>
        public void Disposed()
        {
            if (null != loadThread)
            {
                loadThread.Abort();
            }  
        }
    }

    /// <summary>
    /// CheckFileFullName
    /// </summary>
    public class CheckFileFullName : ICheckFileFullName
    {
        /// <summary>
        /// thread that checks the file
        /// </summary>
        private Thread loadThread;
        
        /// <summary>
        /// Get filepath
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Get exist
        /// </summary>
        public bool Exist { get; set; }

        /// <summary>
        /// exist completed
        /// </summary>
        private bool IsFinished { get; set; }

        /// <summary>
        /// FileExist
        /// </summary>
        public void FileExist()
        {
            // Same pattern as DirectoryExist: the call blocks, polling every 40 ms, until
            // File.Exists returns on the background thread.
            IsFinished = false;
            loadThread = new Thread(checkFileExist);
            loadThread.IsBackground = true;
            loadThread.Start();

            while (!IsFinished)
            {
                UtilityHelper.Sleep(40);
            }


        }

        /// <summary>
        /// checkFileExist
        /// </summary>
        private void checkFileExist()
        {
            // The result is set before the finish flag that ends the wait.
            Exist = File.Exists(FilePath);
            IsFinished = true;
        }

        /// <summary>
        /// finalization
        /// </summary>
        ~CheckFileFullName()
        {
            if (null != loadThread)
            {
                loadThread.Abort();
            }
        }

        /// <summary>
        /// DisposeThread
        /// </summary>
        public void Disposed()
        {
            if (null != loadThread)
            {
                loadThread.Abort();
            }
        }
    }
}
