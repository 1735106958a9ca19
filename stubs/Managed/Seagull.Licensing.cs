// Stand-in for the licensing contracts and the edition library: the client identity record, and the OEM licence, which is never valid here.
namespace Seagull.Services.Licensing.Contracts
{
    public class ClientInfo
    {
        public string UserName { get; set; }
        public string UserSid { get; set; }
        public Seagull.Services.SecuritySettings.Contracts.SecurityApplication ApplicationID { get; set; }
    }
}
namespace Seagull.License
{
    internal static partial class Edition
    {
        public class OemData
        {
            public static OemData Instance { get; } = new OemData();
            public bool IsValid => false;
        }
    }
}
