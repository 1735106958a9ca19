// Stand-in for the maker's fill-options dialog library: a real WinForms form with the properties that the native page sets and reads.
using System.Windows.Forms;

namespace BarTender.Managed.FillOptions
{
    public delegate void DelegateShowColorDropDown();

    public class FillOptionsForm : Form
    {
        public enum FillMode { Solid, Gradient }
        public IWin32Window ParentControl { get; set; }
        public string NoColorText { get; set; }
        public DelegateShowColorDropDown ShowColorDropDownCallback { get; set; }
        public bool ShowDataSourceHyperlink { get; set; }
        public FillMode Mode { get; set; }
    }
}
