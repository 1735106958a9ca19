// Stand-in for the maker's librarian location-setup library.
namespace Seagull.Librarian.LocationSetup
{
    public class LocationSetup { }
    internal class LocationResolution { }
    internal class LocationManager { }
}
