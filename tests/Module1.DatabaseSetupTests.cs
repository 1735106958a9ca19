/*
 * Exercises the Module1 database-setup routines. Setups are built with the Setup, Rs and Doc
 * helpers from the using static directive, and they reach Module1 either as managed objects or as
 * strings passed through Cn. The tests check the values returned and the calls recorded in
 * Module1.engineCalls. Some tests depend on shared statics (engineCalls, securityCenterDenies) or
 * on the credential cache singleton, so each one clears or restores that state itself.
 */
using System.Collections.Generic;
using Seagull.Data;
using Seagull.Data.Core;
using Seagull.Data.XmlSerialization;
using Xunit;
using static ClrDatabaseSupportNativeSupportTests;

public unsafe class Module1DatabaseSetupTests
{
    /// <summary>
    /// Casts the pointer from Str straight to ATL.cn*, so every string argument below reaches
    /// Module1 through the pointer Str produced.
    /// </summary>
    static ATL.cn* Cn(string s) => (ATL.cn*)Str(s);

    [Fact]
    public void JoinsOfFirstMultiRecordSet()
    {
        // The multi-record-set holds no record sets of its own but carries two joins; it is passed
        // first on its own, then behind a plain record set.
        var multi = new MultiRecordSetData { RecordSets = new List<RecordSetData>(), Join = new JoinData(), Joins = new List<JoinData> { new JoinData(), new JoinData() } };
        Module1.engineCalls.Clear();
        Module1.zqj(new DatabaseSetupData { RecordSets = { multi } });
        Module1.zqj(new DatabaseSetupData { RecordSets = { Rs("A"), multi } });
        // Only one call is expected across both setups. zqj reaches zqi only for the first setup,
        // where the multi-record-set leads the list; the second setup, led by Rs("A"), adds
        // nothing.
        Assert.Equal(new[] { "zqi 1" }, Module1.engineCalls);
    }

    [Fact]
    public void ReadSetupFromStringOrDocument()
    {
        // Gives every nested part something to check after the round trip through a document: the
        // connection type, the schema field "[T].[A]" from Rs's third argument, and the inner
        // record set B.
        var setup = Setup(ConnectionType.Xml, "PathName=a.xml", Rs("RS", "Conn", "[T].[A]"), new MultiRecordSetData { Name = "M", RecordSets = new List<RecordSetData> { Rs("B") } });
        var doc = Doc(setup);
        var read = Module1.GetDataSourceSetupFromFormatDoc(doc);
        Assert.Equal(ConnectionType.Xml, read.DatabaseConnections[0].Type);
        Assert.Equal("[T].[A]", read.GetPrimaryRecordSetData().LastKnownSchemaFieldList[0].Name);
        Assert.Equal("B", Assert.IsType<MultiRecordSetData>(read.RecordSets[1]).RecordSets[0].Name);
        // Reads the setup a second way: the document's connection manager yields a setup via
        // GetDataSourceSetup, and zsa turns that back into setup data.
        Assert.Equal("RS", Module1.zsa(Module1.GetDataSourceSetup((DatabaseConnectionManagerBase*)Module1.GetDocumentDatabaseConnectionManager(doc))).RecordSets[0].Name);
        // A document without a setup, a null document, an empty string and malformed XML all yield
        // null rather than throwing.
        Assert.Null(Module1.GetDataSourceSetupFromFormatDoc(Doc(null)));
        Assert.Null(Module1.GetDataSourceSetupFromFormatDoc(null));
        Assert.Null(Module1.zsa(Cn("")));
        Assert.Null(Module1.GetDatabaseSetupData(Cn("<not-a-setup")));
    }

