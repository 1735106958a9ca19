// Stand-in for the native half's document database calls that ClrDatabaseSupport.NativeSupport.cs and Module1.DatabaseSetup.cs make: each document's connection manager (its setup XML and embedded-data flag), its native database setup, field names and record-set look-ups.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Seagull.Data.Core;
using Seagull.Data.TextFileClient;
using Seagull.Data.XmlSerialization;
using Seagull.Data.Configuration.Model.Transformers;

internal static class ClrDatabaseSupport
{
    internal enum HeaderRecordAvailability { Guess, Available, NotAvailable }
    internal enum LocalDbErrorCode { None, Success, NotInstalled, ConnectFailed }
}
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct DocumentDatabaseConnectionManager { }
[StructLayout(LayoutKind.Sequential)] internal struct DatabaseSetup { public ATL.cn setup; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DataSourceHandle { }

internal unsafe partial class Module1
{
    static readonly Dictionary<IntPtr, IntPtr> documentConnectionManagers = new Dictionary<IntPtr, IntPtr>(), documentDatabaseSetups = new Dictionary<IntPtr, IntPtr>();
    static IntPtr DocumentBlock(Dictionary<IntPtr, IntPtr> blocks, FormatDoc* d, int size)
    {
        lock (blocks)
        {
            if (!blocks.TryGetValue((IntPtr)d, out var p)) blocks[(IntPtr)d] = p = (IntPtr)@new((ulong)size);
            return p;
        }
    }
    internal static DocumentDatabaseConnectionManager* GetDocumentDatabaseConnectionManager(FormatDoc* d) => d == null ? null : (DocumentDatabaseConnectionManager*)DocumentBlock(documentConnectionManagers, d, sizeof(DatabaseConnectionManagerBase));
    internal static DatabaseConnectionManagerBase* GetOwningConnectionManager(ATL.cn* recordSetName, FormatDoc* d) => (DatabaseConnectionManagerBase*)GetDocumentDatabaseConnectionManager(d);
    internal static DatabaseConnectionManagerBase* GetOwningConnectionManager(ATL.CString* recordSetName, FormatDoc* d) => GetOwningConnectionManager((ATL.cn*)recordSetName, d);
    internal static ATL.cn* GetDataSourceSetup(DatabaseConnectionManagerBase* m) => &m->setup;
    internal static bool UseEmbeddedData(DatabaseConnectionManagerBase* m) => m->useEmbeddedData;
    internal static void HelperUpdateDocumentFromDataSourceSetup(DatabaseSetupData setup, ATL.cn* recordSetName, FormatDoc* d, bool useEmbeddedData)
    {
        fixed (char* xml = DbDataTransformer.DatabaseSetupDataToXml(setup)) anjc(GetDataSourceSetup((DatabaseConnectionManagerBase*)GetDocumentDatabaseConnectionManager(d)), xml);
    }
    internal static void HelperUpdateDocumentFromDataSourceSetup(DatabaseSetupData setup, ATL.CString* recordSetName, FormatDoc* d, bool useEmbeddedData) => HelperUpdateDocumentFromDataSourceSetup(setup, (ATL.cn*)recordSetName, d, useEmbeddedData);
    internal static bool HelperSetTextFileHeaderRecordParametersForCDSSCallbackUpdate(FormatDoc* d, DatabaseSetupData setup, RecordSetData recordSet, DatabaseConnectionData connection)
    {
        var builder = new TextFileDbConnectionStringBuilder(connection.ConnectionString);
        try { builder["FieldCount"] = File.ReadLines(builder.TryGetValue("PathName", out var path) ? path.ToString() : "").FirstOrDefault()?.Split(',').Length ?? 0; }
        catch (SystemException) { return false; }
        builder.FirstRecordIsHeader = true;
        connection.ConnectionString = builder.ToString();
        HelperUpdateDocumentFromDataSourceSetup(setup, (ATL.cn*)null, d, false);
        return true;
    }
    internal static DatabaseSetup* GetDocumentDatabaseSetup(FormatDoc* d) => (DatabaseSetup*)DocumentBlock(documentDatabaseSetups, d, sizeof(DatabaseSetup));
    internal static DatabaseSetupData GetNativeDatabaseSetup(DatabaseSetup* s) => (anpf((ATL.eu*)&s->setup) ? null : DbDataTransformer.XmlToDatabaseSetupData(new string(anjt((ATL.eu*)&s->setup)))) ?? new DatabaseSetupData();
    internal static RecordSetData FindRecordSetData(List<RecordSetData> recordSets, ATL.cn* name)
    {
        string wanted = new string(anjt((ATL.eu*)name));
        foreach (var r in recordSets ?? new List<RecordSetData>())
            if (r?.Name == wanted) return r;
            else if (r is MultiRecordSetData m && FindRecordSetData(m.RecordSets, name) is RecordSetData found) return found;
        return null;
    }
    internal static RecordSetData FindRecordSetData(List<RecordSetData> recordSets, ATL.CString* name) => FindRecordSetData(recordSets, (ATL.cn*)name);
    internal static void SetDataBuilderDocumentOwner(FormatDoc* d) => Seagull.Data.DataBuilder.DataBuilderDatabaseService.Instance.DocumentOwnerId = (IntPtr)d;
    internal static void NotifyDatabaseCacheUpdated(FormatDoc* d) => EngineCall("NotifyDatabaseCacheUpdated");
    internal static FieldName ConvertToFieldName(DbFieldName* f) => new FieldName { RecordSetName = new string(GetString((ATL.CSimpleString*)&f->recordSetName)), TableName = new string(GetString((ATL.CSimpleString*)&f->tableName)), ColumnName = new string(GetString((ATL.CSimpleString*)&f->columnName)) };
}
