// Stand-in for the security-settings service and its client: an in-process store that keeps the settings document in SecuritySettings.xml, in the folder named by SECURITY_SETTINGS_DIR (default under the user's application data).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Seagull.Services.SecuritySettings.Contracts;

namespace Seagull.Services.SecuritySettings.Contracts
{
    internal enum SecurityApplication { }
    internal enum SecurityPermission { }
    [Flags] internal enum FileSystemPermission { }
    internal class EncryptionKey { public string Name { get; set; } }
}

namespace Seagull.Services.SecuritySettings.Client
{
    internal class SecurityManager
    {
        public static SecurityManager Instance { get; } = new SecurityManager();
        internal static string SettingsPath => Path.Combine(Environment.GetEnvironmentVariable("SECURITY_SETTINGS_DIR") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SecuritySettings"), "SecuritySettings.xml");
        internal XElement Load() => File.Exists(SettingsPath) ? XElement.Load(SettingsPath) : new XElement("SecuritySettings");
        readonly List<IntPtr> parentWindows = new List<IntPtr>();
        internal IReadOnlyList<IntPtr> ParentWindows => parentWindows;
        public bool IsSecurityEnabled() => IsEnabled(Load());
        internal static bool IsEnabled(XElement s) => (bool?)s.Element("Security")?.Attribute("SecurityEnabled") == true;
        internal static bool Granted(XElement s, SecurityPermission p) => !IsEnabled(s) || s.Elements("Permissions").Elements("Permission").Any(e => (int?)e.Attribute("Id") == (int)p);
        public bool GetEncryptLabelFormats() => IsSecurityEnabled() && (bool?)Load().Element("EncryptWhenSaving") == true;
        public ReadOnlyCollection<EncryptionKey> GetFormatEncryptionKeys() => Load().Element("EncryptionKeys")?.Elements("Key").Select(e => new EncryptionKey { Name = (string)e.Attribute("Name") }).ToList().AsReadOnly();
        public bool HasPotentialPermission(SecurityPermission p, bool ignoreLoginOverride) => Granted(Load(), p) || !ignoreLoginOverride && AllowLoginOverride();
        public void RefreshEditionInformation() { }
        public bool AllowLoginOverride() => IsSecurityEnabled() && (bool?)Load().Element("Security")?.Attribute("AllowLoginOverride") == true;
        public void AddParentWindowToStack(IntPtr window) => parentWindows.Add(window);
        public void RemoveParentWindow(IntPtr window) => parentWindows.Remove(window);
    }

    internal static class SecurityManagerMode
    {
        internal static bool RimageMode;
        public static void SetRimageMode() => RimageMode = true;
    }

    internal class SecurityContext
    {
        public static SecurityContext Instance { get; } = new SecurityContext();
        internal static bool CachingDisabled;
        int depth;
        XElement cached;
        public static void DisableSecurityCaching() => CachingDisabled = true;
        public void BeginTransaction() => depth++;
        public void EndTransaction() { if (--depth <= 0) { depth = 0; cached = null; } }
        XElement Settings => depth == 0 || CachingDisabled ? SecurityManager.Instance.Load() : cached ?? (cached = SecurityManager.Instance.Load());
        public bool HasPermissions(SecurityPermission p, object user, object context, bool suppressLogging, bool interactive, object owner) => SecurityManager.Granted(Settings, p);
        public bool HasFilePermissions(string path, FileSystemPermission p, object user, bool suppressLogging, bool interactive, object owner)
        {
            var s = Settings;
            if (!SecurityManager.IsEnabled(s)) return true;
            string full = Path.GetFullPath(path);
            return s.Elements("FilePermissions").Elements("Folder").Any(f => full.StartsWith(Path.GetFullPath((string)f.Attribute("Path")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.Ordinal) && ((FileSystemPermission)(int)f.Attribute("Permissions") & p) == p);
        }
    }
}
