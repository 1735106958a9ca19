// Stand-in for the printer-setup library's printing-features database: printer settings loaded from and saved to an XML file (folder from PRINTER_SETTINGS_DIR).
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
    public class PrinterSettingsPrinter { public PrinterRedirectionSettings RedirectionSettings { get; set; } = new PrinterRedirectionSettings(); }
    public class PrinterSettings
    {
        [XmlAttribute] public bool UsePrinterRedirection { get; set; }
        public List<PrinterSettingsPrinter> Printers { get; set; } = new List<PrinterSettingsPrinter>();
    }
    public static class PrintingFeaturesDatabase
    {
        static readonly XmlSerializer serializer = new XmlSerializer(typeof(PrinterSettings));
        static string FilePath => Path.Combine(Environment.GetEnvironmentVariable("PRINTER_SETTINGS_DIR") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PrinterSettings"), "PrinterSettings.xml");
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
        }
    }
}
