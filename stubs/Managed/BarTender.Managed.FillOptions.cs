// Stand-in for the maker's fill-options dialog library: a real WinForms form with OK, Cancel, a choice of fill mode and the no-colour text, and the properties that the native page sets and reads.
using System.Windows.Forms;

namespace BarTender.Managed.FillOptions
{
    public delegate void DelegateShowColorDropDown();

    public class FillOptionsForm : OkCancelForm
    {
        public enum FillMode { Solid, Gradient }
        readonly ComboBox mode = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Top };
        readonly Label noColor = new Label { Dock = DockStyle.Top };
        public FillOptionsForm()
        {
            mode.Items.AddRange(new object[] { FillMode.Solid, FillMode.Gradient });
            mode.SelectedIndex = 0;
            Controls.AddRange(new Control[] { mode, noColor });
        }
        public IWin32Window ParentControl { get; set; }
        public string NoColorText { get => noColor.Text; set => noColor.Text = value; }
        public DelegateShowColorDropDown ShowColorDropDownCallback { get; set; }
        public bool ShowDataSourceHyperlink { get; set; }
        public FillMode Mode { get => (FillMode)mode.SelectedItem; set => mode.SelectedItem = value; }
    }
}
