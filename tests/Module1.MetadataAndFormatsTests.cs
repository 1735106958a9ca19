/*
 * Checks that native structs and managed types convert both ways: corner info, picture format
 * settings, database field-name flags, date offsets, date and number formats, and document
 * metadata. It also covers property-page handlers and the dropdown record picker control. Handlers
 * report side effects by appending to the shared Module1.engineCalls log, which each test clears
 * before comparing. The globals activeView and activeDocument are saved and restored around the
 * code that changes them. WStr builds the native string arguments, and WithCulture runs code under
 * a given thread culture because parsing depends on it.
 */
using System;
using System.Globalization;
using System.Threading;
using BarTender.Managed;
using Seagull.Data.Core;
using Seagull.Data.Formatting;
using Seagull.Forms.Controls;
using Xunit;
using FeatureId = Seagull.License.FeatureId;

public unsafe class Module1MetadataAndFormatsTests
{
    /// <summary>
    /// Allocates an 8-byte string slot, fills it from the pinned characters and returns it.
    /// </summary>
    static ATL.CStringW* WStr(string s)
    {
        var p = (ATL.CStringW*)Module1.@new(8);
        fixed (char* c = s) Module1.anjc((ATL.cn*)p, c);
        return p;
    }

    /// <summary>
    /// The thread culture is restored in finally even if f throws, so later tests keep their
    /// culture.
    /// </summary>
    static T WithCulture<T>(string name, Func<T> f)
    {
        var old = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
        try { return f(); } finally { Thread.CurrentThread.CurrentCulture = old; }
    }

    [Fact]
    public void CornersPage()
    {
        var native = new CornerInfo { CornerType = 1, WidthEqualsHeight = true, Width = 5, Height = 7 };
        var managed = new CornerOptions.CornerInfo();
        // CornerType 1 maps to Rounded, and copying back gives 1 again. The width flag and both
        // sizes pass through unchanged.
        Module1.CopyToManagedCornerInfo(&native, managed);
        Assert.Equal((CornerOptions.CornerType.Rounded, true, 5, 7), (managed.CornerType, managed.WidthEqualsHeight, managed.Width, managed.Height));
        var back = new CornerInfo();
        Module1.CopyToNativeCornerInfo(managed, &back);
        Assert.Equal((1, true, 5, 7), (back.CornerType, back.WidthEqualsHeight, back.Width, back.Height));

        var page = new CornersPage { UpdateCorners = true };
        // The return value follows UpdateCorners: 1 when it is set and 0 when it is not.
        Assert.Equal(1, Module1.OnUpdateCorners(&page, 0, 0));
        page.UpdateCorners = false;
        Assert.Equal(0, Module1.OnUpdateCorners(&page, 0, 0));
    }

    [Fact]
    public void DataEntryPages()
    {
        var column = (DataEntryColumnPage*)Module1.@new(776);
        var entry = (DataEntryPage*)Module1.@new(8);
        // Each page type has its own non-null message map.
        Assert.True(Module1.GetMessageMap(column) != null && Module1.GetMessageMap(entry) != null && Module1.GetMessageMap(column) != Module1.GetMessageMap(entry));
        Module1.engineCalls.Clear();
        // OnSetActive returns 1 for both pages, and each page loads its own settings in call
        // order.
        Assert.Equal(1, Module1.OnSetActive(column));
        Assert.Equal(1, Module1.OnSetActive(entry));
        Assert.Equal(new[] { "LoadColumnSettings", "LoadDataEntrySettings" }, Module1.engineCalls);

        var old = Module1.activeView;
        var view = (ObjectEditorView*)Module1.@new(0x2fe8);
        try
        {
            Module1.engineCalls.Clear();
            Module1.activeView = null;
            // With no active view, OnApply returns 1 and logs nothing. With an unmodified view it
            // also logs nothing. Only a modified view produces the single adnj entry.
            Assert.Equal(1, Module1.OnApply(column, true));
            Module1.activeView = view;
            Module1.OnApply(column, true);
            view->Modified = true;
            Module1.OnApply(column, true);
            Assert.Equal(new[] { "adnj" }, Module1.engineCalls);
        }
        finally { Module1.activeView = old; }

        var host = (Microsoft.VisualC.MFC.DataEntryFormsControl*)Module1.@new(8);
        var parent = Module1.CreateDialogItem(null, 1);
        // The host window hosts a DataEntryPropertyPage. It can be found under the parent and id
        // 1200 until it is released.
        Assert.Equal(1, Module1.CreateHostWindow(host, 0x50000000u, null, parent, 1200));
        Assert.IsType<DataEntryPropertyPage>(Module1.windows[(IntPtr)host].Control);
        Assert.True(Module1.anpk(parent, 1200) == (CWnd*)host);
        Module1.ReleaseHostWindow(host);
        Assert.True(Module1.anpk(parent, 1200) == null);
        Module1.anpq(parent);
        Module1.free(view);
        Module1.free(column);
        Module1.free(entry);
        Module1.free(host);
    }

