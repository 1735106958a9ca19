// Stand-in for the maker's data core: record sets, field names, their parser and join conditions, connection kinds, error codes, operators, the SQL select parser and its queries, localizable column names (Field N, wildcard __field__N) and the per-kind databases.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Seagull.Data.Core
{
    [Flags]
    public enum ConnectionType
    {
        Automatic = 0, TextFile = 1 << 0, Xml = 1 << 1, Json = 1 << 2, SqlServer = 1 << 3, Access = 1 << 4, Access2007 = 1 << 5,
        Excel = 1 << 6, Excel2007 = 1 << 7, Informix = 1 << 8, Oracle = 1 << 9, OracleNative = 1 << 10, SapMaestro = 1 << 11,
        MySql = 1 << 12, Firebird = 1 << 13, OleDb = 1 << 14, Odbc = 1 << 15, DB2 = 1 << 16, UDL = 1 << 17, PostgreSQL = 1 << 18,
        MariaDB = 1 << 19, DataBuilder = 1 << 20, Integration = 1 << 21, MongoDB = 1 << 22, Neo4j = 1 << 23, FileMaker = 1 << 24, SapHana = 1 << 25
    }
    public enum DatabaseErrorCode { Success, ConnectionNotFound }

    public class RecordSet { }

    public abstract class QuotedNameBase { public abstract string Name { get; } }
    public class FieldName : QuotedNameBase
    {
        public FieldName() { }
        public FieldName(string recordSetName, string tableName, string columnName, char startQuote, char endQuote)
        {
            RecordSetName = recordSetName; TableName = tableName; ColumnName = columnName;
            FieldStartQuoteChar = startQuote.ToString(); FieldEndQuoteChar = endQuote.ToString();
        }
        public override string Name => ColumnName;
        public string FieldStartQuoteChar { get; set; } = "[";
        public string FieldEndQuoteChar { get; set; } = "]";
        public string DisplayableColumnName => LocalizationUtility.ConvertWildcardNamesToLocalized(ColumnName);
        public string FullyQualifiedWithQuotesEscaped => string.Join(".", new[] { RecordSetName, TableName, ColumnName }.Where(n => !string.IsNullOrEmpty(n)).Select(n => FieldStartQuoteChar + n.Replace(FieldEndQuoteChar, FieldEndQuoteChar + FieldEndQuoteChar) + FieldEndQuoteChar));
        public FieldName ShallowCopy() => (FieldName)MemberwiseClone();
        public static string GenerateLocalizableColumnName(int position) => LocalizationUtility.WildcardPrefix + position;
        public string RecordSetName { get; set; }
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public bool HasPrimaryKey { get; set; }
        public bool IsPrimaryKey { get; set; }
        public bool SupportsDataUpdate { get; set; }
        public bool HasWritePermissions { get; set; }
        public bool CompareAvailable(FieldName other)
        {
            if (other == null || !Same(ColumnName, other.ColumnName)) return false;
            bool Part(string a, string b) => string.IsNullOrEmpty(a) || string.IsNullOrEmpty(b) || Same(a, b);
            return Part(TableName, other.TableName) && Part(RecordSetName, other.RecordSetName);
        }
        static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    }

    public static class DatabaseParser
    {
        public static FieldName ParseFieldName(string text, string startQuote, string endQuote) => ParseFieldName(text, startQuote, endQuote, out var f) ? f : null;
        public static FieldName ParseBracketedFieldName(string text) => ParseFieldName(text, "[", "]");
        public static bool ParseFieldName(string text, string startQuote, string endQuote, out FieldName fieldName)
        {
            fieldName = null;
            var parts = new List<string>();
            int i = 0;
            while (text != null && i <= text.Length)
            {
                var part = new StringBuilder();
                if (!string.IsNullOrEmpty(startQuote) && !string.IsNullOrEmpty(endQuote) && string.CompareOrdinal(text, i, startQuote, 0, startQuote.Length) == 0)
                {
                    for (i += startQuote.Length; ; i += endQuote.Length)
                    {
                        int end = text.IndexOf(endQuote, i, StringComparison.Ordinal);
                        if (end < 0) return false;
                        part.Append(text, i, end - i);
                        i = end + endQuote.Length;
                        if (string.CompareOrdinal(text, i, endQuote, 0, endQuote.Length) != 0) break;
                        part.Append(endQuote);
                    }
                }
                else
                {
                    int dot = text.IndexOf('.', i);
                    int end = dot < 0 ? text.Length : dot;
                    part.Append(text, i, end - i);
                    i = end;
                }
                if (part.Length == 0) return false;
                parts.Add(part.ToString());
                if (i == text.Length) break;
                if (text[i] != '.') return false;
                i++;
            }
            if (parts.Count == 0) return false;
            fieldName = new FieldName { ColumnName = parts[parts.Count - 1], TableName = parts.Count > 1 ? string.Join(".", parts.GetRange(0, parts.Count - 1)) : null, FieldStartQuoteChar = startQuote, FieldEndQuoteChar = endQuote };
            return true;
        }
        static readonly Regex join = new Regex(@"^\s*(.+?)\s*(<>|<=|>=|=|<|>)\s*(.+?)\s*$");
        public static bool ParseJoinCondition(string text, char startQuote, char endQuote, out FieldName left, out FieldName right, ref DbOperator op)
        {
            left = right = null;
            var m = join.Match(text ?? "");
            if (!m.Success || !ParseFieldName(m.Groups[1].Value, startQuote.ToString(), endQuote.ToString(), out left) || !ParseFieldName(m.Groups[3].Value, startQuote.ToString(), endQuote.ToString(), out right) || left.TableName == null || right.TableName == null) return false;
            foreach (var f in new[] { left, right })
            {
                int dot = f.TableName.IndexOf('.');
                f.RecordSetName = dot < 0 ? f.TableName : f.TableName.Substring(0, dot);
                f.TableName = dot < 0 ? null : f.TableName.Substring(dot + 1);
            }
            op = (DbOperator)Array.IndexOf(DatabaseSupport.DbOperatorStrings, m.Groups[2].Value);
            return true;
        }
    }

    public static class LocalizationUtility
    {
        internal const string WildcardPrefix = "__field__", LocalizedPrefix = "Field ";
        public static string ExtractLocalizedNamePrefix(string name) => name?.TrimEnd('0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
        public static string ExtractNumericSuffix(string name) => name?.Substring(ExtractLocalizedNamePrefix(name).Length);
        public static string ConvertWildcardNamesToLocalized(string text) => text == null ? null : Regex.Replace(text, WildcardPrefix + "([0-9]+)", LocalizedPrefix + "$1");
        public static string ConvertLocalizedColumnNameToWildcardName(string name) => name == null ? null : Regex.Replace(name, "^" + LocalizedPrefix + "([0-9]+)$", WildcardPrefix + "$1");
    }

    public enum DbOperator { IsEqualTo, IsNotEqualTo, IsLessThan, IsLessThanOrEqualTo, IsGreaterThan, IsGreaterThanOrEqualTo, IsNull, IsNotNull, IsEmpty, IsNotEmpty, IsTrue, IsFalse, IsGreaterThanFieldValue, IsGreaterThanOrEqualToFieldValue }
    public static class DatabaseSupport
    {
        public static readonly string[] DbOperatorStrings = { "=", "<>", "<", "<=", ">", ">=", "IS NULL", "IS NOT NULL", "= ''", "<> ''", "= TRUE", "= FALSE", ">", ">=" };
    }
    public class QueryDataInfo
    {
        public string OpenBrace { get; set; } = "";
        public DbOperator Operator { get; set; }
        public FieldName FieldName { get; set; }
    }

    public class SqlParserComponents
    {
        public enum ParsingOptions { ParseAll, ParseOnlyForSelect }
        public SqlParserComponents(string sqlStatement, object context, int options, string fieldStartQuote, string fieldEndQuote, bool allowDuplicates)
        {
            SqlStatement = sqlStatement;
            AllowDuplicates = allowDuplicates;
        }
        public string SqlStatement { get; }
        public ParsingOptions ParseOptions { get; set; }
        public bool AllowDuplicates { get; set; }
        public List<QueryDataInfo> Queries { get; } = new List<QueryDataInfo>();
    }
}

namespace Seagull.Data.Core.DataAccess
{
    public class Database
    {
        static readonly Regex select = new Regex(@"^\s*SELECT\s+(?:(DISTINCT|ALL)\s+)?[^;\s][^;]*?\s+FROM\s+[^;]+?\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        public bool ParseSelectStatement(Seagull.Data.Core.SqlParserComponents components, out Exception exception)
        {
            var match = select.Match(components.SqlStatement ?? "");
            exception = match.Success ? null : new FormatException("The statement is not a single SELECT statement.");
            return match.Success;
        }
    }
    public static class DatabaseFactory
    {
        public static Database CreateDatabase(Seagull.Data.Core.ConnectionType type) => type == Seagull.Data.Core.ConnectionType.Automatic ? null : new Database();
    }
}
