// Stands in for WMI's ManagementObjectSearcher: "select ... from <class>" answered with all properties of
// that class's instances, read from this machine by ManagementClass.
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string queryString;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query) { queryString = query.QueryString; }

        public ManagementObjectCollection Get()
        {
            return new ManagementObjectCollection(ManagementClass.Instances(Regex.Match(queryString, @"\bfrom\s+(\w+)", RegexOptions.IgnoreCase).Groups[1].Value));
        }
    }
}
