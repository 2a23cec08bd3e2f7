// Stands in for WMI's PropertyDataCollection: the properties of one instance, by name (any case, as in WMI).
using System.Collections.Generic;

namespace System.Management
{
    public class PropertyDataCollection
    {
        private readonly Dictionary<string, object> values;

        internal PropertyDataCollection(Dictionary<string, object> properties)
        {
            values = new Dictionary<string, object>(properties, StringComparer.OrdinalIgnoreCase);
        }

        public PropertyData this[string propertyName] => new PropertyData(propertyName, values[propertyName]);
    }
}
