// Stand-in for the app's managed controls library: the table-data property page control.
using System.Windows.Forms;

namespace BarTender.Managed
{
    internal class TableDataPropertyPage : UserControl { }
}
