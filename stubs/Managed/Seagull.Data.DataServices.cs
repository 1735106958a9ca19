// Stand-in for the maker's data services: the DataBuilder database service (in memory; LocalDB is not here, so it reports it not installed), the field-name cache service and the system database connection.
using System;
using System.Collections.Generic;

namespace Seagull.Data.DataBuilder
{
    public class DataBuilderDatabaseService
    {
        public static DataBuilderDatabaseService Instance { get; } = new DataBuilderDatabaseService();
        public readonly Dictionary<IntPtr, HashSet<string>> Tables = new Dictionary<IntPtr, HashSet<string>>();
        readonly HashSet<IntPtr> cacheUpdated = new HashSet<IntPtr>();
        public IntPtr DocumentOwnerId { get; set; }
        string localDbServerName;
        public bool RemoveTable(string name)
        {
            bool removed = Tables.TryGetValue(DocumentOwnerId, out var t) && t.Remove(name);
            if (removed) cacheUpdated.Add(DocumentOwnerId);
            return removed;
        }
        public bool GetCacheUpdatedForFormat() => cacheUpdated.Remove(DocumentOwnerId);
        public void CleanupDocumentConnections(bool all) { Tables.Remove(DocumentOwnerId); cacheUpdated.Remove(DocumentOwnerId); }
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
