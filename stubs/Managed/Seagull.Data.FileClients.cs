// Stand-in for the maker's file data clients (text, JSON and XML files): their key=value; connection strings and the text-file reader type.
using System;
using System.Data.Common;

namespace Seagull.Data.TextFileClient
{
    public enum FieldSeparatorType { }
    public class TextFileDbDataReader { }
    public class TextFileDbConnectionStringBuilder : DbConnectionStringBuilder
    {
        public TextFileDbConnectionStringBuilder(string connectionString) { ConnectionString = connectionString ?? ""; }
        bool Flag(string key) => TryGetValue(key, out var v) && Convert.ToBoolean(v);
        public string PathName { set => this["PathName"] = value; }
        public bool FirstRecordIsHeader { get => Flag("FirstRecordIsHeader"); set => this["FirstRecordIsHeader"] = value; }
        public bool UseLastKnownSchema { set => this["UseLastKnownSchema"] = value; }
        public bool UsingLocalizableFieldNames => Flag("UsingLocalizableFieldNames");
        public int FieldCount => TryGetValue("FieldCount", out var v) ? Convert.ToInt32(v) : 0;
        public FieldSeparatorType FieldSeparation { set => this["FieldSeparation"] = (int)value; }
    }
}

namespace Seagull.Data.JsonDatabaseClient
{
    public class JsonDbConnectionStringBuilder : DbConnectionStringBuilder
    {
        public JsonDbConnectionStringBuilder(string connectionString) { ConnectionString = connectionString ?? ""; }
        public string PathName { set => this["PathName"] = value; }
    }
}

namespace Seagull.Data.XMLFileClient
{
    public class XMLFileDbConnectionStringBuilder : DbConnectionStringBuilder
    {
        public XMLFileDbConnectionStringBuilder(string connectionString) { ConnectionString = connectionString ?? ""; }
        public string PathName { set => this["PathName"] = value; }
    }
}
