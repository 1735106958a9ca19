/*
 * Exercises the data-source helpers on Module1 against native FormatDoc and CString objects built
 * from managed setup data. The helpers at the top turn managed strings into native CStrings, build
 * a DatabaseSetupData with one connection named Conn, and push that setup into a fresh document.
 * Each test then calls a Module1 helper and reads the result back, often as the document's stored
 * connection string. Module1.engineCalls and FormatFieldNameCacheService.Instance are shared
 * across the process, so a test clears or sets them right before asserting on them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seagull.Data.Core;
using Seagull.Data.FieldNameCacheService;
using Seagull.Data.XmlSerialization;
using Xunit;
using Header = ClrDatabaseSupport.HeaderRecordAvailability;

public unsafe class ClrDatabaseSupportNativeSupportTests
{
    /// <summary>
    /// Allocates an 8-byte native object with Module1.@new and passes the pinned characters of s to
    /// Module1.anjc. The pin lasts only for that call.
    /// </summary>
    internal static ATL.CString* Str(string s)
    {
        var p = (ATL.CString*)Module1.@new(8);
        fixed (char* c = s) Module1.anjc((ATL.cn*)p, c);
        return p;
    }
    /// <summary>
    /// With no field names, LastKnownSchemaFieldList is left null rather than empty. That gives a
    /// record set with no cached schema, such as B in RecordSetTree, where field lookups return
    /// false.
    /// </summary>
    internal static RecordSetData Rs(string name, string connection = "Conn", params string[] fields) =>
        new RecordSetData { Name = name, Connection = connection, Primary = true, LastKnownSchemaFieldList = fields.Length == 0 ? null : fields.Select(f => new FieldData { Name = f }).ToList() };
    /// <summary>
    /// The single connection is always named Conn, matching the default connection of Rs, so record
    /// sets built with defaults resolve to it.
    /// </summary>
    internal static DatabaseSetupData Setup(ConnectionType type, string connectionString, params RecordSetData[] recordSets) => new DatabaseSetupData
    {
        DatabaseConnections = { new DatabaseConnectionData { Name = "Conn", Type = type, ConnectionString = connectionString } },
        RecordSets = new List<RecordSetData>(recordSets)
    };
    /// <summary>
    /// Passing null skips the setup push and yields a document with no data source setup. Tests use
    /// it for the empty cases: a field count of 0 and no cached field names.
    /// </summary>
    internal static FormatDoc* Doc(DatabaseSetupData setup)
    {
        var doc = (FormatDoc*)Module1.@new(8);
        if (setup != null) Module1.HelperUpdateDocumentFromDataSourceSetup(setup, (ATL.cn*)null, doc, false);
        return doc;
    }
    /// <summary>
    /// Reads back the first connection of the setup held by the document, so the tests can check
    /// how a setter rewrote the connection string.
    /// </summary>
    static string ConnectionString(FormatDoc* doc) => Module1.GetDataSourceSetupFromFormatDoc(doc).DatabaseConnections[0].ConnectionString;

    [Fact]
    public void ResolveFieldNameAlias()
    {
        // A table alias maps the name T to the real table Orders; the column Qty passes through
        // unchanged.
        var aliases = new List<AliasData> { new AliasData { Type = AliasType.TableName, Name = "T", Target = "Orders" } };
        // start and end are the bracket delimiters, passed by ref to every resolve call.
        string table = null, field = null, start = "[", end = "]";
        Assert.True(Module1.HelperResolveFieldNameAlias(aliases, "T", "Qty", ref table, ref field, ref start, ref end));
        Assert.Equal(("Orders", "Qty"), (table, field));

        // A field alias target holds both parts in brackets; with the delimiters [ and ],
        // "[Orders].[Quantity]" splits into table Orders and column Quantity.
        aliases.Add(new AliasData { Type = AliasType.FieldName, Name = "Q", Target = "[Orders].[Quantity]" });
        var name = new FieldName { TableName = "T", ColumnName = "Q" };
        Assert.True(Module1.ResolveFieldNameAlias(aliases, name, ref start, ref end));
        Assert.Equal(("Orders", "Quantity"), (name.TableName, name.ColumnName));

        // The table is already a real name here, and the column alias Q still resolves.
        name = new FieldName { TableName = "Orders", ColumnName = "Q" };
        Assert.True(Module1.ResolveFieldNameAlias(aliases, name, ref start, ref end));
        Assert.Equal("Quantity", name.ColumnName);

        // When no alias matches, the call returns false and leaves both parts of the name as they
        // were.
        name = new FieldName { TableName = "Other", ColumnName = "Qty" };
        Assert.False(Module1.ResolveFieldNameAlias(aliases, name, ref start, ref end));
        Assert.Equal(("Other", "Qty"), (name.TableName, name.ColumnName));
    }

    [Fact]
    public void TextFileDataSource()
    {
        string csv = System.IO.Path.GetTempFileName();
        // The file has four columns, while the connection string below claims FieldCount=3, so the
        // tests can tell a stored count from one read from the file.
        System.IO.File.WriteAllText(csv, "Id,Qty,Price,Name\n1,2,3,x\n");
        var doc = Doc(Setup(ConnectionType.TextFile, $"PathName={csv};FirstRecordIsHeader=True;FieldCount=3", Rs("RS")));
        var rs = Str("RS");
        Assert.True(Module1.HelperGetTextFileUseHeader(doc, rs));
        // With the header flag already in the connection string, the stored count of 3 is reported
        // and the file is not consulted.
        Assert.Equal(3, Module1.HelperGetTextFileFieldCount(doc, rs));

        Module1.HelperSetDelimiter(doc, rs, 2);
        Assert.Contains("FieldSeparation=2", ConnectionString(doc), StringComparison.OrdinalIgnoreCase);
        // The value 12 is not taken, so FieldSeparation keeps the earlier value 2.
        Module1.HelperSetDelimiter(doc, rs, 12);
        Assert.Contains("FieldSeparation=2", ConnectionString(doc), StringComparison.OrdinalIgnoreCase);

        // NotAvailable clears the header flag and writes UseLastKnownSchema=False; Guess writes it
        // back as True.
        Module1.HelperSetTextFileUseHeader(doc, rs, Header.NotAvailable);
        Assert.False(Module1.HelperGetTextFileUseHeader(doc, rs));
        Assert.Contains("UseLastKnownSchema=False", ConnectionString(doc), StringComparison.OrdinalIgnoreCase);
        Module1.HelperSetTextFileUseHeader(doc, rs, Header.Guess);
        Assert.Contains("UseLastKnownSchema=True", ConnectionString(doc), StringComparison.OrdinalIgnoreCase);

        // Turning the header on in a new document is left to the native callback, which reads the field count from the file.
        Module1.HelperSetTextFileUseHeader(doc, rs, Header.Available);
        Assert.True(Module1.HelperGetTextFileUseHeader(doc, rs));
        // After Available, the count comes from the file's header line (Id, Qty, Price, Name),
        // giving 4 and not the stored 3.
        Assert.Equal(4, Module1.HelperGetTextFileFieldCount(doc, rs));
        // The path points at a file that does not exist, so Available cannot read a header and the
        // flag stays off.
        var missing = Doc(Setup(ConnectionType.TextFile, $"PathName={csv}.none", Rs("RS")));
        Module1.HelperSetTextFileUseHeader(missing, rs, Header.Available);
        Assert.False(Module1.HelperGetTextFileUseHeader(missing, rs));
        ((DatabaseConnectionManagerBase*)Module1.GetDocumentDatabaseConnectionManager(missing))->useEmbeddedData = true;
        Module1.HelperSetTextFileUseHeader(missing, rs, Header.Available);
        Assert.True(Module1.HelperGetTextFileUseHeader(missing, rs));
        System.IO.File.Delete(csv);

        // A SqlServer connection with the same keys still reports no header, so the header flag is
        // read only for text-file connections.
        var sql = Doc(Setup(ConnectionType.SqlServer, "FirstRecordIsHeader=True;FieldCount=3", Rs("RS")));
        Assert.False(Module1.HelperGetTextFileUseHeader(sql, rs));
        Assert.Equal(0, Module1.HelperGetTextFileFieldCount(Doc(null), rs));
    }

    [Fact]
    public void ReplaceDataFilePath()
    {
        // All three strings start with a path and an EmbeddedData key.
        string text = "PathName=a;EmbeddedData=x", json = text, xml = text, keep = text;
        Module1.HelperSetNewFilePathName(ref text, Str("b"));
        Module1.HelperSetNewJsonFilePathName(ref json, Str("b"));
        Module1.HelperSetNewXmlFilePathName(ref xml, Str("b"));
        // Setting a new path drops the EmbeddedData key in the text, JSON and XML variants alike.
        Assert.All(new[] { text, json, xml }, s => Assert.Equal("PathName=b", s, ignoreCase: true));
        // An empty new path clears PathName but leaves EmbeddedData in place.
        Module1.HelperSetNewFilePathName(ref keep, Str(""));
        Assert.Equal("PathName=;EmbeddedData=x", keep, ignoreCase: true);
    }

    [Fact]
    public void RecordSetTree()
    {
        // a has one cached field, b has no schema and sits on the @inline connection, and c is on
        // C2.
        RecordSetData a = Rs("A", "C1", "[Orders].[Qty]"), b = Rs("B", "@inline"), c = Rs("C", "C2");
        // The nested set holds a null entry. Flattening skips it and walks depth-first, giving a,
        // b, c.
        var inner = new MultiRecordSetData { RecordSets = new List<RecordSetData> { b, null } };
        var multi = new MultiRecordSetData { Primary = true, RecordSets = new List<RecordSetData> { a, inner, c } };
        var setup = new DatabaseSetupData { RecordSets = { multi } };
        Assert.Equal(new[] { a, b, c }, Module1.HelperGetRecordSetDataFlatList(setup));
        Assert.Empty(Module1.HelperGetRecordSetDataFlatList(new DatabaseSetupData()));

        var join = new JoinData();
        multi.Join = join;
        // A single Join is returned wrapped in a one-element list.
        Assert.Equal(new[] { join }, Module1.GetJoins(setup));
        multi.Joins = new List<JoinData> { new JoinData() };
        // Once a Joins list is present it takes precedence and is returned as the same instance.
        Assert.Same(multi.Joins, Module1.GetJoins(setup));
        // A setup with no multi-record set has no joins, and the result is null, not an empty
        // list.
        Assert.Null(Module1.GetJoins(new DatabaseSetupData { RecordSets = { a } }));

        Assert.True(Module1.IsFileBasedConnection(new DatabaseConnectionData { Type = ConnectionType.Json }));
        Assert.False(Module1.IsFileBasedConnection(new DatabaseConnectionData { Type = ConnectionType.SqlServer }));
        // A null connection is treated as not file-based instead of throwing.
        Assert.False(Module1.IsFileBasedConnection(null));

        // Table and column are matched without regard to case, so qty matches the cached Qty.
        Assert.True(Module1.RecordSetHasField(setup, Str("A"), Str("Orders"), Str("qty")));
        // An empty table name matches a column in any table.
        Assert.True(Module1.RecordSetHasField(setup, Str("A"), Str(""), Str("Qty")));
        Assert.False(Module1.RecordSetHasField(setup, Str("A"), Str("Other"), Str("Qty")));
        // B has no cached schema, so no field is found.
        Assert.False(Module1.RecordSetHasField(setup, Str("B"), Str(""), Str("Qty")));
        Assert.True(Module1.RecordSetHasField(Doc(setup), Str("A"), Str("Orders"), Str("Qty")));
        var nativeOnly = Doc(null);
        // The document overload finds nothing in a document with no setup.
        Assert.False(Module1.RecordSetHasField(nativeOnly, Str("A"), Str("Orders"), Str("Qty")));
        // Serialises the managed setup to XML and writes it straight into the document's native
        // setup string; the lookup then succeeds from that XML alone.
        fixed (char* x = Seagull.Data.Configuration.Model.Transformers.DbDataTransformer.DatabaseSetupDataToXml(setup))
            Module1.anjc(&Module1.GetDocumentDatabaseSetup(nativeOnly)->setup, x);
        Assert.True(Module1.RecordSetHasField(nativeOnly, Str("A"), Str("Orders"), Str("Qty")));

        var named = new List<DatabaseConnectionData> { new DatabaseConnectionData { Name = "C1", Type = ConnectionType.Odbc }, new DatabaseConnectionData { Name = "C2", Type = ConnectionType.Xml }, new DatabaseConnectionData { Name = "@inline", Type = ConnectionType.Odbc } };
        inner.RecordSets.Remove(null);
        // Removes record sets whose connection type is in the Odbc | OleDb mask. Only a (on C1,
        // ODBC) goes; b in the nested set stays although @inline is also ODBC, as the next
        // assertion shows.
        Module1.HelperRemoveFromNativeTypeNamedRecordSets(setup.RecordSets, named, ConnectionType.Odbc | ConnectionType.OleDb);
        Assert.Equal(new[] { inner, c }, multi.RecordSets);
        // Removal by connection name does reach into the nested set and takes b.
        Module1.HelperRemoveFromConnectionNamedRecordSets(setup.RecordSets, "@inline");
        Assert.Empty(inner.RecordSets);
        // The top level still holds the multi-record set, even though its nested set is now empty.
        Assert.Single(setup.RecordSets);
    }

    [Fact]
    public void CachedSchemaAndDataServices()
    {
        // Only rs2 gets the alias list; Q there stands for Orders.Qty, which is cached in rs1, not
        // rs2.
        var aliases = new List<AliasData> { new AliasData { Type = AliasType.FieldName, Name = "Q", Target = "[Orders].[Qty]" } };
        var rs1 = Rs("RS1", "Conn", "[Orders].[Qty]");
        var rs2 = Rs("RS2", "Conn", "[Orders].[Price]");
        rs2.AliasList = aliases;
        rs1.SelectCommand = new SelectCommandData { Command = "SELECT [Qty] FROM [Orders]" };
        rs2.SelectCommand = new SelectCommandData { Command = "SELECT [Price] FROM Prices" };
        var setup = Setup(ConnectionType.SqlServer, "Data Source=s", new MultiRecordSetData { Primary = true, RecordSets = new List<RecordSetData> { rs1, rs2 } });
        var find = new FieldName { TableName = "Orders", ColumnName = "Price" };
        // With no record set name given, every record set is searched; Orders.Price is found in
        // rs2's cached list.
        Assert.Same(rs2.LastKnownSchemaFieldList[0], Module1.HelperFindFieldDataFromCachedFieldName(setup, find));
        find = new FieldName { RecordSetName = "RS2", TableName = "Orders", ColumnName = "Q" };
        // Limited to RS2, Q resolves to Orders.Qty, which RS2 does not cache, so the result is
        // null and find.ColumnName is not rewritten.
        Assert.Null(Module1.HelperFindFieldDataFromCachedFieldName(setup, find));
        Assert.Equal("Q", find.ColumnName);
        var rs3 = Rs("RS3", "Conn", "[Orders].[Q]");
        // A record set that caches a literal column named Q is found, even though rs2 aliases Q.
        Assert.Same(rs3.LastKnownSchemaFieldList[0], Module1.HelperFindFieldDataFromCachedFieldName(Setup(ConnectionType.SqlServer, "Data Source=s", new MultiRecordSetData { Primary = true, RecordSets = new List<RecordSetData> { rs2, rs3 } }), new FieldName { TableName = "Orders", ColumnName = "Q" }));

        var doc = Doc(setup);
        // A native DbFieldName for Orders.Qty, built in place through the CString fields it holds.
        var dbField = (DbFieldName*)Module1.@new((ulong)sizeof(DbFieldName));
        fixed (char* t = "Orders") Module1.anjc((ATL.cn*)&dbField->tableName, t);
        fixed (char* q = "Qty") Module1.anjc((ATL.cn*)&dbField->columnName, q);
        Assert.True(Module1.HasCachedFieldNames(doc, dbField));
        Assert.False(Module1.HasCachedFieldNames(Doc(null), dbField));

        var cache = FormatFieldNameCacheService.Instance;
        // Marks dbField as updated for this document in the shared cache service; ClearCaches must
        // drop that entry.
        cache.UpdatedObjects[(IntPtr)doc] = new HashSet<IntPtr> { (IntPtr)dbField };
        Assert.True(Module1.HasUpdates(doc, dbField, 0));
        Module1.ClearCaches(doc);
        Assert.False(Module1.HasUpdates(doc, dbField, 0));

        Module1.engineCalls.Clear();
        // An empty name and an unknown table both return false and remove nothing.
        Assert.False(Module1.RemoveTable(doc, Str("")));
        Assert.False(Module1.RemoveTable(doc, Str("Lines")));
        // Only RS1 is removed. RS2 caches a field under Orders, but its select command reads from
        // Prices.
        Assert.True(Module1.RemoveTable(doc, Str("Orders")));
        Assert.False(Module1.RemoveTable(doc, Str("Orders")));
        // Only the successful removal notifies the engine; the failed calls log nothing.
        Assert.Equal(new[] { "NotifyDatabaseCacheUpdated" }, Module1.engineCalls);
        Assert.Equal(new[] { "RS2" }, Module1.HelperGetRecordSetDataFlatList(Module1.GetDataSourceSetupFromFormatDoc(doc)).Select(r => r.Name));
        Module1.CleanupDocumentConnections(doc);

        // LocalDB is not installed where these tests run, so the ensure call reports NotInstalled,
        // and the same code is then returned by GetLocalDbErrorCode.
        Assert.Equal(ClrDatabaseSupport.LocalDbErrorCode.NotInstalled, Module1.EnsureLocalDbInstance(null, true));
        Assert.Equal(ClrDatabaseSupport.LocalDbErrorCode.NotInstalled, Module1.GetLocalDbErrorCode());
        Assert.False(Module1.IsLocalDbAvailable());
        Assert.False(Module1.IsSystemDatabaseUpgradeRequired());
    }

    [Fact]
    public void SelectOnly()
    {
        Assert.True(Module1.SelectOnly(Str("SELECT DISTINCT [A] FROM [T]"), ConnectionType.SqlServer));
        // A bracketed table name with a dot, as used for text files, is still accepted as a plain
        // select.
        Assert.True(Module1.SelectOnly(Str("SELECT [Id], [Qty] FROM [orders.csv]"), ConnectionType.TextFile));
        Assert.False(Module1.SelectOnly(Str("DELETE FROM t"), ConnectionType.SqlServer));
        Assert.False(Module1.SelectOnly(Str(""), ConnectionType.SqlServer));
        // A second statement after a semicolon makes the command not select-only.
        Assert.False(Module1.SelectOnly(Str("SELECT DISTINCT a FROM t; DELETE FROM t"), ConnectionType.SqlServer));
        // Even a plain select is refused when the connection type is Automatic.
        Assert.False(Module1.SelectOnly(Str("SELECT DISTINCT a FROM t"), ConnectionType.Automatic));

        var delete = Rs("P", "Conn");
        delete.SelectCommand = new SelectCommandData { Command = "DELETE FROM [T]" };
        var select = Rs("D", "Missing");
        select.SelectCommand = new SelectCommandData { Command = "SELECT * FROM [T]" };
        var setup = Setup(ConnectionType.TextFile, "", new MultiRecordSetData { Primary = true, RecordSets = new List<RecordSetData> { delete, select } });
        // D names a connection the setup lacks, and the result is false.
        Assert.False(Module1.SelectOnly(setup));
        select.Connection = "Conn";
        // Once D uses Conn the result is true, with P's DELETE command left unchanged.
        Assert.True(Module1.SelectOnly(setup));
        // A null setup gives false instead of throwing.
        Assert.False(Module1.SelectOnly((DatabaseSetupData)null));
    }
}
