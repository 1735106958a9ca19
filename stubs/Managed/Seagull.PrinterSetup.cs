// Stand-in for the printer-setup library's printing-features database: printer settings loaded from and saved to an XML file (folder from PRINTER_SETTINGS_DIR, or the file the start-up names); each printer lists its features, which the capability queries answer from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Seagull.PrinterSetup.PrinterSettingsConfiguration
{
    public class PrinterRedirectionSettings
    {
        [XmlAttribute] public bool RedirectOnPrinterInErrorState { get; set; }
        [XmlIgnore] public bool RedirectOnPrinterInErrorStateSpecified { get; set; }
        [XmlAttribute] public bool RedirectOnPrinterOffline { get; set; }
        [XmlIgnore] public bool RedirectOnPrinterOfflineSpecified { get; set; }
        [XmlAttribute] public bool RedirectOnPrinterQueuePaused { get; set; }
        [XmlIgnore] public bool RedirectOnPrinterQueuePausedSpecified { get; set; }
    }
    public class PrinterSettingsPrinter
    {
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public string Model { get; set; }
        [XmlAttribute] public string Features { get; set; } = "";
        [XmlAttribute] public int VerifierInstanceID { get; set; }
        [XmlAttribute] public int BatchSize { get; set; }
        public PrinterRedirectionSettings RedirectionSettings { get; set; } = new PrinterRedirectionSettings();
    }
    public class PrinterSettings
    {
        [XmlAttribute] public bool UsePrinterRedirection { get; set; }
        public List<PrinterSettingsPrinter> Printers { get; set; } = new List<PrinterSettingsPrinter>();
    }
    public static class PrintingFeaturesDatabase
    {
        static readonly XmlSerializer serializer = new XmlSerializer(typeof(PrinterSettings));
        internal static string settingsFile;
        static string FilePath => settingsFile ?? Path.Combine(Environment.GetEnvironmentVariable("PRINTER_SETTINGS_DIR") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PrinterSettings"), "PrinterSettings.xml");
        public static PrinterSettings PrinterSettings { get; private set; }
        public static void Reload()
        {
            if (!File.Exists(FilePath)) { PrinterSettings = null; return; }
            using (var f = File.OpenRead(FilePath)) PrinterSettings = (PrinterSettings)serializer.Deserialize(f);
        }
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            using (var f = File.Create(FilePath)) serializer.Serialize(f, PrinterSettings);
            DefaultPrinterSetupUtility.Changed();
        }
        internal static PrinterSettingsPrinter Find(string printer, string model, string feature) => PrinterSettings?.Printers.Find(p => (p.Name == printer || model != null && p.Model == model) && Array.IndexOf(p.Features.Split(' '), feature) >= 0);
        internal static bool Has(string printer, string model, string feature) => Find(printer, model, feature) != null;
        public static bool IsThermalPrinter(string printer, string model) => Has(printer, model, "Thermal");
        public static bool IsCDPrinter(string printer, string model) => Has(printer, model, "CD");
        public static bool IsPagePrinter(string printer, string model) => Has(printer, model, "Page");
        public static bool IsRollPrinter(string printer, string model) => Has(printer, model, "Roll");
        public static bool IsCardPrinter(string printer, string model) => Has(printer, model, "Card");
        public static bool IsCopyIncapablePrinter(string printer, string model) => Has(printer, model, "CopyIncapable");
        public static bool IgnoreReportedPageSizes(string printer, string model) => Has(printer, model, "IgnoreReportedPageSizes");
        public static bool NewDeviceContextNeeded(string printer, string model) => Has(printer, model, "NewDeviceContext");
        public static bool IsEPDIPrinterModel(string model) => Has(null, model, "EPDI");
        public static bool ForceUseLeadTools(string model) => Has(null, model, "LeadTools");
        public static bool GetDotSizeNeedsResIndex(string model) => Has(null, model, "DotSizeNeedsResIndex");
        public static bool IsPrinterMarkedAsPreventUsage(string printer) => Has(printer, null, "PreventUsage");
        public static int GetVerifierInstanceID(string printer) => PrinterSettings?.Printers.Find(p => p.Name == printer)?.VerifierInstanceID ?? 0;
    }
    public static class BartenderData
    {
        public static void Initialize(string btwprnFileName, string printerSettingsFileName) { PrintingFeaturesDatabase.settingsFile = printerSettingsFileName; PrintingFeaturesDatabase.Reload(); }
    }
}

namespace Seagull.PrinterSetup
{
    using Seagull.PrinterSetup.PrinterSettingsConfiguration;
    public static class PrinterRedirectionUtility
    {
        public static bool IsPrinterFailover(string printer, PrinterSettings settings)
        {
            settings = settings ?? PrintingFeaturesDatabase.PrinterSettings;
            var r = settings?.Printers.Find(p => p.Name == printer)?.RedirectionSettings;
            return settings != null && settings.UsePrinterRedirection && r != null && (r.RedirectOnPrinterInErrorState || r.RedirectOnPrinterOffline || r.RedirectOnPrinterQueuePaused);
        }
    }
    public static class DefaultPrinterSetupUtility
    {
        static IntPtr callback;
        public static void StartWatchingPrinterSettingsRegistry(IntPtr onChange) => callback = onChange;
        public static void StopWatchingPrinterSettingsRegistry() => callback = IntPtr.Zero;
        internal static void Changed() { if (callback != IntPtr.Zero) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Action>(callback)(); }
    }
}
