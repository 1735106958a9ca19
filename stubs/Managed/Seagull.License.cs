// Stand-in for the maker's licensing library: the edition and trial-feature tables, and edition conversion over the edition codes the native half knows. It knows no licence and no trial.
global using TrialFeaturesManager = Seagull.License;
using System.Collections.Generic;

namespace Seagull.License
{
    internal enum FeatureId { None, Scales, DropdownRecordPicker, RecordPicker }
    internal enum EditionLevel { }
    internal static partial class Edition
    {
        internal class FeatureInfo
        {
            public int Level { get; set; }
            public string Name { get; set; }
            public string ShortDescription { get; set; }
            public string LongDescription { get; set; }
            public bool IsRImage { get; }
            public bool IsSupportedIn30DaysTrialLicense { get; }
        }
    }
    internal static partial class Licensing
    {
        static readonly Dictionary<FeatureId, Edition.FeatureInfo> features = new Dictionary<FeatureId, Edition.FeatureInfo>();
        internal static bool IsTrialEditionEnterprise() => false;
        internal static bool IsAnyFeatureHigherThanTrialEdition(List<FeatureId> ids) => ids.Count > 0;
        internal static bool LookupFeature(FeatureId id, out Edition.FeatureInfo info) => features.TryGetValue(id, out info);
    }
    internal static class LicenseConstants
    {
        public static bool TryConvertToSupportedEdition(ref int edition) => edition == 1 || edition == 32 || edition == -17 || edition == -1;
    }
}
namespace Seagull.License
{
    public delegate int DelegateShowUnlicensedFeatureWarning(string feature, uint buttons);
    public class FeatureCheckingForm : System.Windows.Forms.Form
    {
        public DelegateShowUnlicensedFeatureWarning ShowUnlicensedFeatureWarningCallback { get; set; }
        public uint UnlicensedFeatureWarningButtons { get; set; }
    }
}
