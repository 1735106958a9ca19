// Stand-in for the maker's scales configuration library: the depots and settings that the native scale pages hold, the scale and image-capture settings as XML, and the scales help path.
using System.IO;
using System.Xml.Serialization;

namespace Seagull.Scales.Configuration
{
    public class ScaleModelsDepot { }
    public class ScalesDepot { }
    public class ScaleSettings
    {
        public string ScaleName { get; set; }
        public static ScaleSettings Deserialize(string xml) => Xml.Read<ScaleSettings>(xml);
        public string Serialize() { var w = new StringWriter(); new XmlSerializer(typeof(ScaleSettings)).Serialize(w, this); return w.ToString(); }
    }
    public class ImageCaptureSettings
    {
        public bool EnableFaceDetection { get; set; }
        public static ImageCaptureSettings Deserialize(string xml) => Xml.Read<ImageCaptureSettings>(xml);
    }
    public static class HelpUtility
    {
        public static string HelpPath { get; private set; }
        public static void InitializeHelpPath(string path) => HelpPath = path;
    }
    static class Xml
    {
        internal static T Read<T>(string xml) where T : class
        {
            try { return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml)); }
            catch (System.InvalidOperationException) { return null; }
        }
    }
}
