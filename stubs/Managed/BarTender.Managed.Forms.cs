// Stand-in for the maker's layout dialogs (duplicate objects, insert layout): real WinForms forms with the called properties and an OK and a Cancel button.
using System.Windows.Forms;

namespace BarTender.Managed
{
    public enum Units { Inches, Centimeters, Dots }
    public class OkCancelForm : Form
    {
        public OkCancelForm()
        {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { ok, cancel });
            AcceptButton = ok; CancelButton = cancel;
        }
    }
    public class DuplicateObjectsForm : OkCancelForm
    {
        public int Mode { get; set; }
        public int Copies { get; set; }
        public int Columns { get; set; }
        public int Rows { get; set; }
        public double HorizontalOffset { get; set; }
        public double VerticalOffset { get; set; }
        public bool DuplicateToOneSideOnly { get; set; }
        public bool CloneDataSourceValues { get; set; }
        public bool IsFrontBackDesign { get; set; }
        public bool IsDuplicatingFromBack { get; set; }
        public bool AllowDuplicateToNextTemplates { get; set; }
        public int DecimalPlaces { get; set; }
        public Units Units { get; set; }
    }
}

namespace BarTender.Managed.Forms
{
    public class InsertLayoutDialog : OkCancelForm
    {
        public InsertLayoutDialog(bool isGrid) { }
        public int NumberOfRows { get; set; } = 1;
        public int NumberOfColumns { get; set; } = 1;
    }
}
