// Stand-in for the print router's client library (a server that can't be had): the router's client printers and print jobs kept in memory, and the monitor of a spooled job's events, which the spooler reports through JobStatusChanged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Seagull.Printing.PrintRouter.Client
{
    public class ClientPrinter { public int PaperSourceCount { get; set; } public int PaperCount { get; set; } }

    public class ClientPrintJob
    {
        public string Printer { get; set; }
        public string JobName { get; set; }
        public List<byte> PrintCode { get; } = new List<byte>();
        public List<int> Pages { get; } = new List<int>();
        public bool Complete { get; set; }
    }

    public static class ClientPrinting
    {
        public static readonly Dictionary<string, ClientPrinter> Printers = new Dictionary<string, ClientPrinter>(StringComparer.OrdinalIgnoreCase);
        public static readonly Dictionary<Guid, ClientPrintJob> Jobs = new Dictionary<Guid, ClientPrintJob>();
        public static bool IsPrintRouterClientPrinter(string printerName) => Printers.ContainsKey(printerName);
        public static bool SendClientPrintPrintCode(string printerName, string outputFileName, string printJobName, Guid printJobId) => Add(printerName, outputFileName, printJobName, printJobId) != null;
        public static bool StreamClientPrintPrintCode(string printerName, string outputFileName, string printJobName, Guid printJobId, int currentPage)
        {
            var job = Add(printerName, outputFileName, printJobName, printJobId);
            job?.Pages.Add(currentPage);
            return job != null;
        }
        static ClientPrintJob Add(string printerName, string outputFileName, string printJobName, Guid printJobId)
        {
            if (!IsPrintRouterClientPrinter(printerName) || !File.Exists(outputFileName)) return null;
            if (!Jobs.TryGetValue(printJobId, out var job)) Jobs[printJobId] = job = new ClientPrintJob { Printer = printerName, JobName = printJobName };
            job.PrintCode.AddRange(File.ReadAllBytes(outputFileName));
            return job;
        }
        public static bool WaitForPrintJobCompletion(Guid printJobId) => Jobs.TryGetValue(printJobId, out var job) && job.Complete;
        public static void SetPrintJobComplete(Guid printJobId) { if (Jobs.TryGetValue(printJobId, out var job)) job.Complete = true; }
        public static int GetPaperSourceCount(string printerName) => Printers.TryGetValue(printerName, out var p) ? p.PaperSourceCount : 0;
        public static int GetPaperCount(string printerName) => Printers.TryGetValue(printerName, out var p) ? p.PaperCount : 0;
    }

    public static unsafe class JobEventsMonitor
    {
        static bool initialized, wasInitialized, completed;
        public static string PrinterName { get; private set; }
        public static uint SpoolerId { get; private set; }
        public static ManualResetEvent CompletedEvent { get; } = new ManualResetEvent(false);
        public static string LastStatus { get; private set; }
        public static string LastStatusDescription { get; private set; }
        public static void Initialize(char* printerName, uint spoolerId)
        {
            Reset();
            PrinterName = new string(printerName);
            SpoolerId = spoolerId;
            initialized = wasInitialized = true;
        }
        public static void Reset()
        {
            initialized = completed = false;
            LastStatus = LastStatusDescription = null;
            CompletedEvent.Reset();
        }
        public static bool IsInitialized() => initialized;
        public static bool WasInitialized() => wasInitialized;
        public static bool IsCompleted() => completed;
        public static void JobStatusChanged(string printerName, uint spoolerId, string status, string description, bool done)
        {
            if (!initialized || spoolerId != SpoolerId || !string.Equals(printerName, PrinterName, StringComparison.OrdinalIgnoreCase)) return;
            LastStatus = status;
            LastStatusDescription = description;
            if (done) { completed = true; CompletedEvent.Set(); }
        }
    }
}
