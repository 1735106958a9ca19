// Stand-in for the maker's forms-controls library: the image-capture settings (read from XML) and the data-entry property page hosted on the native page, the grid view types and the default data selection options.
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
    public enum GridViewType { Object, ObjectDuplex, Row, Column, DuplexColumn, CachedFilePage }
    public enum DefaultDataSelectionOptionEnum { UseRecordOne, UseDefaultParameter, PromptUser, UseValue, UseBlankValue }
}
