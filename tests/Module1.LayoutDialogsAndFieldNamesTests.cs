/*
 * Tests Module1's native-style entry points by passing raw pointers, much as native callers would.
 * The layout dialogs are driven by a timer that finds the open form, edits it and clicks OK or
 * Cancel. The tests then check what the code writes back. They also cover the licensing handle
 * slots and the batch-size floor, printer features loaded from a temporary settings XML, and
 * column names converted between the localized and wildcard forms. The rest covers text-file batch
 * print conversion, prompt lookup and low-level shims. Several tests change Module1 statics such
 * as measurementUnits, licenseControlData, engineCalls and the printing features database. Each
 * test restores that state in a finally block, so later tests start clean.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BarTender.Managed;
using BarTender.Managed.Forms;
using Seagull.Data.Configuration;
using Seagull.Data.Core;
using Seagull.Data.TextFileClient;
using Seagull.Data.XmlSerialization;
using Seagull.PrinterSetup.PrinterSettingsConfiguration;
using Xunit;
using static ClrDatabaseSupportNativeSupportTests;
using NameType = ClrDatabaseConversionSupport.ColumnNameType;

public unsafe class Module1LayoutDialogsAndFieldNamesTests
{
    /// <summary>
    /// Copies the string into unmanaged memory with Marshal.StringToHGlobalUni, giving a
    /// null-terminated UTF-16 pointer that stays valid until it is freed. The tests pass these
    /// pointers straight to Module1's char* parameters.
    /// </summary>
    static char* Chars(string s) => (char*)Marshal.StringToHGlobalUni(s);

    /// <summary>
    /// show() runs a modal dialog and blocks, but the modal loop still pumps messages on this
    /// thread, so the timer ticks every 50 ms while it is open. Each tick scans
    /// Application.OpenForms for the first form of type T, runs edit on it, then clicks
    /// AcceptButton when ok is true and CancelButton otherwise. That click ends the modal loop, so
    /// show returns its result. The form must have the chosen button set, because the cast and the
    /// click need a Button.
    /// </summary>
    static bool ShowAndClose<T>(Func<bool> show, Action<T> edit, bool ok) where T : Form
    {
        var timer = new Timer { Interval = 50 };
        // The timer stops before edit runs, so a later tick cannot re-enter while edit or
        // PerformClick is pumping messages. Each dialog is therefore edited and closed exactly
        // once.
        timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms) if (f is T t) { timer.Stop(); edit(t); ((Button)(ok ? f.AcceptButton : f.CancelButton)).PerformClick(); return; } };
        timer.Start();
        // The timer is disposed in finally whether or not it ever fired. This covers the case
        // where show returns without opening a form.
        try { return show(); } finally { timer.Dispose(); }
    }

    [Fact]
    public void LayoutDialogsWriteBackOnlyOnOk()
    {
        var parent = (HWND__*)Module1.CreateDialogItem(null, 1);
        // Every field gets a distinct value, so each one can be traced through to the form's
        // properties.
        var data = (DuplicateObjectsData*)Module1.@new((ulong)sizeof(DuplicateObjectsData));
        *data = new DuplicateObjectsData { mode = 1, copies = 2, columns = 3, rows = 4, horizontalOffset = 0.5, verticalOffset = 0.25, toReverseSide = true };
        Assert.False(Module1.show_duplicate_objects_dialog(null, data, false, false, false));
        // measurementUnits is a global that feeds the form's Units. It is reset to 0 in finally so
        // other tests see the default.
        Module1.measurementUnits = (int)Seagull.PrintTicket.Units.Centimeters;
        DuplicateObjectsForm seen = null;
        try
        {
            // seen captures the form so the test can check what the dialog was initialised with
            // after it closes. The edit changes three values, and those three are checked after
            // OK.
            Assert.True(ShowAndClose<DuplicateObjectsForm>(() => Module1.show_duplicate_objects_dialog(parent, data, true, false, true), f => { seen = f; f.Copies = 9; f.DuplicateToOneSideOnly = true; f.CloneDataSourceValues = true; }, true));
        }
        finally { Module1.measurementUnits = 0; }
        // Mode, Columns, Rows and both offsets come straight from data, and Units comes from
        // measurementUnits. With centimetres, DecimalPlaces is 2. With the boolean arguments true,
        // false, true, the form reports AllowDuplicateToNextTemplates false and IsFrontBackDesign
        // true.
        Assert.Equal((1, 3, 4, 0.5, 0.25, Units.Centimeters, 2, false, true), (seen.Mode, seen.Columns, seen.Rows, seen.HorizontalOffset, seen.VerticalOffset, seen.Units, seen.DecimalPlaces, seen.AllowDuplicateToNextTemplates, seen.IsFrontBackDesign));
        // OK writes the edits back. Setting DuplicateToOneSideOnly to true stores toReverseSide as
        // false, so the flag is kept inverted in the native struct.
        Assert.Equal((9, false, true), (data->copies, data->toReverseSide, data->cloneDataSourceValues));
        // Cancel returns false and discards the form's edit to 1, so copies keeps the 9 written
        // earlier.
        Assert.False(ShowAndClose<DuplicateObjectsForm>(() => Module1.show_duplicate_objects_dialog(parent, data, false, false, false), f => f.Copies = 1, false));
        Assert.Equal(9, data->copies);

        // One 8-byte block holds two ints: size[0] receives NumberOfRows and size[1] receives
        // NumberOfColumns, both read in and written back.
        int* size = (int*)Module1.@new(8);
        size[0] = 5; size[1] = 6;
        Assert.False(Module1.show_insert_layout_dialog(null, true, size, size + 1));
        Assert.True(ShowAndClose<InsertLayoutDialog>(() => Module1.show_insert_layout_dialog(parent, true, size, size + 1), f => { f.NumberOfRows = 2; f.NumberOfColumns = 3; }, true));
        Assert.Equal((2, 3), (size[0], size[1]));
        // Cancel leaves both values at 2 and 3 even though the form's rows were changed to 8.
        Assert.False(ShowAndClose<InsertLayoutDialog>(() => Module1.show_insert_layout_dialog(parent, false, size, size + 1), f => f.NumberOfRows = 8, false));
        Assert.Equal((2, 3), (size[0], size[1]));
    }

    [Fact]
    public void LicensingServiceRefusesAndBatchSizeHasAFloor()
    {
        // -1 is a sentinel. When the connection test fails, the call returns false and the port
        // value is left untouched.
        int port = -1;
        Assert.False(Module1.TestTcpConnection(&port, 100));
        Assert.Equal(-1, port);

        // With no licenseControlData set, InitializeBatchSize leaves the client's batch size at 0.
        var client = (ClrLSClient*)Module1.@new(8);
        Module1.InitializeBatchSize(client);
        Assert.Equal(0, Module1.GetBatchSize(client));
        var control = (LicenseControlData*)Module1.@new((ulong)sizeof(LicenseControlData));
        // licenseControlData is a global, so it is reset to null in finally.
        Module1.licenseControlData = control;
        try
        {
            // Values below 20000 are raised to 20000, and values at or above it are kept: 5000
            // becomes 20000, 20000 stays 20000, and 30000 stays 30000.
            foreach (var (value, expected) in new[] { (5000, 20000), (20000, 20000), (30000, 30000) })
            {
                control->batchSize = value;
                Module1.InitializeBatchSize(client);
                Assert.Equal(expected, Module1.GetBatchSize(client));
            }
        }
        finally { Module1.licenseControlData = null; }

        int version, release, build;
        // The three out pointers receive the Major, Minor and Build parts of Module1's own
        // assembly version.
        Module1.GetNativeAssemblyInfo(&version, &release, &build);
        var expectedVersion = typeof(Module1).Assembly.GetName().Version;
        Assert.Equal((expectedVersion.Major, expectedVersion.Minor, expectedVersion.Build), (version, release, build));

        // The 8-byte root holds one handle. Alloc writes a non-zero value, Set stores the client,
        // GetClient returns the same instance, and Free writes 0 back into the slot.
        var root = (LicensingControlServiceClientRoot*)Module1.@new(8);
        Module1.AllocLicensingControlServiceClientHandle(root);
        Assert.NotEqual(0L, *(long*)root);
        var serviceClient = new Seagull.Services.Licensing.LicensingControlServiceClient();
        Module1.SetLicensingControlServiceClient(root, serviceClient);
        Assert.Same(serviceClient, Module1.GetClient(root));
        Module1.FreeLicensingControlServiceClientHandle(root);
        Assert.Equal(0L, *(long*)root);
    }

    [Fact]
    public void WasatchPrinterFromSettingsAndHotFolder()
    {
        // A fresh GUID-named folder keeps this run's files apart from any other run.
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        string file = Path.Combine(folder, "PrinterSettings.xml"), pdf = Path.Combine(folder, "job.pdf"), port = Directory.CreateDirectory(Path.Combine(folder, "port")).FullName;
        // Only the first printer has a Features attribute and a BatchSize, which is 12. The second
        // printer has neither, so it covers the negative case.
        File.WriteAllText(file, "<PrinterSettings><Printers><PrinterSettingsPrinter Name='RIP' Features='Wasatch' BatchSize='12'/><PrinterSettingsPrinter Name='Zebra'/></Printers></PrinterSettings>");
        File.WriteAllText(pdf, "%PDF-1.4");
        // The finally block clears the settings file and reloads the features database. Without
        // that, the temporary printers would stay loaded for later tests.
        try
        {
            // Loads the printer features from the settings file passed as the second argument.
            Module1.InitializeBartenderData(Chars(""), Chars(file));
            Assert.True(Module1.IsNativeWasatchPrinter(Chars("RIP")));
            Assert.False(Module1.IsNativeWasatchPrinter(Chars("Zebra")));
            // The batch size comes from the settings entry, 12. The printer without the feature
            // yields 0.
            Assert.Equal(12, Module1.GetNativeWasatchPrinterOptimizedBatchSize(Chars("RIP"), 400, 600));
            Assert.Equal(0, Module1.GetNativeWasatchPrinterOptimizedBatchSize(Chars("Zebra"), 400, 600));
            // Submitting an existing PDF drops exactly one file into the port folder.
            Assert.True(Module1.SubmitNativeWasatchPrintJob(Chars(port), Chars(pdf), 2, 1, 400, 600));
            Assert.Single(Directory.GetFiles(port));
            // A source file that does not exist makes the submit return false.
            Assert.False(Module1.SubmitNativeWasatchPrintJob(Chars(port), Chars(Path.Combine(folder, "missing.pdf")), 1, 1, 400, 600));
        }
        finally { PrintingFeaturesDatabase.settingsFile = null; Module1.ReloadPrintingFeaturesDatabase(); }
    }

    [Fact]
    public void ColumnNamesBetweenLocalizedAndWildcard()
    {
        // HandleOnly keeps the wildcard handle and Localized turns __field__N into "Field N".
        // Wildcard goes the other way, and AsIs returns its input unchanged.
        Assert.Equal("__field__1", Module1.ConvertColumnName("__field__1", NameType.HandleOnly));
        Assert.Equal("Field 1", Module1.ConvertColumnName("__field__1", NameType.Localized));
        Assert.Equal("__field__2", Module1.ConvertColumnName("Field 2", NameType.Wildcard));
        Assert.Equal("Field 2", Module1.ConvertColumnName("Field 2", NameType.AsIs));

        // Text that is not in the bracketed [set].[field] form comes back unchanged.
        Assert.Equal("legacy join", Module1.ConvertJoinCondition("legacy join", "RS1", NameType.Wildcard));
        const string join = "[RS1].[Field 1] = [RS2].[Field 2]";
        // Only the sides qualified by the named record set are converted. RS3 appears in neither
        // side, so the condition stays the same.
        Assert.Equal(join, Module1.ConvertJoinCondition(join, "RS3", NameType.Wildcard));
        Assert.Equal("[RS1].[__field__1] = [RS2].[Field 2]", Module1.ConvertJoinCondition(join, "RS1", NameType.Wildcard));
        // Only the RS2 side is converted, and the <> operator is kept as it was.
        Assert.Equal("[RS1].[Field 1] <> [RS2].[__field__2]", Module1.ConvertJoinCondition("[RS1].[Field 1] <> [RS2].[Field 2]", "RS2", NameType.Wildcard));

        var rs1 = Rs("RS1", "Conn", "[Field 1]");
        rs1.Primary = false;
        rs1.SelectCommand = new SelectCommandData { Command = "SELECT [Field 1], [Field 2] FROM [T] WHERE ([Field 3]=1)" };
        var multi = new MultiRecordSetData { Name = "M", Primary = true, RecordSets = new List<RecordSetData> { rs1 }, Join = new JoinData { Condition = join } };
        var setup = Setup(ConnectionType.TextFile, "", multi);
        // A single call rewrites both the multi-record set's join condition and rs1's select list.
        // The [Field 3] in the WHERE clause stays localized.
        Module1.ConvertRecordSetNames(setup, "RS1", NameType.Wildcard);
        Assert.Equal("[RS1].[__field__1] = [RS2].[Field 2]", multi.Join.Condition);
        Assert.Equal("SELECT [__field__1], [__field__2] FROM [T] WHERE ([Field 3]=1)", rs1.SelectCommand.Command);

        var fields = new List<FieldData> { new FieldData { Name = "[Orders].[Qty]" }, new FieldData { Name = "[Lines].[Qty]" } };
        // Only the LocalReference alias is applied, so [Orders] becomes [O]. The TableName alias
        // for Lines leaves [Lines] as it is.
        Module1.ApplyLocalReferenceAliases(fields, new List<AliasData> { new AliasData { Type = AliasType.LocalReference, Name = "O", Target = "Orders" }, new AliasData { Type = AliasType.TableName, Name = "L", Target = "Lines" } });
        Assert.Equal(new[] { "[O].[Qty]", "[Lines].[Qty]" }, fields.ConvertAll(f => f.Name));
    }

    [Fact]
    public void TextFileBatchPrintConversion()
    {
        var rs = Rs("RS", "Conn", "[T].[__field__1]", "[T].[__field__2]");
        rs.SelectCommand = new SelectCommandData { Command = "SELECT [__field__1] FROM [T]" };
        rs.AliasList = new List<AliasData> { new AliasData { Type = AliasType.LocalReference, Name = "L", Target = "T" }, new AliasData { Type = AliasType.ExpressionOutput, Name = "A", Target = "[__field__2]" }, new AliasData { Name = "Plain", Target = "[Gone]" } };
        var setup = Setup(ConnectionType.TextFile, "FirstRecordIsHeader=False", rs);
        var doc = Doc(setup);
        // engineCalls is a shared static log. It is cleared so only this conversion's calls are
        // compared.
        Module1.engineCalls.Clear();
        Assert.True(Module1.HandleBatchPrintDataSourceConversionForDataFileRecordSetTextFileClient(doc, setup, rs, setup.DatabaseConnections[0]));
        // The conversion writes a connection string with FirstRecordIsHeader true into the
        // document's setup, although the setup started with it false.
        Assert.True(new TextFileDbConnectionStringBuilder(Module1.GetDataSourceSetupFromFormatDoc(doc).DatabaseConnections[0].ConnectionString).FirstRecordIsHeader);
        // The wildcard handles in the select command and the schema field list come back as
        // localized "Field N" names.
        Assert.Equal("SELECT [Field 1] FROM [T]", rs.SelectCommand.Command);
        Assert.Equal(new[] { "[T].[Field 1]", "[T].[Field 2]" }, rs.LastKnownSchemaFieldList.ConvertAll(f => f.Name));
        Assert.Equal(new[] { "L=T", "A=[Field 2]", "A=[Field 2]" }, rs.AliasList.ConvertAll(a => $"{a.Name}={a.Target}"));
        // Exactly one engine call is made. It converts the format's field names to Localized,
        // qualified by the local alias [L] instead of the table [T].
        Assert.Equal(new[] { "ConvertFormatFieldNames Localized [L].[__field__1],[L].[__field__2]" }, Module1.engineCalls);
        // A null document makes the conversion return false.
        Assert.False(Module1.HandleBatchPrintDataSourceConversionForDataFileRecordSetTextFileClient(null, setup, rs, setup.DatabaseConnections[0]));
    }

    [Fact]
    public void PromptByPlainName()
    {
        var lot = new FilterVariableInfo { PlainName = "Lot", VariableType = FilterVariableTypes.Prompt };
        var prompts = new List<FilterVariableInfo> { new FilterVariableInfo { PlainName = "Batch" }, lot };
        // A match needs both the same PlainName and VariableType Prompt. "Batch" keeps the default
        // type, so it is not returned. An empty name and a null list both give null.
        Assert.Same(lot, Module1.GetPrompt(null, Str("Lot"), prompts));
        Assert.Null(Module1.GetPrompt(null, Str("Batch"), prompts));
        Assert.Null(Module1.GetPrompt(null, Str(""), prompts));
        Assert.Null(Module1.GetPrompt(null, Str("Lot"), null));
    }

    [Fact]
    public void NativeShims()
    {
        // _errno gives the pointer that memmove_s sets on failure. It is read after each failing
        // call.
        var errno = Module1._errno();
        byte* dst = stackalloc byte[4], src = stackalloc byte[5];
        src[0] = 42;
        // A zero-length request with null pointers succeeds with 0.
        Assert.Equal(0, Module1.memmove_s(null, 0, null, 0));
        // A null destination with a non-zero size returns 22, the C runtime's EINVAL, and stores
        // the same value in errno. A null source does the same.
        Assert.Equal(22, Module1.memmove_s(null, 4, src, 1));
        Assert.Equal(22, *errno);
        Assert.Equal(22, Module1.memmove_s(dst, 4, null, 1));
        // A count of 5 is larger than the destination size of 4, so the call returns 34, ERANGE. A
        // count equal to the size copies the data.
        Assert.Equal(34, Module1.memmove_s(dst, 4, src, 5));
        Assert.Equal(34, *errno);
        Assert.Equal(0, Module1.memmove_s(dst, 4, src, 4));
        Assert.Equal(42, dst[0]);

        var image = (SImage*)Module1.@new(448);
        SImage* images = image;
        Module1.engineCalls.Clear();
        // The first call frees the list, nulls the caller's pointer and logs CleanupList. The
        // second call sees null and does nothing, so the log has one entry.
        Module1.DeleteSImageList(&images);
        Module1.DeleteSImageList(&images);
        Assert.True(images == null);
        Assert.Equal(new[] { "CleanupList" }, Module1.engineCalls);

        Module1.DestroyStandardException((std.exception*)Module1.@new(32), true);
        Module1.DestroyBadCast((std.bad_cast*)Module1.@new(16), true);
        // DestroyPtGuard is called once on the guard as allocated, and again after its first word
        // points to a 64-byte block.
        var guard = (std.PtGuard*)Module1.@new(8);
        Module1.DestroyPtGuard(guard);
        *(long*)guard = (long)Module1.@new(64);
        Module1.DestroyPtGuard(guard);

        // One 8-byte slot is reused for several handle kinds. Each Free writes 0 back, which makes
        // the slot ready for the next Alloc.
        var slot = Module1.@new(8);
        Module1.AllocObjectHandle((ObjectRoot*)slot);
        Module1.SetObjectTarget((ObjectRoot*)slot, "target");
        Assert.Equal("target", Module1.GetObjectTarget((ObjectRoot*)slot));
        Module1.FreeObjectHandle((ObjectRoot*)slot);
        Assert.Equal(0L, *(long*)slot);
        var proxy = new DatabaseConfigurationProxy.delegate_proxy_type(null);
        Module1.AllocDatabaseConfigurationDelegateHandle((DatabaseConfigurationDelegateRoot*)slot);
        Module1.SetDatabaseConfigurationDelegate((DatabaseConfigurationDelegateRoot*)slot, proxy);
        Assert.Same(proxy, Module1.GetDatabaseConfigurationDelegate((DatabaseConfigurationDelegateRoot*)slot));
        Module1.FreeDatabaseConfigurationDelegateHandle((DatabaseConfigurationDelegateRoot*)slot);
        var pdfProxy = new NativePDFPrinterClrSupport.NativePDFPrinterFileLocationDataSource.delegate_proxy_type(null);
        Module1.AllocPdfFileLocationDelegateHandle((PdfFileLocationDelegateRoot*)slot);
        Module1.SetPdfFileLocationDelegate((PdfFileLocationDelegateRoot*)slot, pdfProxy);
        Assert.Same(pdfProxy, Module1.GetPdfFileLocationDelegateTarget((PdfFileLocationDelegateRoot*)slot));
        Module1.FreePdfFileLocationDelegateHandle((PdfFileLocationDelegateRoot*)slot);
        Assert.Equal(0L, *(long*)slot);
        var reader = new TextFileDbDataReader();
        *(long*)slot = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        Module1.SetTextFileDbDataReader((TextFileDbDataReaderRoot*)slot, reader);
        Assert.Same(reader, Module1.GetTextFileDbDataReader((TextFileDbDataReaderRoot*)slot));
        Module1.FreeTextFileDbDataReaderHandle((TextFileDbDataReaderRoot*)slot);
        Assert.Equal(0L, *(long*)slot);

        var rect = (CRect*)Module1.@new(16);
        *(tagRECT*)rect = new tagRECT { left = 1, top = 2, right = 11, bottom = 12 };
        // dx is added to left and right, and dy to top and bottom: (1,2,11,12) offset by (5,-2)
        // gives (6,0,16,10).
        Module1.OffsetRect(rect, 5, -2);
        var moved = *(tagRECT*)rect;
        Assert.Equal((6, 0, 16, 10), (moved.left, moved.top, moved.right, moved.bottom));

        Assert.True(Module1.CreateColumnManager() != null);
        Module1.engineCalls.Clear();
        // Delete logs SearchItem with -1 and insert logs it with 1, in call order.
        Module1.SearchDeleteItem(null, null);
        Module1.SearchInsertItem(null, null);
        Assert.Equal(new[] { "SearchItem -1", "SearchItem 1" }, Module1.engineCalls);
        long now;
        // GetTime returns Unix seconds and also stores them through the pointer. The 5-second
        // bound allows for slow runs.
        Assert.Equal(Module1.GetTime(&now), now);
        Assert.True(Math.Abs(DateTimeOffset.UtcNow.ToUnixTimeSeconds() - now) < 5);
    }
}
