// Stands in for WMI's ObjectQuery: the WQL text, of which only the class after "from" is used.
namespace System.Management
{
    public class ObjectQuery
    {
        public ObjectQuery(string queryString) { QueryString = queryString; }

        public string QueryString { get; }
    }
}
