// Stands in for WMI's ConnectionOptions: nothing to set for this machine.
namespace System.Management
{
    public class ConnectionOptions
    {
    }
}
