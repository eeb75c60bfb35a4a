using System;
using System.IO;
using System.Linq;
using Unity;
using Utilities;
using Zensaro.Core.Common;

namespace Zensaro.AnalysisApplication.Infrastructure.Example
{
    /// <summary>
    /// Does a host's part for the open-file dialog: for each file of a folder, the array-type
    /// filter's verdict and the properties that the property handlers read.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: mono Example.exe FOLDER ARRAY-TYPE");
                return 2;
            }

            // The library resolves its logger under this key.
            DIContainer.Container.RegisterInstance<ILogger>(IxmelorResource.TextLoggerKey,
                new TextLogger(Path.Combine(Path.GetTempPath(), "example.log")));

            var filter = new ArrayTypeFilter(args[1], ".cel");
            var handlers = new IPropertyHandler[] { new CelPropertyHandler(false), new ArrPropertyHandler() };

            foreach (var file in Directory.GetFiles(args[0]).OrderBy(f => f, StringComparer.Ordinal))
            {
                string reason;
                var shown = filter.PassesFilter(file, out reason);
                Console.WriteLine("{0}: {1}", Path.GetFileName(file), shown ? "shown" : "hidden, " + reason);

                var extension = Path.GetExtension(file);
                foreach (var handler in handlers.Where(h => h.SupportedExtensions.Contains(extension, StringComparer.OrdinalIgnoreCase)))
                {
                    foreach (var value in handler.GetProperties(file) ?? Enumerable.Empty<PropertyValue>())
                    {
                        Console.WriteLine("    {0}: {1}", value.ColumnName, value.Value);
                    }
                }
            }
            return 0;
        }
    }
}
