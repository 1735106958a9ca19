// Stand-in for the data services (a server that can't be had): the server properties are read from DataServices.xml in the folder named by DATA_SERVICES_DIR (default under the user's application data); no file means no server, and then print logging is off; completed print logs are kept in memory.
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

internal static class SMsgDataServices
{
    public static readonly List<long> CompletedLogging = new List<long>();
    public static void CompleteLogging(long printId) => CompletedLogging.Add(printId);
    public static bool IsEnabled() => GetServerProperties() != null;
    public static XmlDataService GetServerProperties()
    {
        string path = Path.Combine(Environment.GetEnvironmentVariable("DATA_SERVICES_DIR") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DataServices"), "DataServices.xml");
        if (!File.Exists(path)) return null;
        var settings = XElement.Load(path).Element("Settings");
        return new XmlDataService { Settings = settings == null ? null : new XmlDataServiceSettings { SystemDbIsSetup = (bool?)settings.Element("SystemDbIsSetup") == true } };
    }
}