    [Fact]
    public void PictureFormatSettingsBothWays()
    {
        var settings = new PictureTypeFormatterSettings { PictureFormat = PictureFileFormat.Png, PictureColors = PictureColors.Grayscale, PictureDithering = PictureColorDithering.Diffusion, PictureJPEGQuality = 80, PictureSizing = PictureSizing.Percentage, Width = 300, Height = 200, PictureFitToRectangle = true, PicturePercentageOfOriginalSize = 50 };
        var data = new PictureFormatData();
        Module1.ApplySettings(&data, settings);
        // A null settings object leaves data as it was, so the round trip still returns the first
        // settings.
        Module1.ApplySettings(&data, null);
        var copy = new PictureTypeFormatterSettings();
        Module1.UpdateSettings(copy, &data);
        Assert.Equal((PictureFileFormat.Png, PictureColors.Grayscale, PictureColorDithering.Diffusion, 80, PictureSizing.Percentage), (copy.PictureFormat, copy.PictureColors, copy.PictureDithering, copy.PictureJPEGQuality, copy.PictureSizing));
        Assert.Equal((300, 200, true, 50), (copy.Width, copy.Height, copy.PictureFitToRectangle, copy.PicturePercentageOfOriginalSize));
    }

    [Fact]
    public void DateTimeOffsetsInEachUnit()
    {
        var start = new DateTime(2024, 1, 31, 10, 0, 0);
        // offsetUnit 0 moves by days, forward by 2 or back by 2 when the last flag is true. An
        // unused offset or a null pointer returns start unchanged.
        var offset = new DateTimeOffsetData { offsetUsed = true, offsetUnit = 0, offsetValue = 2 };
        Assert.Equal(new DateTime(2024, 2, 2, 10, 0, 0), Module1.AdjustDateTimeWithOffset(start, &offset, false));
        Assert.Equal(new DateTime(2024, 1, 29, 10, 0, 0), Module1.AdjustDateTimeWithOffset(start, &offset, true));
        offset.offsetUsed = false;
        Assert.Equal(start, Module1.AdjustDateTimeWithOffset(start, &offset, false));
        Assert.Equal(start, Module1.AdjustDateTimeWithOffset(start, null, false));

        // Units run 1 weeks, 2 months, 3 years, 4 hours, 5 minutes and 6 seconds. Unit 7 changes
        // nothing. Two weeks adds 14 days.
        Assert.Equal(new DateTime(2024, 2, 14, 10, 0, 0), Module1.AdjustDateTimeWithOffset(start, 2, 1, false));
        // One month from the 31st lands on the last day of the next month. 1.5 months lands 14.5
        // days after that result.
        Assert.Equal(new DateTime(2024, 2, 29, 10, 0, 0), Module1.AdjustDateTimeWithOffset(start, 1, 2, false));
        Assert.Equal(new DateTime(2024, 3, 14, 22, 0, 0), Module1.AdjustDateTimeWithOffset(start, 1.5, 2, false));
        Assert.Equal(new DateTime(2023, 1, 31, 10, 0, 0), Module1.AdjustDateTimeWithOffset(start, 1, 3, true));
        // 3.5 hours adds 3 h 30 min, 45 minutes with the inverse flag subtracts 45 min, and 30
        // seconds adds 30 s.
        Assert.Equal(new DateTime(2024, 1, 31, 13, 30, 0), Module1.AdjustDateTimeWithOffset(start, 3.5, 4, false));
        Assert.Equal(new DateTime(2024, 1, 31, 9, 15, 0), Module1.AdjustDateTimeWithOffset(start, 45, 5, true));
        Assert.Equal(new DateTime(2024, 1, 31, 10, 0, 30), Module1.AdjustDateTimeWithOffset(start, 30, 6, false));
        Assert.Equal(start, Module1.AdjustDateTimeWithOffset(start, 30, 7, false));

        var time = new _SYSTEMTIME { wYear = 2024, wMonth = 12, wDay = 31, wHour = 23, wMinute = 59, wSecond = 59, wMilliseconds = 5 };
        // One second past the year's last second rolls over into the next year. Milliseconds are
        // kept and wDayOfWeek is recomputed.
        var next = Module1.AdjustDateTimeWithOffset(&time, 1, 6, false);
        Assert.Equal((2025, 1, 1, 0, 0, 0, 5, (ushort)DayOfWeek.Wednesday), (next.wYear, next.wMonth, next.wDay, next.wHour, next.wMinute, next.wSecond, next.wMilliseconds, next.wDayOfWeek));
    }

