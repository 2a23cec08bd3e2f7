// Stands in for WMI's ManagementScope: only this machine is answered, whatever the path.
namespace System.Management
{
    public class ManagementScope
    {
        public ManagementScope(string path, ConnectionOptions options) { }
    }
}
