// Stands in for a WMI instance: its properties as read from this machine by ManagementClass.
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementObject
    {
        internal ManagementObject(Dictionary<string, object> properties) { Properties = new PropertyDataCollection(properties); }

        public PropertyDataCollection Properties { get; }

        public object this[string propertyName] => Properties[propertyName].Value;
    }
}
