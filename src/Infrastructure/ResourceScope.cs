/*
 * Names follow the Windows network resource constants for scope, type, display type and usage.
 * Most members are built by adding to the previous member, so the chain fixes their values.
 * NetworkType is a separate list with explicit values.
 */
namespace Infrastructure
{
    public enum ResourceScope
    {
        RESOURCE_CONNECTED = 1,
        /// <summary>
        /// Each step adds one: GLOBALNET 2, REMEMBERED 3, RECENT 4, CONTEXT 5.
        /// </summary>
        RESOURCE_GLOBALNET = RESOURCE_CONNECTED + 1,
        RESOURCE_REMEMBERED = RESOURCE_GLOBALNET + 1,
        RESOURCE_RECENT = RESOURCE_REMEMBERED + 1,
        RESOURCE_CONTEXT = RESOURCE_RECENT + 1
    }

    public enum ResourceType
    {
        RESOURCETYPE_ANY = 0,
        RESOURCETYPE_DISK = 1,
        /// <summary>
        /// PRINT becomes 2 and RESERVED 3.
        /// </summary>
        RESOURCETYPE_PRINT = RESOURCETYPE_DISK + 1,
        RESOURCETYPE_RESERVED = RESOURCETYPE_PRINT + 1
    }

    public enum ResourceDisplayType
    {
        RESOURCEDISPLAYTYPE_GENERIC = 0,
        RESOURCEDISPLAYTYPE_DOMAIN = 1,
        /// <summary>
        /// Adding one each time numbers SERVER through NDSCONTAINER as 2 to 11, so inserting a
        /// member shifts every later one.
        /// </summary>
        RESOURCEDISPLAYTYPE_SERVER = RESOURCEDISPLAYTYPE_DOMAIN + 1,
        RESOURCEDISPLAYTYPE_SHARE = RESOURCEDISPLAYTYPE_SERVER + 1,
        RESOURCEDISPLAYTYPE_FILE = RESOURCEDISPLAYTYPE_SHARE + 1,
        RESOURCEDISPLAYTYPE_GROUP = RESOURCEDISPLAYTYPE_FILE + 1,
        RESOURCEDISPLAYTYPE_NETWORK = RESOURCEDISPLAYTYPE_GROUP + 1,
        RESOURCEDISPLAYTYPE_ROOT = RESOURCEDISPLAYTYPE_NETWORK + 1,
        RESOURCEDISPLAYTYPE_SHAREADMIN = RESOURCEDISPLAYTYPE_ROOT + 1,
        RESOURCEDISPLAYTYPE_DIRECTORY = RESOURCEDISPLAYTYPE_SHAREADMIN + 1,
        RESOURCEDISPLAYTYPE_TREE = RESOURCEDISPLAYTYPE_DIRECTORY + 1,
        RESOURCEDISPLAYTYPE_NDSCONTAINER = RESOURCEDISPLAYTYPE_TREE + 1
    }

    public enum ResourceUsage
    {
        RESOURCEUSAGE_CONNECTABLE = 1,
        RESOURCEUSAGE_CONTAINER = RESOURCEUSAGE_CONNECTABLE + 1,
        /// <summary>
        /// Adding the previous value doubles it, so NOLOCALDEVICE is 4, SIBLING 8 and ATTACHED 16.
        /// This keeps each a single bit.
        /// </summary>
        RESOURCEUSAGE_NOLOCALDEVICE = RESOURCEUSAGE_CONTAINER + 2,
        RESOURCEUSAGE_SIBLING = RESOURCEUSAGE_NOLOCALDEVICE + 4,
        RESOURCEUSAGE_ATTACHED = RESOURCEUSAGE_SIBLING + 8,
        /// <summary>
        /// ORs 1, 2 and 16 into 19, which leaves out NOLOCALDEVICE and SIBLING.
        /// </summary>
        RESOURCEUSAGE_ALL = (RESOURCEUSAGE_CONNECTABLE | RESOURCEUSAGE_CONTAINER | RESOURCEUSAGE_ATTACHED)
    }

    public enum NetworkType
    {
        /// <summary>
        /// Values 1 to 6 are set directly, so 0 is not a member.
        /// </summary>
        MyComputer = 1,
        Diskroot = 2,
        Folder = 3,
        Network = 4,
        RemotCompter = 5,
        ShareFolder = 6
    }
}
