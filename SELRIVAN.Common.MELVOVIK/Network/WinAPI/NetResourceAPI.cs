using System;
using System.Runtime.InteropServices;

namespace SELRIVAN.Common.MELVOVIK.Network.WinAPI
{
    /// <summary>
    /// Specifies the data type of a network resource.
    /// </summary>
    [Flags]
    public enum ResourceType : uint
    {
        /// <summary>
        /// All resources.
        /// </summary>
        RESOURCETYPE_ANY = 0x00000000,

        /// <summary>
        /// Disk resources.
        /// </summary>
        RESOURCETYPE_DISK = 0x00000001,

        /// <summary>
        /// Print resources.
        /// </summary>
        RESOURCETYPE_PRINT = 0x00000002,

        /// <summary>
        /// Unknown resource type.
        /// </summary>
        RESOURCETYPE_UNKNOWN = 0xFFFFFFFF
    }

    /// <summary>
    /// Structure containing network connection details.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct NETRESOURCE
    {
        /// <summary>
        /// <para>Scope of the enumeration. Can be one of the following values.</para>
        /// <para>RESOURCE_CONNECTED: All currently connected resources.</para>
        /// <para>RESOURCE_GLOBALNET: All resources on the network.</para>
        /// <para>RESOURCE_REMEMBERED: All remembered (persistent) connections.</para>
        /// <para>If this member is specified, the lpLocalName and lpRemoteName members are ignored.</para>
        /// </summary>
        public uint dwScope;

        /// <summary>
        /// <para>Resource type. Can be one of the following values.</para>
        /// <para>RESOURCETYPE_ANY: All resources.</para>
        /// <para>RESOURCETYPE_DISK: Disk resources.</para>
        /// <para>RESOURCETYPE_PRINT: Print resources.</para>
        /// </summary>
        public uint dwType;

        /// <summary>
        /// <para>Display options for a network resource.</para>
        /// <para>After calling the WNetEnumResource function,
        /// the application can use this member to determine in which
        /// type of dialog box to display network resources.</para>
        /// <para>RESOURCEDISPLAYTYPE_GENERIC: Displays all resources in a generic manner.</para>
        /// <para>RESOURCEDISPLAYTYPE_DOMAIN: Displays all resources in the manner used for domains.</para>
        /// <para>RESOURCEDISPLAYTYPE_SERVER: Displays all resources in the manner used for servers.</para>
        /// <para>RESOURCEDISPLAYTYPE_SHARE: Displays all resources in the manner used for file shares.</para>
        /// <para>RESOURCEDISPLAYTYPE_FILE: Displays all resources in the manner used for files.</para>
        /// <para>RESOURCEDISPLAYTYPE_GROUP: Displays all resources in the manner used for a group of servers.</para>
        /// <para>RESOURCEDISPLAYTYPE_NETWORK: Displays all resources in the manner used for a network.</para>
        /// <para>RESOURCEDISPLAYTYPE_ROOT: Displays all resources in the manner used for the root of the network.</para>
        /// <para>RESOURCEDISPLAYTYPE_SHAREADMIN: Displays all resources in the manner used for administrative shares.</para>
        /// </summary>
        public uint dwDisplayType;

        /// <summary>
        /// <para>Resource usage (connectable, container, etc.)</para>
        /// <para>If the dwScope member is RESOURCE_GLOBALNET,
        ///  how the resource can be used depends on its dwType member:
        ///  para>RESOURCETYPE_DISK resources are connectable.</para>
        /// <para>RESOURCETYPE_PRINT resources are connectable.</para>
        /// <para>If dwScope is RESOURCE_GLOBALNET then dwUsage can be one or more of the following values...</para>
        /// <para>RESOURCEUSAGE_ALL: The resource can be connected to.</para>
        /// <para>RESOURCEUSAGE_ATTACHED: The resource must be explicitly attached.</para>
        /// <para>RESOURCEUSAGE_CONNECTABLE: The resource can be connected to by using the WNetAddConnection2, WNetAddConnection3, or WNetConnectionDialog1 function.</para>
        /// <para>RESOURCEUSAGE_CONTAINER: The resource is a container.</para>
        /// <para>RESOURCEUSAGE_NOLOCALDEVICE</para>
        /// <para>RESOURCEUSAGE_SIBLING: The resource is a sibling, which indicates that the next resource in the array is the parent of the resource.</para>
        /// </summary>
        public uint dwUsage;

        /// <summary>
        /// <para>Pointer to a null-terminated string that specifies the name of a local device.</para>
        /// <para>If the resource is a connectable resource, lpLocalName is the suggested local device.</para>
        /// <para>If the dwType member is RESOURCETYPE_PRINT, this member is always NULL for use by a WAN print provider. 
        /// A LAN print provider uses this member as the name of a local printer port
        /// if the dwDisplayType member is RESOURCEDISPLAYTYPE_GENERIC.</para>
        /// </summary>
        public string lpLocalName;

        /// <summary>
        /// <para>Pointer to a null-terminated string that specifies the network name of the resource.</para>
        /// <para>If this member is NULL, this structure refers to a connected resource, and the operating system
        /// supports device redirection. The lpLocalName member gives the connected device name. </para>
        /// <para>If this member is NULL and lpLocalName is not NULL,
        /// this structure refers to a connected resource, and the operating system
        /// does not support device redirection. The name of the connected object
        /// (which is not a device name) is given in the lpProvider member.</para>
        /// <para>If this member is not NULL and lpLocalName is NULL, this structure refers to an unconnected resource.</para>
        /// <para>If this member is not NULL and lpLocalName is not NULL, this structure refers to a persistent connection,
        /// and the name of the connected device is given in the lpLocalName member. </para>
        /// <para>If the dwType member is RESOURCETYPE_PRINT, this member can be NULL.
        /// In LAN manager, the provider may use lpComment to hold
        /// the remote name string in an implementation-specific way.</para>
        /// </summary>
        public string lpRemoteName;

        /// <summary>
        /// Pointer to a null-terminated string that contains a provider-supplied comment.
        /// </summary>
        public string lpComment;

        /// <summary>
        /// <para>Pointer to a null-terminated string that specifies the name of the network provider that owns the resource.
        /// This member may be NULL if the provider name is not available.</para>
        /// <para>If dwScope is RESOURCE_CONNECTED, the provider must provide this name.
        /// If the dwScope member is RESOURCE_GLOBALNET, the network provider can always obtain the name.</para>
        /// </summary>
        public string lpProvider;
    }
}
