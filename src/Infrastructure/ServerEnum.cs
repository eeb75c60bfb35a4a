/*
 * Collects, once in the constructor, the remote names of network resources whose display type
 * matches, by a depth-first walk from the network root through the mpr.dll WNet functions. Each
 * level opens its own handle and buffer, reads batches of entries until a call stops returning
 * NO_ERROR, and descends into every container entry before reading the next one. Enumerating the
 * object only replays the stored list, so the network is never queried again.
 */
namespace Infrastructure
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Enumerates the remote names of the network resources of one display type, walking the
    /// network from its root with Windows' network enumeration.
    /// </summary>
    public class ServerEnum : IEnumerable<string>
    {
        #region native

        private const int NO_ERROR = 0;
        private const int BufferSize = 16384;

        /// <summary>
        /// A class rather than a struct, so it is passed by reference and null can stand for the
        /// root; the fields must keep the order of the Windows NETRESOURCE structure because the
        /// layout is sequential.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private class NETRESOURCE
        {
            public ResourceScope dwScope = 0;
            public ResourceType dwType = 0;
            public ResourceDisplayType dwDisplayType = 0;
            public ResourceUsage dwUsage = 0;
            public string lpLocalName = null;
            public string lpRemoteName = null;
            public string lpComment = null;
            public string lpProvider = null;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Auto)]
        private static extern int WNetOpenEnum(ResourceScope dwScope, ResourceType dwType, ResourceUsage dwUsage,
            NETRESOURCE lpNetResource, out IntPtr lphEnum);

        [DllImport("mpr.dll", CharSet = CharSet.Auto)]
        private static extern int WNetEnumResource(IntPtr hEnum, ref int lpcCount, IntPtr lpBuffer, ref int lpBufferSize);

        [DllImport("mpr.dll")]
        private static extern int WNetCloseEnum(IntPtr hEnum);

        #endregion

        #region private member

        private readonly List<string> _names = new List<string>();

        #endregion

        #region constructor

        /// <summary>
        /// Walks the whole network and keeps the remote names of the given display type.
        /// </summary>
        public ServerEnum(ResourceScope scope, ResourceType type, ResourceUsage usage, ResourceDisplayType displayType)
        {
            // A null container makes WNetOpenEnum start at the root of the network.
            this.Enumerate(null, scope, type, usage, displayType);
        }

        #endregion

        #region private member

        /// <summary>
        /// Lists the children of a container (the root when null) and descends into each container.
        /// </summary>
        private void Enumerate(NETRESOURCE container, ResourceScope scope, ResourceType type, ResourceUsage usage, ResourceDisplayType displayType)
        {
            IntPtr handle;
            // A level that cannot be opened adds nothing, neither its own entries nor anything
            // below them, and raises no error.
            if (WNetOpenEnum(scope, type, usage, container, out handle) != NO_ERROR)
            {
                return;
            }

            // Each level allocates its own buffer, so the descent further down does not overwrite
            // entries this level has yet to read.
            IntPtr buffer = Marshal.AllocHGlobal(BufferSize);
            try
            {
                while (true)
                {
                    // A count of -1 asks for as many entries as fit; size is reset on each pass
                    // because the call writes back into it.
                    int count = -1;
                    int size = BufferSize;
                    // Any non-zero result ends the loop, both the normal end of the list and a
                    // real error.
                    if (WNetEnumResource(handle, ref count, buffer, ref size) != NO_ERROR)
                    {
                        break;
                    }

                    for (int i = 0; i < count; i++)
                    {
                        var resource = new NETRESOURCE();
                        // Entries lie one after another from the start of the buffer; with a
                        // marshalled size of 48 bytes, entry 2 is read 96 bytes in. The strings
                        // are copied out here, before the buffer is freed.
                        Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + i * Marshal.SizeOf(typeof(NETRESOURCE))), resource);
                        if (resource.dwDisplayType == displayType)
                        {
                            this._names.Add(resource.lpRemoteName);
                        }

                        if ((resource.dwUsage & ResourceUsage.RESOURCEUSAGE_CONTAINER) == ResourceUsage.RESOURCEUSAGE_CONTAINER)
                        {
                            this.Enumerate(resource, scope, type, usage, displayType);
                        }
                    }
                }
            }
            finally
            {
                // Runs even when a nested level throws.
                Marshal.FreeHGlobal(buffer);
                WNetCloseEnum(handle);
            }
        }

        #endregion

        #region IEnumerable

        /// <summary>
        /// Gets the remote names found.
        /// </summary>
        public IEnumerator<string> GetEnumerator()
        {
            return this._names.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
