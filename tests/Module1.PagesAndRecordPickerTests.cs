/*
 * Exercises Module1's native-object helpers through xUnit. Each test allocates raw blocks with
 * Module1.@new and casts them to the view, page, dialog, archive or handle types under test. It
 * calls the Module1 function, asserts the returned values or the fields it wrote, and releases
 * every block with Module1.delete. Several tests set Module1's shared globals (focusWindow,
 * activeDocument, namedDataSources and the field-name lists) before a call and reset them
 * afterwards, so later tests find them null or empty again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using BarTender.Managed.RFID;
using Xunit;

public unsafe class Module1PagesAndRecordPickerTests
{
    [Fact]
    public void ObjectEditorViewDefaultsAndLock()
    {
        // acyx returns a fresh ObjectEditorView, and the defaults below are read before any
        // Options block is attached to it.
        var v = (ObjectEditorView*)Module1.acyx();
        // The tuple pins every default at once: mouse activation, editable and selectable all
        // return 1, the maximum size is int.MaxValue, and both the context-menu id and the help id
        // are 0.
        Assert.Equal((1, 1, 1, int.MaxValue, 0u, 0u), (Module1.OnMouseActivate(v, null, 0, 0), Module1.IsEditable(v), Module1.IsSelectable(v), Module1.GetMaximumSize(v), Module1.GetContextMenuId(v), Module1.GetHelpId(v)));
        Assert.True(Module1.GetViewWindow(v) == null && Module1.GetToolbar(v) == null && !Module1.GetPreferredRect(v, null));
        // With Options still unset, the view reports unlocked.
        Assert.False(Module1.IsLocked(v));
        var o = (ViewOptionsData*)Module1.@new(8);
        v->Options = o;
        o->afmr = true;
        Assert.True(Module1.IsLocked(v));
        // Only afmr decides the lock, so clearing it while setting the other three flags must
        // unlock the view again.
        o->afmr = false; o->afmo = o->afmp = o->afmq = true;
        Assert.False(Module1.IsLocked(v));
        Module1.delete(o); Module1.delete(v);
    }

    [Fact]
    public void PagesAndDialogs()
    {
        // The same block is passed as each page type below, so each result comes from the overload
        // chosen for that static type.
        var page = Module1.@new(8);
        // Each page class has its own message map, and repeated calls for one class return the
        // same map.
        Assert.True(Module1.GetMessageMap((OrderPage*)page) != Module1.GetMessageMap((PaperPage*)page));
        Assert.True(Module1.GetMessageMap((ScriptPage*)page) == Module1.GetMessageMap((ScriptPage*)page));
        Assert.True(Module1.GetPagePreviewBaseClass() != null);
        Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { Module1.OnSetActive((OrderPage*)page), Module1.OnSetActive((PaperPage*)page), Module1.OnSetActive((PaperPageThermal*)page), Module1.OnSetActive((PrintVerifierPage*)page) });
        Assert.Equal((1, 1, 0L, 1), (Module1.ValidatePage((ScreenDataPage*)page, true), Module1.ValidatePage((PrintVerifierPage*)page, true), Module1.OnDataChanged((ScreenDataPage*)page, 0, 0), Module1.OnEraseBkgnd((PagePreview*)page, null)));
        // The parameterless GetHelpId returns the fixed id 5936.
        Assert.Equal(5936u, Module1.GetHelpId());
        Assert.True(Module1.IsEnabled((PageSetupTab*)page) && !Module1.IsModified((PageSetupPaperPage*)page));

        var dialog = (PageSetupDialog*)Module1.@new(8);
        try
        {
            // With no focused window, the dialog allows its default action.
            Assert.True(Module1.IsDefaultActionAllowed(dialog));
            // focusWindow is shared state. Focus on dialog item 5513 blocks the default action and
            // focus on item 5514 allows it again. The finally block resets it to null so later
            // tests start without focus.
            Module1.focusWindow = (HWND__*)Module1.CreateDialogItem((CWnd*)dialog, 5513);
            Assert.False(Module1.IsDefaultActionAllowed(dialog));
            Module1.focusWindow = (HWND__*)Module1.CreateDialogItem((CWnd*)dialog, 5514);
            Assert.True(Module1.IsDefaultActionAllowed(dialog));
        }
        finally { Module1.focusWindow = null; Module1.delete(dialog); Module1.delete(page); }
    }

    [Fact]
    public void GdiPlusColourAndGraphics()
    {
        var c = (Gdiplus.Color*)Module1.@new(8);
        // ConstructColor reverses the three low bytes and forces the top byte to 0xFF, so
        // 0x00336699 becomes 0xFF996633.
        Module1.ConstructColor(c, 0x00336699);
        Assert.Equal(0xFF996633u, *(uint*)c);
        *(long*)c = 0x5152;
        Module1.DestroyGraphics((Gdiplus.Graphics*)c);
        Assert.Contains(0x5152L, Module1.gdipDeleted);
        Module1.delete(c);
    }

    [Fact]
    public void PerformanceCounters()
    {
        // A null list must be accepted without throwing.
        Module1.GetInterfaceNames(null);
        var names = new List<string> { "IExisting" };
        // The two interface names are appended after the entries already in the list instead of
        // replacing them.
        Module1.GetInterfaceNames(names);
        Assert.Equal(new[] { "IExisting", "IFormat", "IApplication" }, names);

        var counters = new CounterCreationDataCollection();
        Module1.AddCounter(counters, "Jobs", "Jobs sent");
        Assert.Equal(("Jobs", "Jobs sent", PerformanceCounterType.NumberOfItems32), (counters[0].CounterName, counters[0].CounterHelp, counters[0].CounterType));

        // Creating the counters both before and after PublishPerformanceSize(7) checks that the
        // second creation picks up the published size, which znb then reports.
        Module1.RegisterPerformanceCounters();
        Module1.CreatePerformanceCounters();
        Module1.PublishPerformanceSize(7);
        Module1.CreatePerformanceCounters();
        Assert.Equal(7, Module1.znb()->size);
        Module1.UnregisterPerformanceCounters();

        var dict = (xk*)Module1.@new(8);
        // A freshly constructed slot has no target until Assign stores one.
        Module1.Construct(dict);
        Assert.Null(Module1.GetTarget(dict));
        var map = new Dictionary<string, PerformanceCounter>();
        Module1.Assign(dict, map);
        Assert.Same(map, Module1.GetTarget(dict));
        // Free zeroes the slot. After that, both reading and freeing again throw
        // InvalidOperationException, so a second Free is detected rather than repeated.
        Module1.Free(dict);
        Assert.Equal(0L, *(long*)dict);
        Assert.Throws<InvalidOperationException>(() => Module1.GetTarget(dict));
        Assert.Throws<InvalidOperationException>(() => Module1.Free(dict));

        var name = (xm*)Module1.@new(8);
        Module1.Construct(name);
        // The same Construct, Assign, GetTarget and Free order applies when the target is a
        // string.
        Module1.Assign(name, "Client");
        Assert.Equal("Client", Module1.GetTarget(name));
        Module1.Free(name);
        var counter = (xn*)Module1.@new(8);
        var pc = new PerformanceCounter();
        // Construct with a counter stores that instance directly, and Dereference hands back the
        // same object.
        Module1.Construct(counter, pc);
        Assert.Same(pc, Module1.Dereference(counter));
        Module1.Free(counter);
        Module1.delete(dict); Module1.delete(name); Module1.delete(counter);
    }

    [Fact]
    public void RecordPickerControl()
    {
        var d = (RecordPickerControlData*)Module1.CreateRecordPickerObject();
        // CreateNew must return a separate object, not the source it was given.
        var copy = Module1.CreateNew(d);
        Assert.True(copy != null && copy != (ObjectData*)d && Module1.GetRecordPickerBaseClass() != null);
        // The record picker's constants are: property mask 63, name resource 5822, icon 1030, help
        // id 16047, minimum version 88724, default alignment 3, and edit mode 2 for the true
        // argument.
        Assert.Equal((63, 5822, 1030, 16047, 88724, 3, 2), (Module1.GetSupportedProperties(d), Module1.GetNameResourceId(d), Module1.GetIconId(d), Module1.GetHelpId(d), Module1.GetMinimumVersion(d), Module1.GetDefaultAlignment(d), Module1.GetEditMode(d, true)));
        Assert.False(Module1.IsPrintable(d));
        Assert.True(Module1.CanMove(d) && Module1.CanLock(d) && Module1.IsDataEntryControl(d));

        var ar = (SArchive*)Module1.@new((ulong)sizeof(SArchive));
        // One archive is serialized three times with different Version values, and its counters
        // record which sections each pass wrote. The totals come to base three times, old and
        // trailer twice each, and current once.
        foreach (var version in new uint[] { 87802, 87803, 111046 }) { ar->Version = version; Module1.Serialize(d, ar); }
        Assert.Equal((3, 2, 1, 2), (ar->Base, ar->Old, ar->Current, ar->Trailer));

        // A null array yields 0, while a real array receives exactly one entry, RecordPicker.
        Assert.Equal(0, Module1.GetUsedFeatures(d, null, true));
        var features = (CUIntArray*)Module1.@new((ulong)sizeof(CUIntArray));
        Assert.Equal(1, Module1.GetUsedFeatures(d, features, true));
        Assert.Equal((uint)Seagull.License.FeatureId.RecordPicker, features->m_pData[0]);
        Assert.True(Module1.UsesFeature(d, Seagull.License.FeatureId.RecordPicker));
        Assert.False(Module1.UsesFeature(d, Seagull.License.FeatureId.DropdownRecordPicker));
        var doc = (FormatDoc*)Module1.@new(8);
        // activeDocument is shared state read by UsesFeature, and the finally block clears it
        // again.
        Module1.activeDocument = doc;
        try
        {
            Assert.True(Module1.UsesFeature(d, Seagull.License.FeatureId.RecordPicker));
            // Once the document's FirstTrialFeature is Scales, UsesFeature reports false both for
            // RecordPicker and for Scales itself.
            doc->FirstTrialFeature = Seagull.License.FeatureId.Scales;
            Assert.False(Module1.UsesFeature(d, Seagull.License.FeatureId.RecordPicker));
            Assert.False(Module1.UsesFeature(d, Seagull.License.FeatureId.Scales));
        }
        finally { Module1.activeDocument = null; }
        // IsFeatureSupported is false for every combination tried, including the version extremes
        // uint.MaxValue and 0 and FeatureId.None.
        Assert.False(Module1.IsFeatureSupported(d, Seagull.License.FeatureId.RecordPicker, uint.MaxValue) || Module1.IsFeatureSupported(d, Seagull.License.FeatureId.RecordPicker, 0) || Module1.IsFeatureSupported(d, Seagull.License.FeatureId.None, 0));

        var props = (ObjectDisplayProperties*)Module1.@new((ulong)sizeof(ObjectDisplayProperties));
        // Without a name, the display name resource is 33230.
        Module1.GetDisplayProperties(d, props);
        Assert.Equal(33230, props->NameId);
        // Giving the object a Name, pinned only for the duration of this call, makes NameId 0.
        fixed (char* name = "Picker") { ((ObjectData*)d)->Name = name; Module1.GetDisplayProperties(d, props); }
        Assert.Equal(0, props->NameId);
        // The array captures features->m_pData before any delete runs, so that buffer is freed
        // before the array that owned it.
        foreach (var p in new void*[] { d, copy, ar, doc, props, features->m_pData, features }) Module1.delete(p);
    }

    [Fact]
    public void SuiteEditionIsNotLicensed() => Assert.Equal(0, Module1.GetSuiteEdition(null));

    [Fact]
    public void RfidSecurityPage()
    {
        // Data types 23, 29 and 31 are not writable while 3 and 30 are. Encodability is checked
        // separately: 3, 16 and 30 are encodable; 2, 17 and 31 are not.
        Assert.False(Module1.IsWritableDataType(23) || Module1.IsWritableDataType(29) || Module1.IsWritableDataType(31));
        Assert.True(Module1.IsWritableDataType(30) && Module1.IsWritableDataType(3));
        Assert.True(Module1.IsEncodableDataType(3) && Module1.IsEncodableDataType(16) && Module1.IsEncodableDataType(30));
        Assert.False(Module1.IsEncodableDataType(17) || Module1.IsEncodableDataType(2) || Module1.IsEncodableDataType(31));

        // InitializePasswordDialog fills the dialog from these shared lists, and the database list
        // shows the display names rather than the raw field names. All three lists are cleared
        // once the dialog is disposed.
        Module1.namedDataSources.Add("Serial");
        Module1.databaseFieldNames.Add("tag_pwd");
        Module1.databaseFieldDisplayNames.Add("Tag Password");
        using (var dialog = new RFIDPasswordEntryDialog())
        {
            Module1.InitializePasswordDialog(dialog);
            Assert.Equal(new object[] { "Serial" }, dialog.DataSources.Items.Cast());
            Assert.Equal(new object[] { "Tag Password" }, dialog.DatabaseFields.Items.Cast());
        }
        Module1.namedDataSources.Clear(); Module1.databaseFieldNames.Clear(); Module1.databaseFieldDisplayNames.Clear();

        var parent = (CWnd*)Module1.@new(8);
        var holder = (Microsoft.VisualC.MFC.xt*)Module1.@new(8);
        // CreateControl returns 1 and registers an RFIDSecurityPropertyPage under the holder's
        // address in Module1.windows. anpk then finds the holder as child 4100 of parent until
        // DestroyControl removes it.
        Assert.Equal(1, Module1.CreateControl(holder, 0, null, parent, 4100));
        Assert.IsType<RFIDSecurityPropertyPage>(Module1.windows[(IntPtr)holder].Control);
        Assert.True(Module1.anpk(parent, 4100) == (CWnd*)holder);
        Module1.DestroyControl(holder);
        Assert.True(Module1.anpk(parent, 4100) == null);
        Module1.delete(holder); Module1.delete(parent);
    }

    [Fact]
    public void LoadMenuByLowWordOfId()
    {
        var menu = (CMenu*)Module1.@new(8);
        var other = (CMenu*)Module1.@new(8);
        // LoadMenu keeps only the low word of the id. 0x12345 & 0xFFFF is 0x2345, so both menus
        // get the same non-null handle, while 0x2346 gives a different one.
        Assert.Equal((1, 1), (Module1.LoadMenu(menu, 0x12345), Module1.LoadMenu(other, 0x2345)));
        Assert.True(menu->m_hMenu != IntPtr.Zero && menu->m_hMenu == other->m_hMenu);
        Assert.Equal(1, Module1.LoadMenu(other, 0x2346));
        Assert.NotEqual(menu->m_hMenu, other->m_hMenu);
        Module1.delete(other);
        // menu is still passed to Release after this placement delete and is only freed by the
        // final delete.
        Module1.delete(menu, null, default(u.__clr_placement_new_t));
        Module1.ReleaseException(null);
        Module1.Release((AutoLock*)menu);
        Module1.delete(menu);
    }
}

/// <summary>
/// Copies a non-generic IList into an object array so xUnit can compare list items element by
/// element.
/// </summary>
static class ItemsExtensions
{
    public static object[] Cast(this System.Collections.IList items) { var a = new object[items.Count]; items.CopyTo(a, 0); return a; }
}
