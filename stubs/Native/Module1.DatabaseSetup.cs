// Stand-in for the native half's calls that Module1.DatabaseSetup.cs makes: configuration info, record-set bridge, setup storage, text-file connection building, the security check.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Seagull.Data.Core;
using Seagull.Data.TextFileClient;
using Seagull.Data.XmlSerialization;

[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct IRecordSetBridge { }
[StructLayout(LayoutKind.Sequential, Size = 56)] internal struct RecordSetBridge { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DbRecordSetOptions { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct OrderedMapStringToPtr { }

internal unsafe partial class Module1
{
    internal static void zqi(List<JoinData> joins, List<RecordSetData> recordSets, List<DatabaseConnectionData> connections) => EngineCall($"zqi {joins.Count}");
    internal static void ApplyDatabaseSetup(FormatDoc* d, DatabaseSetupData setup, bool b) => HelperUpdateDocumentFromDataSourceSetup(setup, (ATL.cn*)null, d, b);
    internal static void ztn(ref DatabaseConnectionData connection, ref List<DatabaseConnectionData> connections, ATL.cn* dataFileName, ATL.cn* embeddedData, int delimitationType, bool useFieldNameFromFirstRecord, ATL.cn* delimiter, int headerRecordNumber, ATL.cn* connectionName)
    {
        var builder = new TextFileDbConnectionStringBuilder("") { PathName = new string(anjt((ATL.eu*)dataFileName)), FieldSeparation = (FieldSeparatorType)delimitationType, FirstRecordIsHeader = useFieldNameFromFirstRecord };
        if (!anpf((ATL.eu*)embeddedData)) builder["EmbeddedData"] = new string(anjt((ATL.eu*)embeddedData));
        if (!anpf((ATL.eu*)delimiter)) builder["Delimiter"] = new string(anjt((ATL.eu*)delimiter));
        builder["HeaderRecordNumber"] = headerRecordNumber;
        connection.Name = new string(anjt((ATL.eu*)connectionName));
        connection.Type = ConnectionType.TextFile;
        connection.ConnectionString = builder.ToString();
    }
    internal static void ztq(RecordSetData recordSet, List<DatabaseConnectionData> connections, DbConfigurationInfo* info) => info->recordSetCount++;
    internal static void apib(DbConfigurationInfo* info) => *info = default;
    internal static void apia(DbConfigurationInfo* info, bool multi) => info->multiRecordSet = multi;
    internal static void apie(DbConfigurationInfo* info, int max) => info->maxRecordsPerItem = max;
    internal static void apir(FormatDoc* d) => EngineCall("apir");
    internal static void apiq(DatabaseConnectionManagerBase* m) => EngineCall("apiq");
    internal static RecordSetBridge* aavf(RecordSetBridge* b, FormatDoc* d, DbRecordSetOptions* options, ATL.cn* configuration, OrderedMapStringToPtr* variables) => b;
    internal static bool apiu(bool b, SSecurityCenterSupport.InteractiveType interactive, bool suppressLogging) => !securityCenterDenies;
}
