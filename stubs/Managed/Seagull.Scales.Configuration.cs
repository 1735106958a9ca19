// Stand-in for the maker's scales configuration library: the depots and settings that the native scale pages hold, the scale settings as XML, and the scales help path.
using System.IO;
using System.Xml.Serialization;

namespace Seagull.Scales.Configuration
{
    public class ScaleModelsDepot { }
    public class ScalesDepot { }
    public class ScaleSettings
    {
        static readonly XmlSerializer serializer = new XmlSerializer(typeof(ScaleSettings));
        public string ScaleName { get; set; }
        public static ScaleSettings Deserialize(string xml)
        {
            try { return (ScaleSettings)serializer.Deserialize(new StringReader(xml)); }
            catch (System.InvalidOperationException) { return null; }
        }
        public string Serialize() { var w = new StringWriter(); serializer.Serialize(w, this); return w.ToString(); }
    }
    public static class HelpUtility
    {
        public static string HelpPath { get; private set; }
        public static void InitializeHelpPath(string path) => HelpPath = path;
    }
}
