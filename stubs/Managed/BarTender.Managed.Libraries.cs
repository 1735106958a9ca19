// Stand-in for the app's managed libraries support: the print-languages property page hosted on the native page.
namespace BarTender.Managed.Libraries
{
    public class PrintLanguagesPropertyPage : System.Windows.Forms.UserControl { }
}
