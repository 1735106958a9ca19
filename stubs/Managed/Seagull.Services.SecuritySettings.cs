// Stand-in for the security-settings service and its contracts: an in-process store that keeps the security XML in a file (folder from SECURITY_SETTINGS_DIR) and answers permission, file-permission, encryption-key and login-override checks from it, with a cached view inside a security transaction.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Seagull.Services.SecuritySettings.Contracts
{
    public enum SecurityApplication { }
    public enum SecurityPermission { }
    [Flags] public enum FileSystemPermission { }
    public class EncryptionKey { public string Name { get; set; } }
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
        internal static string FilePath => Path.Combine(Environment.GetEnvironmentVariable("SECURITY_SETTINGS_DIR") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SecuritySettings"), "SecuritySettings.xml");
        public string GetSecurityXmlDocument() => File.Exists(FilePath) ? File.ReadAllText(FilePath) : "<SecuritySettings />";
        public bool IsSecurityEnabled()
        {
            var doc = new SecurityXmlDoc();
            doc.Load(GetSecurityXmlDocument());
            return doc.Security.SecurityEnabled;
        }
        internal XElement Load() => XDocument.Parse(GetSecurityXmlDocument()).Root;
        internal static bool IsEnabled(XElement s) => (bool?)s.Element("Security")?.Attribute("SecurityEnabled") == true;
        internal static bool Granted(XElement s, SecurityPermission p) => !IsEnabled(s) || s.Elements("Permissions").Elements("Permission").Any(e => (int)e.Attribute("ID") == (int)p);
        readonly List<IntPtr> parentWindows = new List<IntPtr>();
        internal IReadOnlyList<IntPtr> ParentWindows => parentWindows;
        public bool GetEncryptLabelFormats() => IsEnabled(Load()) && (bool?)Load().Element("Security").Attribute("EncryptWhenSaving") == true;
        public ReadOnlyCollection<EncryptionKey> GetFormatEncryptionKeys() => Load().Element("EncryptionKeys")?.Elements("Key").Select(e => new EncryptionKey { Name = (string)e.Attribute("Name") }).ToList().AsReadOnly();
        public bool HasPotentialPermission(SecurityPermission p, bool ignoreLoginOverride) => Granted(Load(), p) || !ignoreLoginOverride && AllowLoginOverride();
        public void RefreshEditionInformation() { }
        public bool AllowLoginOverride() => IsEnabled(Load()) && (bool?)Load().Element("Security").Attribute("AllowLoginOverride") == true;
        public void AddParentWindowToStack(IntPtr window) => parentWindows.Add(window);
        public void RemoveParentWindow(IntPtr window) => parentWindows.Remove(window);
        public void WriteUpdatedSecurityXmlDocument(string originalXml, string updatedXml)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, updatedXml);
        }
    }

    public static class SecurityManagerMode
    {
        internal static bool RimageMode;
        public static void SetRimageMode() => RimageMode = true;
    }

    public class SecurityContext
    {
        public static SecurityContext Instance { get; } = new SecurityContext();
        internal static bool CachingDisabled;
        int depth;
        XElement cached;
        public static void DisableSecurityCaching() => CachingDisabled = true;
        public void BeginTransaction() => depth++;
        public void EndTransaction() { if (--depth <= 0) { depth = 0; cached = null; } }
        XElement Settings => depth == 0 || CachingDisabled ? SecurityManager.Instance.Load() : cached ?? (cached = SecurityManager.Instance.Load());
        public bool HasPermissions(SecurityPermission permission, object a, object b, bool suppressLogging, bool interactive, object c) => SecurityManager.Granted(Settings, permission);
        public bool HasFilePermissions(string path, FileSystemPermission p, object a, bool suppressLogging, bool interactive, object c)
        {
            var s = Settings;
            if (!SecurityManager.IsEnabled(s)) return true;
            string full = Path.GetFullPath(path);
            return s.Elements("FilePermissions").Elements("Folder").Any(f => full.StartsWith(Path.GetFullPath((string)f.Attribute("Path")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.Ordinal) && ((FileSystemPermission)(int)f.Attribute("Permissions") & p) == p);
        }
    }
}
