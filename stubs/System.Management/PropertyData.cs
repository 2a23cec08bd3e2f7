// Stands in for WMI's PropertyData: one property's name and value.
namespace System.Management
{
    public class PropertyData
    {
        internal PropertyData(string name, object value) { Name = name; Value = value; }

        public string Name { get; }

        public object Value { get; }
    }
}