    [Fact]
    public void LookUpsByRecordSetAndConnection()
    {
        // The second record set names a connection "Missing" that the setup lacks, and it is
        // marked non-primary below, so lookups through it fail.
        var setup = Setup(ConnectionType.Odbc, "Dsn=x", Rs("RS"), Rs("Other", "Missing"));
        setup.RecordSets[1].Primary = false;
        RecordSetData rs = null;
        DatabaseConnectionData conn = null;
        Assert.True(Module1.HelperGetRecordSetDataAndConnectionData(setup, Cn("RS"), ConnectionType.Automatic, ref rs, ref conn, false));
        Assert.Equal(("RS", "Conn"), (rs.Name, conn.Name));
        // Asking for XML against the ODBC connection fails and leaves conn null.
        Assert.False(Module1.HelperGetRecordSetDataAndConnectionData(setup, Cn("RS"), ConnectionType.Xml, ref rs, ref conn, true));
        Assert.Null(conn);
        // Here the record set is found but its connection is not, so the call fails with rs
        // already set to "Other". The next call, with a null setup, returns false without touching
        // rs, as the following assertion shows.
        Assert.False(Module1.HelperGetRecordSetDataAndConnectionData(setup, Cn("Other"), ConnectionType.Automatic, ref rs, ref conn, true));
        Assert.False(Module1.HelperGetRecordSetDataAndConnectionData(null, Cn("RS"), 0, ref rs, ref conn, true));
        Assert.Equal("Other", rs.Name);

        // zsc matches the record set's connection by name and by the requested type. The overload
        // taking a connection list gives null for the record set whose connection is absent.
        Assert.Same(setup.DatabaseConnections[0], Module1.zsc(setup, setup.RecordSets[0], ConnectionType.Odbc));
        Assert.Null(Module1.zsc(setup, setup.RecordSets[0], ConnectionType.Xml));
        Assert.Null(Module1.zsc(setup.RecordSets[1], setup.DatabaseConnections));
        // zsf returns the first record set, the only primary one here, but only while its
        // connection has the requested type.
        Assert.True(Module1.zsf(setup, ConnectionType.Odbc, ref rs, ref conn));
        Assert.Same(setup.RecordSets[0], rs);
        Assert.False(Module1.zsf(setup, ConnectionType.Xml, ref rs, ref conn));
        Assert.Same(setup.RecordSets[0], Module1.GetDataObject(setup));

        // Aliases map Orders to T and [Orders].[Qty] to Q, and zsl rewrites both parts of the
        // field name in place.
        var aliases = new List<AliasData> { new AliasData { Type = AliasType.TableName, Name = "T", Target = "Orders" }, new AliasData { Type = AliasType.FieldName, Name = "Q", Target = "[Orders].[Qty]" } };
        string start = "[", end = "]";
        var name = new FieldName { TableName = "Orders", ColumnName = "Qty" };
        Module1.zsl(aliases, name, ref start, ref end);
        Assert.Equal(("T", "Q"), (name.TableName, name.ColumnName));

        // A MySQL connection with the record set's connection name replaces the bracket quote
        // characters set above with backticks.
        Assert.True(Module1.HelperGetFieldQuoteChars(setup.RecordSets[0], new List<DatabaseConnectionData> { new DatabaseConnectionData { Name = "Conn", Type = ConnectionType.MySql } }, ref start, ref end));
        Assert.Equal(("`", "`"), (start, end));
        string name1 = "@x", name2 = "x";
        // ztb returns false for the name that starts with @ and true for the plain name.
        Assert.False(Module1.ztb(ref name1));
        Assert.True(Module1.ztb(ref name2));
    }

    [Fact]
    public void ConnectionKindCodesAndResourceKeys()
    {
        // Access2007 shares the Access key, and a type with no key of its own, such as Neo4j,
        // falls back to Database.Unknown.
        Assert.Equal("Database.Access", Module1.zti(ConnectionType.Access2007));
        Assert.Equal("Database.TextFile", Module1.zti(ConnectionType.TextFile));
        Assert.Equal("Database.Unknown", Module1.zti(ConnectionType.Neo4j));
        var rs = Cn("RS");
        // ztx returns a per-type number for the record set's connection. It returns 0 for a type
        // without one, for a document without a setup, and for a null document.
        Assert.Equal(3, Module1.ztx(Doc(Setup(ConnectionType.UDL, "", Rs("RS"))), rs));
        Assert.Equal(21, Module1.ztx(Doc(Setup(ConnectionType.SapHana, "", Rs("RS"))), rs));
        Assert.Equal(0, Module1.ztx(Doc(Setup(ConnectionType.Integration, "", Rs("RS"))), rs));
        Assert.Equal(0, Module1.ztx(Doc(null), rs));
        Assert.Equal(0, Module1.ztx(null, rs));
        var dataBuilder = Doc(Setup(ConnectionType.DataBuilder, "", Rs("RS")));
        // Of the two types tried, only DataBuilder makes zso true.
        Assert.True(Module1.zso(dataBuilder));
        Assert.False(Module1.zso(Doc(Setup(ConnectionType.Odbc, "", Rs("RS")))));
    }

    [Fact]
    public void TextFileConnectionConversion()
    {
        var doc = Doc(null);
        Module1.engineCalls.Clear();
        // Converts a document with no setup to a text-file connection. The engine sees apir and
        // then apiq, and the document then holds exactly one connection and one record set.
        Module1.zto(doc, Cn("Text1"), Cn("data.csv"), Cn(""), 2, true, Cn(","), 1);
        Assert.Equal(new[] { "apir", "apiq" }, Module1.engineCalls);
        var setup = Module1.GetDataSourceSetupFromFormatDoc(doc);
        var conn = Assert.Single(setup.DatabaseConnections);
        var rs = Assert.Single(setup.RecordSets);
        Assert.Equal(("Text1", ConnectionType.TextFile), (conn.Name, conn.Type));
        Assert.Contains("pathname=data.csv", conn.ConnectionString, System.StringComparison.OrdinalIgnoreCase);
        // The record set always gets the name DummyName and selects from [DummyTable]; its
        // connection takes the name given as the second argument.
        Assert.Equal(("DummyName", "Text1", true), (rs.Name, rs.Connection, rs.Primary));
        Assert.Equal("SELECT * FROM [DummyTable]", rs.SelectCommand.Command);

        // ztu is true only when the text-file connection string carries
        // UsingLocalizableFieldNames=True. A JSON type or a null setup gives false.
        Assert.False(Module1.ztu(Cn("DummyName"), setup));
        conn.ConnectionString += ";UsingLocalizableFieldNames=True";
        Assert.True(Module1.ztu(Cn("DummyName"), setup));
        conn.Type = ConnectionType.Json;
        Assert.False(Module1.ztu(Cn("DummyName"), setup));
        Assert.False(Module1.ztu(Cn("DummyName"), null));
    }

