// Stand-in for the maker's data services: the DataBuilder database service (in memory; LocalDB is not here, so it reports it not installed), the field-name cache service and the system database connection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Seagull.Data.XmlSerialization;

namespace Seagull.Data.DataBuilder
{
    public class DataBuilderDatabaseService
    {
        public static DataBuilderDatabaseService Instance { get; } = new DataBuilderDatabaseService();
        static readonly Regex from = new Regex(@"\b(?:FROM|JOIN)\s+(?:\[([^\]]+)\]|([^\s,;()]+))", RegexOptions.IgnoreCase);
        readonly HashSet<IntPtr> cacheUpdated = new HashSet<IntPtr>();
        public IntPtr DocumentOwnerId { get; set; }
        string localDbServerName;
        public unsafe bool RemoveTable(string name)
        {
            var setup = Module1.GetDataSourceSetupFromFormatDoc((FormatDoc*)DocumentOwnerId);
            bool removed = setup != null && RemoveTable(setup.RecordSets, name);
            if (removed) { Module1.HelperUpdateDocumentFromDataSourceSetup(setup, (ATL.cn*)null, (FormatDoc*)DocumentOwnerId, false); cacheUpdated.Add(DocumentOwnerId); }
            return removed;
        }
        static bool RemoveTable(List<RecordSetData> recordSets, string name)
        {
            if (recordSets == null) return false;
            bool removed = recordSets.RemoveAll(r => r != null && !(r is MultiRecordSetData) && SelectsFrom(r, name)) > 0;
            foreach (var m in recordSets.OfType<MultiRecordSetData>()) removed |= RemoveTable(m.RecordSets, name);
            return removed;
        }
        static bool SelectsFrom(RecordSetData r, string name) => from.Matches(r.SelectCommand?.Command ?? "").Cast<Match>().Any(t => string.Equals(t.Groups[1].Value + t.Groups[2].Value, name, StringComparison.OrdinalIgnoreCase));
        public bool GetCacheUpdatedForFormat() => cacheUpdated.Remove(DocumentOwnerId);
        public void CleanupDocumentConnections(bool all) => cacheUpdated.Remove(DocumentOwnerId);
        public void SetLocalDBServerName(string name) => localDbServerName = name;
        public SqlServer.LocalDbConnectError EnsureInstanceExistence(string serverName) => SqlServer.LocalDbConnectError.NotInstalled;
    }
}

namespace Seagull.Data.DataBuilder.SqlServer { public enum LocalDbConnectError { None, Success, NotInstalled, ConnectFailed } }

namespace Seagull.Data.RecordSet { [Flags] public enum GetFieldOption { } }

namespace Seagull.Data.FieldNameCacheService
{
    public class FormatFieldNameCacheService
    {
        public static FormatFieldNameCacheService Instance { get; } = new FormatFieldNameCacheService();
        public readonly Dictionary<IntPtr, HashSet<IntPtr>> UpdatedObjects = new Dictionary<IntPtr, HashSet<IntPtr>>();
        public bool HasUpdates(IntPtr document, IntPtr objectPointer, Seagull.Data.RecordSet.GetFieldOption options) => UpdatedObjects.TryGetValue(document, out var o) && o.Contains(objectPointer);
        public void ShutdownAllCachers(IntPtr document) { }
        public void ClearAllCaches(IntPtr document) => UpdatedObjects.Remove(document);
        public void StopCleanupTask() { }
    }
}

namespace Seagull.BtSystem.Client
{
    public class ServerStatelessConnection { public bool IsDbUpgradeRequired(string server) => false; }
}
