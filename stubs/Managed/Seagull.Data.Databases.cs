// Stand-in for the maker's database interfaces: per-connection quote characters, server name, credential-free connection strings and a table's column names (from the connection's schema), the shared credential cache, and Excel field names between the OLE DB form (# for .) and the CData form.
using System;
using System.Collections.Generic;
using System.Data.Common;
using Seagull.Data.Core;
using Seagull.Data.XmlSerialization;

namespace Seagull.Data.Databases
{
    public class DatabaseInterface
    {
        readonly DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
        public DatabaseInterface(DatabaseConnectionData connection)
        {
            try { builder.ConnectionString = connection.ConnectionString ?? ""; } catch (ArgumentException) { HasError = true; }
            bool backQuote = (connection.Type & (ConnectionType.MySql | ConnectionType.MariaDB)) != 0;
            bool doubleQuote = (connection.Type & (ConnectionType.Oracle | ConnectionType.OracleNative | ConnectionType.PostgreSQL | ConnectionType.DB2 | ConnectionType.Informix | ConnectionType.Firebird | ConnectionType.SapHana)) != 0;
            FieldStartQuoteChar = backQuote ? "`" : doubleQuote ? "\"" : "[";
            FieldEndQuoteChar = backQuote ? "`" : doubleQuote ? "\"" : "]";
        }
        public bool HasError { get; }
        public string FieldStartQuoteChar { get; }
        public string FieldEndQuoteChar { get; }
        public string ServerName { set => builder[builder.ContainsKey("Server") ? "Server" : "Data Source"] = value; }
        public string ConnectionStringWithoutCredentials
        {
            get
            {
                var copy = new DbConnectionStringBuilder { ConnectionString = builder.ConnectionString };
                foreach (var key in new[] { "User ID", "UID", "Password", "PWD" }) copy.Remove(key);
                return copy.ConnectionString;
            }
        }
        public void GetColumnNames(DbConnection connection, string table, out List<string> columns, out List<string> columnsWithNoConstraint, out string fieldType)
        {
            columns = new List<string>(); fieldType = null;
            try { foreach (System.Data.DataRow row in connection.GetSchema("Columns", new[] { null, null, table, null }).Rows) columns.Add((string)row["COLUMN_NAME"]); }
            catch (Exception e) { fieldType = e.Message; }
            columnsWithNoConstraint = new List<string>(columns);
        }
    }
    public static class ExcelCDataUtility
    {
        public static string ConvertOleDbFieldNameToCDataFormat(string name) => name.Replace('#', '.');
    }
    public static class DatabaseInterfaceFactory
    {
        public static DatabaseInterface CreateDatabaseInterface(DatabaseConnectionData connection, RecordSetData recordSet, bool open) => connection == null ? null : new DatabaseInterface(connection);
    }
}

namespace Seagull.Data
{
    public class DatabaseCredentialCacheSingleton
    {
        public static DatabaseCredentialCacheSingleton Instance { get; } = new DatabaseCredentialCacheSingleton();
        public readonly Dictionary<string, string> Credentials = new Dictionary<string, string>();
        public void CopyCredentials(string from, string to) { if (Credentials.TryGetValue(from ?? "", out var c)) Credentials[to] = c; }
    }
}

namespace Seagull.Data.Configuration.Model.Transformers
{
    public static class DbDataTransformer
    {
        static readonly System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(DatabaseSetupData));
        public static DatabaseSetupData XmlToDatabaseSetupData(string xml)
        {
            try { return (DatabaseSetupData)serializer.Deserialize(new System.IO.StringReader(xml)); }
            catch (InvalidOperationException) { return null; }
        }
        public static string DatabaseSetupDataToXml(DatabaseSetupData setup)
        {
            var writer = new System.IO.StringWriter();
            serializer.Serialize(writer, setup);
            return writer.ToString();
        }
    }
}
