// Stand-in for the maker's security library: the utility whose resource the program releases at shut-down.
namespace Seagull.Security
{
    public static class Utility
    {
        public static bool ResourceReleased { get; private set; }
        public static void ReleaseResource() => ResourceReleased = true;
    }
}
