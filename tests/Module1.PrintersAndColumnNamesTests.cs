/*
 * Drives native-facing entry points on Module1 for print-job monitoring, performance publishing,
 * printer capabilities, scales, conditional printing, licensing warnings, host services, libraries
 * and database column names, checking each through its return value or the static state it
 * changes. Strings cross into these entry points as unmanaged UTF-16 buffers from Chars, or as
 * ATL.cn objects from Cn, and come back through Text. Several tests change process-wide statics
 * such as PrintingFeaturesDatabase, HelpUtility.HelpPath and Module1.engineCalls, and each resets
 * or clears them so its own assertions do not depend on other tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using BarTender.Managed.ConditionalPrinting;
using BarTender.Managed.Libraries;
using Seagull.Data.Core;
using Seagull.Data.Databases;
using Seagull.Data.XmlSerialization;
using Seagull.PrinterSetup.PrinterSettingsConfiguration;
using Xunit;
using static ClrDatabaseSupportNativeSupportTests;

public unsafe class Module1PrintersAndColumnNamesTests
{
    /// <summary>
    /// Copies the string into HGlobal memory as a null-terminated UTF-16 buffer, so it can be
    /// passed wherever the native signature takes a char pointer.
    /// </summary>
    static char* Chars(string s) => (char*)Marshal.StringToHGlobalUni(s);
    /// <summary>
    /// Reuses Str from the statically imported test class and reinterprets its result as an ATL.cn
    /// pointer; Text reads such an object back through the character pointer that Module1.anjt
    /// returns.
    /// </summary>
    static ATL.cn* Cn(string s) => (ATL.cn*)Str(s);
    static string Text(ATL.cn* s) => new string(Module1.anjt((ATL.eu*)s));
    /// <summary>
    /// Each call makes a new directory named by a fresh GUID, so settings files written by one test
    /// never collide with those of another.
    /// </summary>
    static string TempFolder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

    [Fact]
    public void PrintJobMonitorAndPerformancePublishing()
    {
        // Of all these arguments, only three are checked: the first, the printer name and the
        // label file name, which the monitor records together as one tuple in
        // SMsgDataServices.monitoredPrintJobs.
        Module1.StartPrintJobMonitor(77, default, Chars("Zebra"), Chars("Zebra"), Chars("host"), Chars("USB001"), Chars("ZT410"), Chars(""), 5, default, Chars("label.btw"), 9, Chars(""), false, Chars(""), true);
        Assert.Contains((77L, "Zebra", "label.btw"), SMsgDataServices.monitoredPrintJobs);

        // Publishing is started before a size is published, and the publisher read back from znb
        // is still the same object after StopPerformancePublishing clears its publishing flag.
        Module1.StartPerformancePublishing();
        Module1.PublishPerformanceSize(4096);
        var publisher = Module1.znb();
        Assert.True(publisher != null && publisher->publishing);
        Assert.Equal(4096, publisher->size);
        Module1.StopPerformancePublishing();
        Assert.False(publisher->publishing);
    }

    [Fact]
    public void PrinterCapabilitiesFromPrinterSettingsFile()
    {
        string file = Path.Combine(TempFolder(), "PrinterSettings.xml");
        // Features holds space-separated flags for each printer; only the first printer has
        // redirection settings and a VerifierInstanceID, and the root enables redirection for the
        // whole file.
        File.WriteAllText(file, "<PrinterSettings UsePrinterRedirection='true'><Printers>"
            + "<PrinterSettingsPrinter Name='Zebra' Model='ZT410' Features='Thermal Roll' VerifierInstanceID='3'><RedirectionSettings RedirectOnPrinterOffline='true'/></PrinterSettingsPrinter>"
            + "<PrinterSettingsPrinter Name='Office' Model='LJ' Features='Page CopyIncapable PreventUsage'/>"
            + "<PrinterSettingsPrinter Name='Disc' Model='Bravo' Features='CD EPDI LeadTools'/></Printers></PrinterSettings>");
        // The counter is captured first so the assertion near the end checks a rise of exactly
        // one, whatever earlier tests did to it.
        int changes = Module1.printerSettingsChanges;
        try
        {
            // Every capability query below reads the printers loaded by this call, until
            // ReloadPrintingFeaturesDatabase reads them again.
            Module1.InitializeBartenderData(Chars("bt.btwprn"), Chars(file));
            Assert.True(Module1.IsThermalPrinter(Chars("Zebra"), Chars("")));
            // No printer is named Other, so this true result can only come from the model: ZT410
            // belongs solely to the first printer, whose Features include Roll.
            Assert.True(Module1.IsRollPrinter(Chars("Other"), Chars("ZT410")));
            Assert.True(Module1.IsPagePrinter(Chars("Office"), Chars("")));
            Assert.True(Module1.IsCopyIncapablePrinter(Chars("Office"), Chars("")));
            Assert.True(Module1.IsCDPrinter(Chars("Disc"), Chars("")));
            // The Disc printer's features contain no Card flag, so a lookup by either its name or
            // its model Bravo gives false.
            Assert.False(Module1.IsCardPrinter(Chars("Disc"), Chars("Bravo")));
            Assert.True(Module1.IsEPDIPrinterModel(Chars("Bravo")));
            Assert.True(Module1.ForceUseLeadTools(Chars("Bravo")));
            Assert.Equal(3, Module1.GetVerifierInstanceID(Chars("Zebra")));
            Assert.True(Module1.IsPrinterMarkedAsPreventUsage(Cn("Office")));
            // Zebra has RedirectOnPrinterOffline set and the file enables redirection, so it
            // counts as failover; Office has no RedirectionSettings and does not.
            Assert.True(Module1.IsPrinterFailover(Cn("Zebra")));
            Assert.False(Module1.IsPrinterFailover(Cn("Office")));

            // Only the Save made while the watch is active may raise printerSettingsChanges; the
            // second Save happens after the watch stops and must not add to it.
            Module1.StartWatchingPrinterSettingsRegistry();
            PrintingFeaturesDatabase.PrinterSettings.Printers[1].Features = "Card";
            PrintingFeaturesDatabase.Save();
            Module1.StopWatchingPrinterSettingsRegistry();
            PrintingFeaturesDatabase.Save();
            Assert.Equal(changes + 1, Module1.printerSettingsChanges);
            // Until this reload the capability queries still answer from the data loaded earlier,
            // so the Card check only works after it.
            Module1.ReloadPrintingFeaturesDatabase();
            Assert.True(Module1.IsCardPrinter(Chars("Office"), Chars("")));
        }
        finally { PrintingFeaturesDatabase.settingsFile = null; Module1.ReloadPrintingFeaturesDatabase(); }
    }

    [Fact]
    public void ScalesFromDepotAndImageCapture()
    {
        string depot = Path.Combine(TempFolder(), "Scales.xml");
        // Bench is listed before Floor; the auto-selection below picks Bench.
        File.WriteAllText(depot, "<Scales><Scale Name='Bench' Model='B100'/><Scale Name='Floor' Model='F2'/></Scales>");
        Module1.SetScalesDepotFileLocation(Chars(depot));
        // Path.ChangeExtension turns Scales.xml into Scales.models.xml in the same folder; that
        // file is never written.
        Module1.SetScaleModelsDepotFileLocation(Chars(Path.ChangeExtension(depot, ".models.xml")));
        var xml = Cn("");
        // Fills an empty string object with the default scale XML; the same pointer is then
        // reinterpreted as ScaleControlData, so the property and auto-select calls read that XML.
        Module1.GetDefaultScaleControlXmlData(xml);
        var data = (ScaleControlData*)xml;
        Assert.True(Module1.GetScaleProperties(data));
        // A null pointer gives false rather than an exception.
        Assert.False(Module1.GetScaleProperties(null));
        Assert.False(Module1.AutoSelectScale(xml));
        Module1.anjs(xml);
        // Stores XML that names Counter, a scale the depot does not contain; GetScaleProperties
        // then fails, AutoSelectScale succeeds and rewrites the name to Bench, the first depot
        // entry.
        fixed (char* c = "<ScaleSettings><ScaleName>Counter</ScaleName></ScaleSettings>") Module1.anjc(xml, c);
        Assert.False(Module1.GetScaleProperties(data));
        Assert.True(Module1.AutoSelectScale(xml));
        Assert.Equal("Bench", Seagull.Scales.Configuration.ScaleSettings.Deserialize(Text(xml)).ScaleName);

        Seagull.Framework.Utility.HelpUtility.HelpPath = Path.Combine(Path.GetTempPath(), "help");
        var selected = Cn("Bench");
        // ShowScaleSetupDialog is modal and blocks, so this timer, whose ticks are handled by the
        // dialog's message loop, acts as the user: it picks Floor in the form's only ListBox and
        // clicks the accept button.
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
            {
                // Stopping first keeps a later tick from acting again while the click closes the
                // dialog; Single throws if the form does not have exactly one ListBox.
                timer.Stop();
                f.Controls.OfType<System.Windows.Forms.ListBox>().Single().SelectedItem = "Floor";
                ((System.Windows.Forms.Button)f.AcceptButton).PerformClick();
                return;
            }
        };
        timer.Start();
        // The finally disposes the timer even when the dialog call throws, so no tick outlives the
        // test.
        try { Assert.True(Module1.ShowScaleSetupDialog((HWND__*)Module1.CreateDialogItem(null, 2), selected)); } finally { timer.Dispose(); }
        Assert.Equal("Floor", Text(selected));
        Assert.Equal(Seagull.Framework.Utility.HelpUtility.HelpPath, Seagull.Scales.Configuration.HelpUtility.HelpPath);
        Seagull.Framework.Utility.HelpUtility.HelpPath = null;

        // Face detection is on only when the element holds true; a missing element, text that is
        // not XML and an empty string all give false without throwing.
        Assert.True(Module1.IsFaceDetectionEnabled(Cn("<ImageCaptureSettings><EnableFaceDetection>true</EnableFaceDetection></ImageCaptureSettings>")));
        Assert.False(Module1.IsFaceDetectionEnabled(Cn("<ImageCaptureSettings/>")));
        Assert.False(Module1.IsFaceDetectionEnabled(Cn("not xml")));
        Assert.False(Module1.IsFaceDetectionEnabled(Cn("")));
    }

    [Fact]
    public void ConditionalPrinting()
    {
        var fields = new List<PrintConditionField> { new PrintConditionField(), new PrintConditionField() };
        // The list reaches the native entry point as an opaque pointer through a GCHandle, which
        // is freed straight after the call.
        var handle = GCHandle.Alloc(fields);
        Module1.engineCalls.Clear();
        Module1.ProcessPrintConditionFields((void*)GCHandle.ToIntPtr(handle));
        handle.Free();
        // The one recorded call carries 2, matching the number of fields passed in.
        Assert.Equal(new[] { "zkj 2 0 False" }, Module1.engineCalls);

        // With an empty condition, the property type change is allowed.
        Assert.True(Module1.IsPropertyTypeChangeSupported(Cn(""), Chars("Qty"), 3));
        var condition = Cn("Qty > 'abc'");
        // Against a quoted non-numeric literal, the test expects codes 0, 5, 6 and 9 to be
        // accepted and codes 1 to 4, 7 and 8 to be rejected.
        for (int code = 0; code <= 9; code++)
            Assert.Equal(code == 0 || code > 4 && code < 7 || code == 9, Module1.IsPropertyTypeChangeSupported(condition, Chars("Qty"), code));
        // The numeric literal 12 accepts code 3 but not 1, while the date-like and time-like
        // quoted literals accept codes 1 and 2.
        Assert.True(Module1.IsPropertyTypeChangeSupported(Cn("Qty > 12"), Chars("Qty"), 3));
        Assert.False(Module1.IsPropertyTypeChangeSupported(Cn("Qty > 12"), Chars("Qty"), 1));
        Assert.True(Module1.IsPropertyTypeChangeSupported(Cn("When = '2020-01-02'"), Chars("When"), 1));
        Assert.True(Module1.IsPropertyTypeChangeSupported(Cn("When = '10:30'"), Chars("When"), 2));
    }

    [Fact]
    public void UnlicensedFeatureWarningCallback()
    {
        using (var form = new Seagull.License.FeatureCheckingForm())
        {
            Module1.InitializeFeatureCheckingForm(form);
            // InitializeFeatureCheckingForm sets the buttons to 6, and the callback forwards the
            // feature name and that value, recorded as "dvn Scales 6".
            Assert.Equal(6u, form.UnlicensedFeatureWarningButtons);
            Module1.engineCalls.Clear();
            form.ShowUnlicensedFeatureWarningCallback("Scales", form.UnlicensedFeatureWarningButtons);
            Assert.Equal(new[] { "dvn Scales 6" }, Module1.engineCalls);
        }
    }

    [Fact]
    public void HostServices()
    {
        Assert.False(Module1.IsLoggedOnAcrossNetwork());
        Assert.False(Module1.ContainsRightToLeftCharacters(Chars("abc")));
        // Plain ASCII gives false, while one Hebrew or one Arabic letter anywhere in the string
        // gives true.
        Assert.True(Module1.ContainsRightToLeftCharacters(Chars("a\u05E9")));
        Assert.True(Module1.ContainsRightToLeftCharacters(Chars("\u0627")));
        // U+FB50 followed by U+0710 is expected to give false, so neither of these code points is
        // counted as right-to-left.
        Assert.False(Module1.ContainsRightToLeftCharacters(Chars("\uFB50\u0710")));
        // Eight raw bytes from @new serve as the callback object; SetMainWindowCallbackObject
        // stores it in drd, and resetting it to null keeps the pointer out of later tests.
        var callback = Module1.@new(8);
        Module1.SetMainWindowCallbackObject(callback);
        Assert.True(Module1.drd == callback);
        Module1.SetMainWindowCallbackObject(null);
    }

    [Fact]
    public void Libraries()
    {
        // LibraryInfo comes from raw native memory, and anjc writes the folder and name into its
        // embedded string fields.
        var info = (LibraryInfo*)Module1.@new((ulong)sizeof(LibraryInfo));
        string folder = TempFolder();
        fixed (char* p = folder) Module1.anjc(&info->path, p);
        fixed (char* n = "Shared") Module1.anjc(&info->name, n);
        var library = Module1.CreateLibrary(info);
        Assert.Equal((folder, "Shared", LibraryType.Normal), (library.Path, library.Name, library.Type));
        Assert.True(Module1.IsLibraryEditable(info));
        // An internet library is never editable, even though its folder exists.
        info->type = LibraryInfo.LibraryType.LIBRARYTYPE_INTERNET;
        Assert.False(Module1.IsLibraryEditable(info));
        // An unknown type value, here 7, still yields a Normal library.
        info->type = (LibraryInfo.LibraryType)7;
        Assert.Equal(LibraryType.Normal, Module1.CreateLibrary(info).Type);
        // Once the folder has been deleted, the library is reported as not editable again, so
        // editability also depends on the folder existing.
        Directory.Delete(folder);
        Assert.False(Module1.IsLibraryEditable(info));
    }

    [Fact]
    public void ColumnNamesToLocalizableAndQuotes()
    {
        var rs = Rs("RS", "Conn", "[A]", "[B]");
        // FirstRecordIsHeader=False means the text file's columns have no names of their own.
        var setup = Setup(ConnectionType.TextFile, "FirstRecordIsHeader=False", rs);
        // Without a header row, fields are renamed by position to [Field n], and aliases of type
        // ExpressionOutput map each old name to [__field__n] so references to [A] and [B] still
        // resolve.
        Module1.ConvertToLocalizableColumnNames(rs, setup.DatabaseConnections[0]);
        Assert.Equal(new[] { "[Field 1]", "[Field 2]" }, rs.LastKnownSchemaFieldList.ConvertAll(f => f.Name));
        Assert.Equal(new[] { "A=[__field__1]", "B=[__field__2]" }, rs.AliasList.ConvertAll(a => $"{a.Name}={a.Target}"));
        Assert.All(rs.AliasList, a => Assert.Equal(AliasType.ExpressionOutput, a.Type));
        // A second run adds no aliases, so the conversion can safely be repeated.
        Module1.ConvertToLocalizableColumnNames(rs, setup.DatabaseConnections[0]);
        Assert.Equal(2, rs.AliasList.Count);
        var headed = Rs("H", "Conn", "[A]");
        // With a header row the original column names are kept.
        Module1.ConvertToLocalizableColumnNames(headed, new DatabaseConnectionData { Type = ConnectionType.TextFile, ConnectionString = "FirstRecordIsHeader=True" });
        Assert.Equal("[A]", headed.LastKnownSchemaFieldList[0].Name);

        // The wildcard conversion walks the whole setup and turns [Field 1] into [__field__1].
        Module1.ConvertColumnNames(setup, ClrDatabaseConversionSupport.ColumnNameType.Wildcard);
        Assert.Equal("[__field__1]", rs.LastKnownSchemaFieldList[0].Name);
        // The copy holds separate field objects: renaming copy[0] leaves the original untouched,
        // and a null list gives null.
        var copy = Module1.CopyFieldDataList(rs.LastKnownSchemaFieldList);
        copy[0].Name = "[X]";
        Assert.Equal("[__field__1]", rs.LastKnownSchemaFieldList[0].Name);
        Assert.Null(Module1.CopyFieldDataList(null));

        var mysql = new DatabaseConnectionData { Name = "My", Type = ConnectionType.MySql, ConnectionString = "Server=s" };
        var lost = Rs("L", "Missing", "[C]");
        var my = Rs("M", "My", "[T].[C]");
        // The nested MultiRecordSetData shows inner record sets are visited, and lost names a
        // connection absent from the list, which the call passes over without error.
        Module1.ConvertLastKnownSchemaQuotes(new List<DatabaseConnectionData> { mysql }, new List<RecordSetData> { new MultiRecordSetData { RecordSets = new List<RecordSetData> { my } }, lost }, ClrDatabaseConversionSupport.LastKnownSchemaQuoteType.Qualified);
        // Qualified quoting on the MySql connection rewrites the bracketed names into backticks;
        // the UnQualified call below turns them back into brackets.
        Assert.Equal("`T`.`C`", my.LastKnownSchemaFieldList[0].Name);
        Module1.ConvertLastKnownSchemaQuotes(new List<DatabaseConnectionData> { mysql }, new List<RecordSetData> { my }, ClrDatabaseConversionSupport.LastKnownSchemaQuoteType.UnQualified);
        Assert.Equal("[T].[C]", my.LastKnownSchemaFieldList[0].Name);
    }

    [Fact]
    public void QueryChecks()
    {
        // Currency maps to double, DateTimeOffset to DateTime, Time to TimeSpan and Guid to
        // string.
        Assert.Equal(typeof(double), Module1.GetTypeFromDbType(DbType.Currency));
        Assert.Equal(typeof(DateTime), Module1.GetTypeFromDbType(DbType.DateTimeOffset));
        Assert.Equal(typeof(TimeSpan), Module1.GetTypeFromDbType(DbType.Time));
        Assert.Equal(typeof(string), Module1.GetTypeFromDbType(DbType.Guid));

        var parsed = new SqlParserComponents("SELECT * FROM T", null, 0, "[", "]", true);
        // The two checks treat null differently: no valueless operator, yet an unsupported open
        // brace.
        Assert.False(Module1.HasValuelessOperator(null));
        Assert.True(Module1.ContainsUnsupportedOpenBrace(null));
        // A run of ordinary parentheses is allowed; the curly brace added next is not, and
        // IsNotEmpty counts as an operator without a value.
        parsed.Queries.Add(new QueryDataInfo { OpenBrace = "((", Operator = DbOperator.IsEqualTo, FieldName = new FieldName { ColumnName = "Qty" } });
        Assert.False(Module1.ContainsUnsupportedOpenBrace(parsed));
        Assert.False(Module1.HasValuelessOperator(parsed));
        parsed.Queries.Add(new QueryDataInfo { OpenBrace = "{", Operator = DbOperator.IsNotEmpty, FieldName = new FieldName { TableName = "T", ColumnName = "Name" } });
        Assert.True(Module1.ContainsUnsupportedOpenBrace(parsed));
        Assert.True(Module1.HasValuelessOperator(parsed));
        Module1.ClearQueriesIfFieldUsed(parsed, new FieldName { ColumnName = "Price" });
        Assert.Equal(2, parsed.Queries.Count);
        // Name matches the Name column regardless of case and table, and then every query is
        // cleared, not only the one that used it.
        Module1.ClearQueriesIfFieldUsed(parsed, new FieldName { ColumnName = "name" });
        Assert.Empty(parsed.Queries);

        // The SqlConnection is never opened; lookups below come only from the cache.
        var db = DatabaseInterfaceFactory.CreateDatabaseInterface(new DatabaseConnectionData { Type = ConnectionType.Excel }, null, false);
        var connection = new System.Data.SqlClient.SqlConnection();
        var cache = new Dictionary<string, List<string>> { ["Sheet1"] = new List<string> { "Unit.Price" }, ["Sheet2"] = new List<string> { "Qty" } };
        // Unit#Price is found as Unit.Price in Sheet1's cached columns, while Sheet2 has no such
        // column and gives an empty string.
        Assert.Equal("Unit.Price", Module1.FindCDataFieldName(db, connection, new FieldName { TableName = "Sheet1", ColumnName = "Unit#Price" }, new List<string>(), cache));
        Assert.Equal("", Module1.FindCDataFieldName(db, connection, new FieldName { TableName = "Sheet2", ColumnName = "Unit#Price" }, new List<string>(), cache));
        // With no table name, each listed table is searched in turn, and Qty is found in Sheet2.
        Assert.Equal("Qty", Module1.FindCDataFieldName(db, connection, new FieldName { ColumnName = "Qty" }, new List<string> { "Sheet1", "Sheet2" }, cache));
        Assert.Equal("", Module1.FindCDataFieldName(db, null, new FieldName { ColumnName = "Qty" }, new List<string>(), cache));
        Assert.Equal("", Module1.FindCDataFieldName(db, connection, new FieldName { TableName = "Sheet3", ColumnName = "Qty" }, new List<string>(), cache));
        // A failed lookup on a table absent from the cache does not add an entry for it.
        Assert.False(cache.ContainsKey("Sheet3"));
    }
}