    [Fact]
    public void DateAndNumberFormats()
    {
        // A leading @ is stripped. A lone M gains a % so .NET reads it as a custom specifier
        // rather than a standard one. D and multi-letter patterns pass unchanged, and null returns
        // null.
        Assert.Equal("d", Module1.ConvertStandardToCustomFormat("@d"));
        Assert.Equal("T", Module1.ConvertStandardToCustomFormat("@T"));
        Assert.Equal("%M", Module1.ConvertStandardToCustomFormat("M"));
        Assert.Equal("D", Module1.ConvertStandardToCustomFormat("D"));
        Assert.Equal("yyyy", Module1.ConvertStandardToCustomFormat("yyyy"));
        Assert.Null(Module1.ConvertStandardToCustomFormat(null));
        // Returns the current culture's LCID, which is 1031 for de-DE.
        Assert.Equal(1031, WithCulture("de-DE", Module1.GetDefaultLocale));

        var y = WStr("y");
        // Returns true only when y appears outside quotes and escapes. "'yyyy'" and "\y" are
        // literals, while "'a'y" leaves the y unquoted.
        Assert.True(Module1.IsMixedFormat(WStr("dd yyyy"), y));
        Assert.False(Module1.IsMixedFormat(WStr("'yyyy'"), y));
        Assert.False(Module1.IsMixedFormat(WStr("\\y"), y));
        Assert.True(Module1.IsMixedFormat(WStr("'a'y"), y));

        // IsNumeric uses the current culture, so en-US accepts currency and grouping.
        // StringToDouble uses the given LCID, or the current culture when it is 0. Text it cannot
        // parse gives 0.0.
        Assert.True(WithCulture("en-US", () => Module1.IsNumeric(WStr("$1,000"))));
        Assert.False(WithCulture("en-US", () => Module1.IsNumeric(WStr("abc"))));
        Assert.Equal(1234.5, Module1.StringToDouble(WStr("1.234,5"), 1031));
        Assert.Equal(1234.5, WithCulture("en-US", () => Module1.StringToDouble(WStr("1,234.5"), 0)));
        Assert.Equal(0.0, Module1.StringToDouble(WStr("abc"), 1033));
    }

    [Fact]
    public void DatabaseFieldNameFlagsBothWays()
    {
        var field = new FieldName { HasPrimaryKey = true, IsPrimaryKey = true, SupportsDataUpdate = false, HasWritePermissions = true };
        var native = new DbFieldName();
        // Each bool becomes 1 or 0. A null native pointer is accepted and ignored.
        Module1.CopyToNativeFieldName(null, &native, field);
        Assert.Equal((1, 1, 0, 1), (native.hasPrimaryKey, native.isPrimaryKey, native.hasUpdate, native.hasWritePermissions));
        Module1.CopyToNativeFieldName(null, null, field);

        native = new DbFieldName { hasPrimaryKey = 0, isPrimaryKey = 0, hasUpdate = 5, hasWritePermissions = -1 };
        // The asserted tuple pins down how each native integer maps back onto the field's flags.
        Module1.CopyToManagedFieldName(null, &native, field);
        Assert.Equal((false, true, true, false), (field.HasPrimaryKey, field.IsPrimaryKey, field.SupportsDataUpdate, field.HasWritePermissions));
    }

    [Fact]
    public void DocumentMetadata()
    {
        var d = (DocumentMetadata*)Module1.@new(8);
        Module1.CreateMetadata(d);
        Module1.LoadMetadataXml(d, WStr("<Metadata><Author>A</Author><Title>T</Title></Metadata>"));
        // The loaded XML seeds Author and Title. Set overrides Author, and the managed-string
        // overload adds Subject.
        Assert.True(Module1.SetMetadataValue(d, WStr("Author"), WStr("X")));
        Module1.SetMetadataValue(d, WStr("Subject"), "S");
        var metadata = Module1.GetMetadata((GcRootDocumentMetadata*)d);
        Assert.Equal(("X", "T", "S"), (metadata["Author"], metadata["Title"], metadata["Subject"]));
        // Release nulls the caller's pointer, and a second call on null is accepted.
        Module1.ReleaseMetadata(&d);
        Assert.True(d == null);
        Module1.ReleaseMetadata(&d);

        var control = (DocumentMetadataControl*)Module1.CreateDocumentMetadataControl();
        Assert.True(control != null && Module1.GetDocumentMetadataControlRuntimeClass() != null);
        Module1.engineCalls.Clear();
        var msg = new tagMSG();
        // PreTranslateMessage returns 0 after passing the message to the base handler exactly
        // once.
        Assert.Equal(0, Module1.PreTranslateMessage(control, &msg));
        Assert.Equal(new[] { "BasePreTranslateMessage" }, Module1.engineCalls);
        Module1.free(control);
    }

