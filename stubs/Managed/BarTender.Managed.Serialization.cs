// Stand-in for the app's managed serialization library: the serialization form, a real WinForms form that holds the print quantities.
using System.Linq;
using System.Windows.Forms;

namespace BarTender.Managed.Serialization
{
    public class SerializationForm : Form
    {
        public static SerializationForm FirstSerializationForm => Application.OpenForms.OfType<SerializationForm>().FirstOrDefault();
        public int Copies { get; set; }
        public int SerialCount { get; set; }
    }
}
