// Stand-in for the maker's forms-controls library: the image-capture settings and the data-entry property page hosted on the native page.
namespace Seagull.Forms.Controls
{
    public class ImageCaptureSettings { }
    public class DataEntryPropertyPage : System.Windows.Forms.UserControl { }
}
