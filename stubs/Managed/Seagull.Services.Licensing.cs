// Stand-in for the licensing service (a licence server) and its client libraries: no server is there, so every ping refuses, starting the local service brings none up, and no service the collector knows is running or reports a licence.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Seagull.Services.Licensing.Contracts;

namespace Seagull.Services.Licensing
{
    [ServiceContract] internal interface ILicensingInfoService { [OperationContract] LicensingInfoServiceInfo Ping(); }
    internal class LicensingInfoServiceClient : ClientBase<ILicensingInfoService>
    {
        public LicensingInfoServiceClient(TimeSpan timeout) : base(new BasicHttpBinding { SendTimeout = timeout }, new EndpointAddress("http://localhost/LicensingInfoService")) { }
        public LicensingInfoServiceInfo Ping() => throw new EndpointNotFoundException("No licensing service is listening.");
    }
    internal class LicensingManagementServiceClient { }
    internal class LicensingControlServiceClient { }
    internal class LicensingServiceDescription { }
    internal static class ClientUtility
    {
        internal static int LocalStartRequests;
        public static void StartLocalBLS() => LocalStartRequests++;
        public static bool ShouldGetCredentialsForProxyAuthentication(LicensingManagementServiceClient client) => false;
    }
}

namespace Seagull.Services.Licensing.Contracts
{
    internal class LicensingInfoServiceInfo { public int LicensingControlServiceTcpPort { get; set; } }
    internal enum LicenseKeyStatus { }
    internal class LicenseInfo
    {
        public bool IsValid { get; set; }
        public LicenseKeyStatus KeyStatus { get; set; }
        public string ProductKeyCode { get; set; }
        public bool IsProvisional { get; set; }
        public bool IsPrinterBasedLicense { get; set; }
        public int Edition { get; set; }
        public int Version { get; set; }
    }
    internal class LicensingServiceInfo
    {
        public string Name { get; set; }
        public bool IsLocal { get; set; }
        public bool Running { get; set; }
    }
    internal class LicensingSettingInfo
    {
        public List<LicenseInfo> LicenseInfos { get; } = new List<LicenseInfo>();
        public List<LicenseInfo> AllLicenseInfos { get; } = new List<LicenseInfo>();
    }
}

namespace Seagull.Services.Licensing.ClientExtensions
{
    internal class LicensingServiceInfoEx
    {
        public LicensingServiceInfo ServiceInfo { get; set; }
        public LicensingSettingInfo SettingInfo { get; set; }
    }
    internal class LicensingServiceInfoCollector
    {
        public static ClientInfo ClientInfo { get; set; }
        public static LicensingServiceInfoCollector Instance { get; } = new LicensingServiceInfoCollector();
        readonly List<LicensingServiceInfoEx> known = new List<LicensingServiceInfoEx>();
        public bool IsStarted { get; private set; }
        public void Start() => IsStarted = true;
        public void Stop() => IsStarted = false;
        public void UpdateKnownServices(int timeoutMs) { }
        public void UpdateKnownService(string serverName)
        {
            if (known.Exists(s => string.Equals(s.ServiceInfo.Name, serverName, StringComparison.OrdinalIgnoreCase))) return;
            bool local = string.Equals(serverName, Environment.MachineName, StringComparison.OrdinalIgnoreCase) || string.Equals(serverName, "localhost", StringComparison.OrdinalIgnoreCase);
            known.Add(new LicensingServiceInfoEx { ServiceInfo = new LicensingServiceInfo { Name = serverName, IsLocal = local } });
        }
        public List<LicensingServiceInfoEx> GetKnownLicensingServices() => new List<LicensingServiceInfoEx>(known);
    }
}
