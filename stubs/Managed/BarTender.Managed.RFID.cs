// Stand-in for the maker's RFID editor library: the encoder and security properties objects, the property-page controls that the native pages host, and the password entry dialog.
using System.Collections.Generic;
using System.Windows.Forms;

namespace BarTender.Managed.RFID
{
    public class RFIDEncoderProperties { }
    public class RFIDEncoderPropertyPage : UserControl { }
    public class RFIDPasswordEntryDialog : Form
    {
        internal readonly ComboBox DataSources = new ComboBox(), DatabaseFields = new ComboBox();
        public RFIDPasswordEntryDialog() { Controls.Add(DataSources); Controls.Add(DatabaseFields); }
        public void SetNamedDataSources(List<string> sources) { DataSources.Items.Clear(); foreach (var s in sources ?? new List<string>()) DataSources.Items.Add(s); }
        public void SetDatabaseFields(List<string> names, List<string> displayNames) { DatabaseFields.Items.Clear(); foreach (var s in displayNames ?? new List<string>()) DatabaseFields.Items.Add(s); }
    }
    public class RFIDSecurityPropertyPage : UserControl { }
    public class RFIDSecurityProperties { }
}
