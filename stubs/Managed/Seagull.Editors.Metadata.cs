// Stand-in for the maker's document-metadata library: a document's named values, read from their XML, and the user-information lookup.
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml;

namespace Seagull.Editors.Metadata
{
    public class DocumentMetadata
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public string this[string name] { get => values.TryGetValue(name, out var v) ? v : null; set => values[name] = value; }
        public void FromXML(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            foreach (XmlNode e in doc.DocumentElement.ChildNodes) if (e is XmlElement) values[e.LocalName] = e.InnerText;
        }
    }

    public static class DocumentMetadataUtility
    {
        public static string UserName { get; private set; }
        public static Task RetrieveUserInfoAsync() => Task.Run(() => UserName = System.Environment.UserName);
    }
}
