// Stand-in for the maker's data-setup model (database setup, record sets, multi record sets, joins, connections, fields, aliases), serialized as XML, and its look-ups.
using System.Collections.Generic;
using System.Xml.Serialization;
using Seagull.Data.Core;

namespace Seagull.Data.XmlSerialization
{
    public class DatabaseSetupData
    {
        public List<DatabaseConnectionData> DatabaseConnections { get; set; } = new List<DatabaseConnectionData>();
        public List<RecordSetData> RecordSets { get; set; } = new List<RecordSetData>();
        public RecordSetData GetPrimaryRecordSetData() => RecordSets?.Find(r => r != null && r.Primary);
    }
    [XmlInclude(typeof(MultiRecordSetData))]
    public class RecordSetData
    {
        public string Name { get; set; }
        public string Connection { get; set; }
        public bool Primary { get; set; }
        public SelectCommandData SelectCommand { get; set; }
        public List<FieldData> LastKnownSchemaFieldList { get; set; }
        public List<AliasData> AliasList { get; set; }
    }
    public class MultiRecordSetData : RecordSetData
    {
        public List<RecordSetData> RecordSets { get; set; }
        public JoinData Join { get; set; }
        public List<JoinData> Joins { get; set; }
        public RecordsPerItemData RecordsPerItemData { get; set; }
    }
    public class SelectCommandData { public string Command { get; set; } public bool Custom { get; set; } }
    public class JoinData { public string Condition { get; set; } }
    public class RecordsPerItemData { public int Max { get; set; } }
    public class FieldData
    {
        public string Name { get; set; }
        public System.Data.DbType Type { get; set; }
        public string XmlRepeatingRule { get; set; }
        public string RepeatingRule { get; set; }
        public string SAPIDocConcatenation { get; set; }
        public string SAPIDocSelectionRule { get; set; }
    }
    public enum AliasType { None, TableName, FieldName, ExpressionOutput, LocalReference }
    public class AliasData { public AliasType Type { get; set; } public string Name { get; set; } public string Target { get; set; } }
    public class DatabaseConnectionData { public string Name { get; set; } public ConnectionType Type { get; set; } public string ConnectionString { get; set; } }
}

namespace Seagull.Data.XmlSerialization.XmlSerializationUtility
{
    public static class XmlSerializationUtility
    {
        public static DatabaseConnectionData GetDatabaseConnectionData(string name, List<DatabaseConnectionData> connections, out DatabaseErrorCode errorCode, out string errorMessage)
        {
            var found = connections?.Find(c => c != null && c.Name == name);
            errorCode = found == null ? DatabaseErrorCode.ConnectionNotFound : DatabaseErrorCode.Success;
            errorMessage = found == null ? $"Connection '{name}' not found." : "";
            return found;
        }
    }
    public static class MultiRecordSetDataExtensions
    {
        public static List<JoinData> GetJoinDatas(this MultiRecordSetData m) => m.Joins ?? (m.Join == null ? null : new List<JoinData> { m.Join });
    }
}
