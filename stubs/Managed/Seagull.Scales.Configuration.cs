// Stand-in for the maker's scales configuration library: the depots and settings that the native scale pages hold.
namespace Seagull.Scales.Configuration
{
    public class ScaleModelsDepot { }
    public class ScalesDepot { }
    public class ScaleSettings { }
}
