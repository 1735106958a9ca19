// Stand-in for the security-settings service and its contracts: an in-process store that keeps the security XML in a file (folder from SECURITY_SETTINGS_DIR) and answers permission checks from it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Seagull.Services.SecuritySettings.Contracts
{
    public enum SecurityApplication { }
    public enum SecurityPermission { }
    public class ApplicationActionElement { public uint Actions { get; set; } }
    public class SecuritySection { public bool SecurityEnabled { get; set; } }
    public class SecurityXmlDoc
    {
        XDocument x;
        public SecuritySection Security { get; } = new SecuritySection();
        public bool EncryptWhenSaving { get; set; }
        public Dictionary<SecurityApplication, ApplicationActionElement> DigitalSignatures { get; } = new Dictionary<SecurityApplication, ApplicationActionElement>();
        public Dictionary<SecurityApplication, ApplicationActionElement> Logging { get; } = new Dictionary<SecurityApplication, ApplicationActionElement>();
        public void Load(string xml)
        {
            x = XDocument.Parse(xml);
            var s = x.Root.Element("Security");
            Security.SecurityEnabled = (bool?)s?.Attribute("SecurityEnabled") ?? false;
            EncryptWhenSaving = (bool?)s?.Attribute("EncryptWhenSaving") ?? false;
            Read("DigitalSignatures", DigitalSignatures);
            Read("Logging", Logging);
        }
        void Read(string name, Dictionary<SecurityApplication, ApplicationActionElement> to)
        {
            to.Clear();
            foreach (var e in x.Root.Element(name)?.Elements("Application") ?? Enumerable.Empty<XElement>())
                to[(SecurityApplication)(int)e.Attribute("ID")] = new ApplicationActionElement { Actions = (uint?)e.Attribute("Actions") ?? 0 };
        }
        public string Serialize(bool indent)
        {
            Section("Security").SetAttributeValue("SecurityEnabled", Security.SecurityEnabled);
            Section("Security").SetAttributeValue("EncryptWhenSaving", EncryptWhenSaving);
            Write("DigitalSignatures", DigitalSignatures);
            Write("Logging", Logging);
            return x.ToString(indent ? SaveOptions.None : SaveOptions.DisableFormatting);
        }
        XElement Section(string name)
        {
            var e = x.Root.Element(name);
            if (e == null) x.Root.Add(e = new XElement(name));
            return e;
        }
        void Write(string name, Dictionary<SecurityApplication, ApplicationActionElement> from)
        {
            var s = Section(name);
            s.RemoveNodes();
            foreach (var p in from) s.Add(new XElement("Application", new XAttribute("ID", (int)p.Key), new XAttribute("Actions", p.Value.Actions)));
        }
    }
}

namespace Seagull.Services.SecuritySettings.Client
{
    using Seagull.Services.SecuritySettings.Contracts;

    public class SecurityManager
    {
        public static SecurityManager Instance { get; } = new SecurityManager();
        static string FilePath => Path.Combine(Environment.GetEnvironmentVariable("SECURITY_SETTINGS_DIR") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SecuritySettings"), "SecuritySettings.xml");
        public string GetSecurityXmlDocument() => File.Exists(FilePath) ? File.ReadAllText(FilePath) : "<SecuritySettings />";
        public bool IsSecurityEnabled()
        {
            var doc = new SecurityXmlDoc();
            doc.Load(GetSecurityXmlDocument());
            return doc.Security.SecurityEnabled;
        }
        public void WriteUpdatedSecurityXmlDocument(string originalXml, string updatedXml)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, updatedXml);
        }
    }

    public class SecurityContext
    {
        public static SecurityContext Instance { get; } = new SecurityContext();
        public bool HasPermissions(SecurityPermission permission, object a, object b, bool suppressLogging, bool interactive, object c)
            => !SecurityManager.Instance.IsSecurityEnabled() || XDocument.Parse(SecurityManager.Instance.GetSecurityXmlDocument()).Root.Element("Permissions")?.Elements("Permission").Any(e => (int)e.Attribute("ID") == (int)permission) == true;
    }
}
