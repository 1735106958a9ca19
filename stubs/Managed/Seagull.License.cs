// Stand-in for the maker's licence library: edition conversion over the edition codes the native half knows.
namespace Seagull.License
{
    internal static class LicenseConstants
    {
        public static bool TryConvertToSupportedEdition(ref int edition) => edition == 1 || edition == 32 || edition == -17 || edition == -1;
    }
}
