// Stands in for WMI's ManagementPath: only the class name it carries.
namespace System.Management
{
    public class ManagementPath
    {
        public ManagementPath(string path) { Path = path; }

        public string Path { get; }
    }
}
