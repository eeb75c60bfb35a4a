/*
 * Checks network discovery by pointing the MPR_SHARE_ROOT environment variable at a temporary
 * folder and calling Network.Detect. The test expects the machine as the server node and one share
 * node for the folder's subdirectory, while the plain file is ignored. The variable is cleared in
 * a finally block so later tests do not see it.
 */
using System;
using System.IO;
using System.Linq;
using Infrastructure;
using Xunit;

namespace Zensaro.AnalysisApplication.Infrastructure.Tests
{
    public class NetworkTests
    {
        [Fact]
        public void DetectListsTheServerThenItsShares()
        {
            using (var folder = new TempFolder())
            {
                Directory.CreateDirectory(folder.Path("data"));
                folder.Write("not-a-share.txt", "x");
                Environment.SetEnvironmentVariable("MPR_SHARE_ROOT", folder.FullName);
                try
                {
                    var server = @"\\" + Environment.MachineName;

                    var nodes = Network.Detect();

                    // Order matters: the server node comes first, followed by its share under the
                    // server path.
                    Assert.Equal(new[] { server + "|RemotCompter", server + @"\data|ShareFolder" },
                        nodes.Select(n => n.FolderName + "|" + n.FolderType).ToArray());
                    // Each node's display text is expected to equal its folder name.
                    Assert.All(nodes, n => Assert.Equal(n.FolderName, n.DisplayText));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("MPR_SHARE_ROOT", null);
                }
            }
        }
    }
}