    [Fact]
    public void WizardPageFactoryMakesOnlyTheGlobalDataFieldPage()
    {
        // Only id 12313 builds a page. The neighbouring id returns null.
        var page = Module1.CreateWizardPage(12313u);
        Assert.True(page != null);
        Assert.True(Module1.CreateWizardPage(12314u) == null);
        Module1.free(page);
    }

    [Fact]
    public void DropdownRecordPickerControl()
    {
        var d = (DropdownRecordPickerControlData*)Module1.CreateDropdownRecordPickerControlData();
        // The clone is a separate instance with the same fixed help, preview and resource values.
        var clone = (DropdownRecordPickerControlData*)Module1.CloneObject(d);
        Assert.True(d != null && clone != null && clone != d && Module1.GetDropdownRecordPickerRuntimeClass() != null);
        Assert.Equal((64, 3, 5823, 1031, 16049), (Module1.GetHelpContext(d), Module1.GetPreviewType(d), Module1.GetNonNameEntryNode(d), Module1.GetTransformSetupNode(d), Module1.GetDefaultSymbologyNameResourceId(d)));
        Assert.True(Module1.ParseFormatedNumberEntry(d) && Module1.SupportsPreview(d) && Module1.SupportsFixtureConfig(d) && Module1.ReadOnlyNameAndPromptText(d));

        var features = new CUIntArray();
        // A null array gives a count of 0. With an array the count is 1 and the first entry is
        // DropdownRecordPicker.
        Assert.Equal(0, Module1.GetTrialFeatures(d, null, true));
        Assert.Equal(1, Module1.GetTrialFeatures(d, &features, true));
        Assert.Equal((uint)FeatureId.DropdownRecordPicker, features.m_pData[0]);
        Module1.free(features.m_pData);
        var old = Module1.activeDocument;
        var doc = new FormatDoc();
        try
        {
            Module1.activeDocument = null;
            // With no document, or with a document that has no first trial feature, the feature
            // counts as unreleased or uncommitted. Once the document names a trial feature, or the
            // third argument is 0u, the check returns false.
            Assert.True(Module1.IsFeatureUnreleasedOrUncommitted(d, FeatureId.DropdownRecordPicker));
            Module1.activeDocument = &doc;
            Assert.True(Module1.IsFeatureUnreleasedOrUncommitted(d, FeatureId.DropdownRecordPicker));
            doc.FirstTrialFeature = FeatureId.Scales;
            Assert.False(Module1.IsFeatureUnreleasedOrUncommitted(d, FeatureId.DropdownRecordPicker));
            Assert.False(Module1.IsFeatureUnreleasedOrUncommitted(d, FeatureId.Scales));
            Assert.False(Module1.IsFeatureUnreleasedOrUncommitted(d, FeatureId.DropdownRecordPicker, 0u));
        }
        finally { Module1.activeDocument = old; }

        var props = new ObjectDisplayProperties();
        Module1.ModifyObjectProperties(d, &props);
        Assert.Equal(33231, props.NameId);
        Module1.free(d);
        Module1.free(clone);
    }

    [Fact]
    public void GcRootsAndAllocators()
    {
        var a = (GcRootRecordSet*)Module1.@new(8);
        var b = (GcRootRecordSet*)Module1.@new(8);
        Module1.AllocRecordSet(a);
        Assert.Null(Module1.GetRecordSet(a));
        var set = new RecordSet();
        Module1.SetRecordSet(a, set);
        // AllocRecordSet(b, a) puts a's target into a new handle in b, so freeing a zeroes a but
        // leaves b valid. A Get on a then throws.
        Module1.AllocRecordSet(b, a);
        Module1.FreeRecordSet(a);
        Assert.Equal(0, *(long*)a);
        Assert.Same(set, Module1.ToRecordSet(b));
        Assert.Throws<InvalidOperationException>(() => Module1.GetRecordSet(a));
        Module1.FreeRecordSet(b);
        Module1.free(a);
        Module1.free(b);

        // A count of 0 returns null, ordinary counts allocate, and counts this large throw instead
        // of returning memory.
        Assert.True(Module1.AllocatePathItems(null, 0) == null);
        var items = Module1.AllocatePathItems(null, 256);
        var nodes = Module1.AllocatePathListNodes(null, 100);
        Assert.True(items != null && nodes != null);
        Assert.ThrowsAny<Exception>(() => { Module1.AllocatePathItems(null, 1152921504606846976UL); });
        Assert.ThrowsAny<Exception>(() => { Module1.AllocatePathListNodes(null, 461168601842738791UL); });
        Module1.free(items);
        Module1.free(nodes);
    }
}
