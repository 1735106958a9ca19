// Stand-in for the data services (a server that can't be had): the server properties are read from DataServices.xml in the folder named by DATA_SERVICES_DIR (default under the user's application data); no file means no server. Print jobs handed to it are kept in its monitor list; with no server print logging is off, and completed print logs are kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Seagull.BtSystem;

namespace Seagull.BtSystem
{
    internal class XmlDataServiceSettings { public bool SystemDbIsSetup { get; set; } }
    internal class XmlDataService { public XmlDataServiceSettings Settings { get; set; } }
}

internal static unsafe class SMsgDataServices
{
    public static readonly List<long> CompletedLogging = new List<long>();
    public static void CompleteLogging(long printId) => CompletedLogging.Add(printId);
    public static bool IsEnabled() => GetServerProperties() != null;
    internal static readonly System.Collections.Generic.List<(long PrintId, string Printer, string Format)> monitoredPrintJobs = new System.Collections.Generic.List<(long, string, string)>();
    public static void StartPrintJobMonitor(long originalPrintId, _GUID printJobGuid, char* printerName, char* realPrinterName, char* hostName, char* portName, char* modelName, char* printerComment, int spoolerId, _GUID formatGuid, char* formatPath, uint formatChecksum, char* dataServicesXml, bool printToFile, char* printToFileName, bool sendFormat) => monitoredPrintJobs.Add((originalPrintId, new string(printerName), new string(formatPath)));
    public static XmlDataService GetServerProperties()
    {
        string path = Path.Combine(Environment.GetEnvironmentVariable("DATA_SERVICES_DIR") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DataServices"), "DataServices.xml");
        if (!File.Exists(path)) return null;
        var settings = XElement.Load(path).Element("Settings");
        return new XmlDataService { Settings = settings == null ? null : new XmlDataServiceSettings { SystemDbIsSetup = (bool?)settings.Element("SystemDbIsSetup") == true } };
    }
}
