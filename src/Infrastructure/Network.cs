/*
 * Lists network disk resources by running ServerEnum twice, once for servers and once for shares.
 * Each name returned becomes a NetworkElement whose FolderName and DisplayText are both that name.
 * Servers are tagged RemotCompter and shares ShareFolder. All servers come before all shares in
 * the returned list, which is empty when neither pass yields anything.
 */
namespace Infrastructure
{
    using System.Collections.Generic;

    /// <summary>
    /// Network source to store network information.
    /// </summary>
    public class Network
    {
        #region public member

        /// <summary>
        /// Get the all the network elements, including network and share folder
        /// </summary>
        /// <returns>all the network elements</returns>
        public static List<NetworkElement> Detect()
        {
            List<NetworkElement> nodes = new List<NetworkElement>();
    
            // The server pass runs first, so server entries precede share entries in the result.
            ServerEnum serverEnum = new ServerEnum(ResourceScope.RESOURCE_GLOBALNET, ResourceType.RESOURCETYPE_DISK,
                ResourceUsage.RESOURCEUSAGE_ALL, ResourceDisplayType.RESOURCEDISPLAYTYPE_SERVER);
            foreach (string s in serverEnum)
            {
                NetworkElement node = new NetworkElement { FolderName = s, DisplayText = s, FolderType = NetworkType.RemotCompter };
                nodes.Add(node);
            }
    
            ServerEnum shareEnum = new ServerEnum(ResourceScope.RESOURCE_GLOBALNET, ResourceType.RESOURCETYPE_DISK,
                ResourceUsage.RESOURCEUSAGE_ALL, ResourceDisplayType.RESOURCEDISPLAYTYPE_SHARE);
            foreach (string s in shareEnum)
            {
                NetworkElement node = new NetworkElement { FolderName = s, DisplayText = s, FolderType = NetworkType.ShareFolder };
                nodes.Add(node);
            }

            return nodes;
        }

        #endregion
    }
}
