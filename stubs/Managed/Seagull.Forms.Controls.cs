// Stand-in for the maker's forms-controls library: the image-capture settings and the data-entry property page hosted on the native page, the grid view types and the default data selection options.
namespace Seagull.Forms.Controls
{
    public class ImageCaptureSettings { }
    public class DataEntryPropertyPage : System.Windows.Forms.UserControl { }
    public enum GridViewType { Object, ObjectDuplex, Row, Column, DuplexColumn, CachedFilePage }
    public enum DefaultDataSelectionOptionEnum { UseRecordOne, UseDefaultParameter, PromptUser, UseValue, UseBlankValue }
}