    [Fact]
    public void WildcardSelectCommand()
    {
        // The expected result rewrites [Field 1] and [Field 2] in the select list to the __field__
        // form. It keeps [Field 10x], which has text after the number, and [Field 3] in the WHERE
        // clause.
        var rs = Rs("RS", "Conn", "[Field 1]");
        rs.SelectCommand = new SelectCommandData { Command = "SELECT [Field 1], [Field 2], [Field 10x] FROM [T] WHERE ([Field 3]=1)" };
        var setup = Setup(ConnectionType.TextFile, "", rs);
        Module1.ConvertSelectCommandToWildcard(setup, rs);
        Assert.Equal("SELECT [__field__1], [__field__2], [Field 10x] FROM [T] WHERE ([Field 3]=1)", rs.SelectCommand.Command);
        // Once the schema already holds the rewritten name, the conversion leaves the command
        // unchanged.
        rs.LastKnownSchemaFieldList[0].Name = "[__field__1]";
        rs.SelectCommand.Command = "SELECT [Field 1] FROM [T]";
        Module1.ConvertSelectCommandToWildcard(setup, rs);
        Assert.Equal("SELECT [Field 1] FROM [T]", rs.SelectCommand.Command);
    }

    [Fact]
    public void ServerChangeBehindPermission()
    {
        // The credential cache is keyed by the exact connection string, so the cached user must
        // follow the string when the server changes.
        const string old = "Data Source=old;Initial Catalog=db";
        var doc = Doc(Setup(ConnectionType.SqlServer, old, Rs("RS")));
        var credentials = DatabaseCredentialCacheSingleton.Instance.Credentials;
        credentials[old] = "user";
        // While the security check denies, zsv leaves the connection string alone. The flag is
        // reset in finally so later tests are unaffected.
        Module1.securityCenterDenies = true;
        try { Module1.zsv(doc, Cn("RS"), Cn("new")); } finally { Module1.securityCenterDenies = false; }
        Assert.Equal(old, Module1.GetDataSourceSetupFromFormatDoc(doc).DatabaseConnections[0].ConnectionString);

        Module1.zsv(doc, Cn("RS"), Cn("new"));
        string changed = Module1.GetDataSourceSetupFromFormatDoc(doc).DatabaseConnections[0].ConnectionString;
        Assert.Contains("data source=new", changed, System.StringComparison.OrdinalIgnoreCase);
        // After the change the cached user sits under the new string. Both keys are then removed
        // because the singleton cache outlives the test.
        Assert.Equal("user", credentials[changed]);
        credentials.Remove(old);
        credentials.Remove(changed);
    }

    [Fact]
    public void ConfigurationInfoAndRecordSetBridge()
    {
        var info = (DbConfigurationInfo*)Module1.@new((ulong)sizeof(DbConfigurationInfo));
        // B's connection is absent, and the expected count of 2 shows it is skipped. Primary and
        // Max feed the multi flag and the per-item maximum.
        var multi = new MultiRecordSetData { Primary = true, RecordsPerItemData = new RecordsPerItemData { Max = 4 }, RecordSets = new List<RecordSetData> { Rs("A"), Rs("B", "Missing"), Rs("C") } };
        var xml = Seagull.Data.Configuration.Model.Transformers.DbDataTransformer.DatabaseSetupDataToXml(Setup(ConnectionType.Odbc, "", multi));
        // The count is preset to 9 so the test can see ztr overwrite it.
        info->recordSetCount = 9;
        Module1.ztr(Cn(xml), info);
        Assert.Equal((2, true, 4), (info->recordSetCount, info->multiRecordSet, info->maxRecordsPerItem));
        // An empty string resets all three fields to zero or false.
        Module1.ztr(Cn(""), info);
        Assert.Equal((0, false, 0), (info->recordSetCount, info->multiRecordSet, info->maxRecordsPerItem));

        // ztw returns non-null even for a document without a setup and with null or empty
        // arguments.
        Assert.True(Module1.ztw(Doc(null), null, Cn(""), null) != null);
    }
}
