// Stand-in for the maker's forms-controls library: the image-capture settings (read from XML) and the data-entry property page hosted on the native page.
namespace Seagull.Forms.Controls
{
    public class ImageCaptureSettings
    {
        public bool EnableFaceDetection { get; set; }
        public static ImageCaptureSettings Deserialize(string xml)
        {
            try { return (ImageCaptureSettings)new System.Xml.Serialization.XmlSerializer(typeof(ImageCaptureSettings)).Deserialize(new System.IO.StringReader(xml)); }
            catch (System.InvalidOperationException) { return null; }
        }
    }
    public class DataEntryPropertyPage : System.Windows.Forms.UserControl { }
}
