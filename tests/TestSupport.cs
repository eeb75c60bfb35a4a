using System;
using System.IO;
using Unity;
using Utilities;
using Zensaro.Core.Common;

namespace Zensaro.AnalysisApplication.Infrastructure.Tests
{
    /// <summary>
    /// A fresh folder under the temp path, deleted at the end of the test.
    /// </summary>
    internal sealed class TempFolder : IDisposable
    {
        public TempFolder()
        {
            FullName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            Directory.CreateDirectory(FullName);
        }

        public string FullName { get; private set; }

        public string Path(string name)
        {
            return System.IO.Path.Combine(FullName, name);
        }

        public string Write(string name, string text)
        {
            var path = Path(name);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Registers a text logger writing into this folder, as the host does, and returns its file.
        /// </summary>
        public string RegisterLogger()
        {
            var logFile = Write("test.log", string.Empty);
            DIContainer.Container.RegisterInstance<ILogger>(IxmelorResource.TextLoggerKey, new TextLogger(logFile));
            return logFile;
        }

        public void Dispose()
        {
            try
            {
                Directory.Delete(FullName, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
