// Stand-in for the maker's RFID editor library: the encoder properties object and the property-page control that the native page hosts.
namespace BarTender.Managed.RFID
{
    public class RFIDEncoderProperties { }
    public class RFIDEncoderPropertyPage : System.Windows.Forms.UserControl { }
}
