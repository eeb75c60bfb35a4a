// Stand-in for the maker's Zensaro.Core.Common library: the logger interface, a text logger
// and DIContainer, which hands on to a Unity container into which the host registers.
using System;
using System.IO;
using Unity;

namespace Zensaro.Core.Common
{
    /// <summary>
    /// Category of a log entry.
    /// </summary>
    public enum Category
    {
        Info,
        Exception
    }

    /// <summary>
    /// Severity of a log entry.
    /// </summary>
    public enum Severity
    {
        Warning,
        Error,
        Exception
    }

    /// <summary>
    /// Writes log entries.
    /// </summary>
    public interface ILogger
    {
        void Write(string message, Category category, Severity severity);

        void Write(Exception exception, Severity severity, string message);
    }

    /// <summary>
    /// Appends one line a write to a text file.
    /// </summary>
    public class TextLogger : ILogger
    {
        private readonly string _filePath;

        public TextLogger(string filePath)
        {
            _filePath = filePath;
        }

        public void Write(string message, Category category, Severity severity)
        {
            Append(string.Format("{0}\t{1}\t{2}", category, severity, message));
        }

        public void Write(Exception exception, Severity severity, string message)
        {
            Append(string.Format("{0}\t{1}\t{2} {3}", Category.Exception, severity, message, exception));
        }

        private void Append(string line)
        {
            lock (this)
            {
                File.AppendAllText(_filePath, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}\t{1}", DateTime.Now,
                    line.Replace("\r", " ").Replace("\n", " ")) + Environment.NewLine);
            }
        }
    }

    /// <summary>
    /// Resolves services that the host registered in Container.
    /// </summary>
    public static class DIContainer
    {
        private static readonly IUnityContainer _container = new UnityContainer();

        /// <summary>
        /// Gets the container the host registers into.
        /// </summary>
        public static IUnityContainer Container
        {
            get { return _container; }
        }

        /// <summary>
        /// Resolves the registration of T under name.
        /// </summary>
        public static T Resolve<T>(string name)
        {
            return _container.Resolve<T>(name);
        }
    }
}
