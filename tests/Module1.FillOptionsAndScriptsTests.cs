/*
 * Drives the Module1 bridges between native-style blocks and managed WinForms objects. These cover
 * a fill-options dialog reached through a holder, GCHandle-based slots for managed objects, hosted
 * controls created under windows, small page handlers, a color picker button, script editor
 * helpers, registered messages and rich text views. Blocks come from Module1.@new and are released
 * with delete or free, and effects show up in Module1.engineCalls and Module1.windows, which tests
 * clear before asserting. Statics such as activeView, activeDocument, securityCenterDenies and the
 * message-name pointers are reset in finally blocks so a failed assertion cannot leak state.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BarTender.Managed.FillOptions;
using Xunit;
using ItemType = Seagull.Editors.Script.ScriptDocumentItem.ScriptDocumentItemType;

public unsafe class Module1FillOptionsAndScriptsTests
{
    /// <summary>
    /// akjb does not return until the form closes, so a 50 ms timer must be running beforehand. It
    /// finds the open FillOptionsForm, sets the mode in its only combo box and clicks OK or Cancel.
    /// The returned value is what callers assert, and the timer is disposed even if akjb throws.
    /// </summary>
    static bool ShowAndClose(BtFillOptionsForm* d, HWND__* parent, FillOptionsForm.FillMode mode, bool ok)
    {
        var timer = new Timer { Interval = 50 };
        // The timer stops before acting, so each dialog is closed exactly once.
        timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms) if (f is FillOptionsForm) { timer.Stop(); f.Controls.OfType<ComboBox>().Single().SelectedItem = mode; (ok ? f.AcceptButton : f.CancelButton).PerformClick(); return; } };
        timer.Start();
        try { return Module1.akjb(d, parent); } finally { timer.Dispose(); }
    }

    [Fact]
    public void FillOptionsDialog()
    {
        var holder = (BtFillOptionsForm*)Module1.@new(16);
        // akiv puts a page pointer in the holder's first eight bytes, and ajsp resolves that
        // pointer to the managed FillOptionsForm.
        Module1.akiv(holder);
        var page = *(BtFillOptionsPageManaged**)holder;
        Assert.True(page != null);
        var form = Module1.ajsp((FillOptionsFormHandle*)page);
        var parent = (HWND__*)Module1.CreateDialogItem(null, 1);
        // akiy makes the window with that handle the form's ParentControl.
        Module1.akiy(holder, parent);
        Assert.Equal((IntPtr)parent, form.ParentControl.Handle);
        var text = (ATL.cn*)Module1.@new(8);
        fixed (char* p = "No colour") Module1.anjc(text, p);
        // The no-colour text reaches both the form property and a label on the form.
        Module1.akiz(holder, (ATL.CString*)text);
        Assert.Equal("No colour", form.NoColorText);
        Assert.Contains(form.Controls.OfType<Label>(), l => l.Text == "No colour");
        var style = (FillStyleData*)Module1.@new(8);
        *(long*)style = 42;
        // Passing true turns on the data source hyperlink and installs a drop-down callback; akja
        // later yields a style whose first eight bytes are 42.
        Module1.akix(holder, style, true);
        Assert.True(form.ShowDataSourceHyperlink);
        Assert.NotNull(form.ShowColorDropDownCallback);
        Assert.Equal(42, *(long*)Module1.akja(holder));

        // Accepting returns true, and cancelling returns false. akjc stays false after Gradient is
        // accepted and turns true once Solid is accepted, and a null parent is also accepted.
        Assert.True(ShowAndClose(holder, parent, FillOptionsForm.FillMode.Gradient, true));
        Assert.False(Module1.akjc(holder));
        Assert.False(ShowAndClose(holder, parent, FillOptionsForm.FillMode.Solid, false));
        Assert.True(ShowAndClose(holder, null, FillOptionsForm.FillMode.Solid, true));
        Assert.True(Module1.akjc(holder));

        // aklc disposes the form and nulls the caller's holder pointer, and a second call on the
        // null pointer is accepted.
        Module1.aklc(&holder);
        Assert.True(holder == null);
        Assert.True(form.IsDisposed);
        Module1.aklc(&holder);
        Module1.anpq((CWnd*)parent);
        Module1.anjs(text);
        Module1.free(text);
        Module1.free(style);
    }

    [Fact]
    public void FillOptionsDestroyOfEmptyHolderDoesNothing()
    {
        var holder = (BtFillOptionsForm*)Module1.@new(16);
        // akiw on a fresh holder with no page set must not fail.
        Module1.akiw(holder);
        Module1.free(holder);
    }

    /// <summary>
    /// Shared check for one slot kind. Allocation writes a non-zero handle into the eight-byte
    /// slot, and getters return null until a target is set. Setting keeps the same handle, and
    /// release zeroes the slot. After release, both a getter and a second release throw
    /// InvalidOperationException.
    /// </summary>
    static void CheckSlot(Action<IntPtr> alloc, Action<IntPtr, object> set, Func<IntPtr, object>[] gets, Action<IntPtr> release, object target)
    {
        long slot = 0;
        var p = (IntPtr)(&slot);
        alloc(p);
        Assert.NotEqual(0, slot);
        foreach (var get in gets) Assert.Null(get(p));
        long handle = slot;
        set(p, target);
        Assert.Equal(handle, slot);
        foreach (var get in gets) Assert.Same(target, get(p));
        release(p);
        Assert.Equal(0, slot);
        Assert.Throws<InvalidOperationException>(() => gets[0](p));
        Assert.Throws<InvalidOperationException>(() => release(p));
    }

    [Fact]
    public void HandleSlots()
    {
        // Each slot kind is checked with its allocator, setter, every getter it offers and its
        // release. Where there are two getters, both must return the same target.
        CheckSlot(p => Module1.ajss((FillOptionsFormHandle*)p), (p, o) => Module1.ajsq((FillOptionsFormHandle*)p, (FillOptionsForm)o),
            new Func<IntPtr, object>[] { p => Module1.ajsp((FillOptionsFormHandle*)p) }, p => Module1.ajsr((FillOptionsFormHandle*)p), new FillOptionsForm());
        CheckSlot(p => Module1.ajyi((RFIDEncoderPropertiesHandle*)p), (p, o) => Module1.ajyg((RFIDEncoderPropertiesHandle*)p, (BarTender.Managed.RFID.RFIDEncoderProperties)o),
            new Func<IntPtr, object>[] { p => Module1.ajye((RFIDEncoderPropertiesHandle*)p), p => Module1.ajyf((RFIDEncoderPropertiesHandle*)p) },
            p => Module1.ajyh((RFIDEncoderPropertiesHandle*)p), new BarTender.Managed.RFID.RFIDEncoderProperties());
        CheckSlot(p => Module1.akfm((ListBoxDelegateHandle*)p), (p, o) => Module1.akfk((ListBoxDelegateHandle*)p, (ListBoxPage.delegate_proxy_type)o),
            new Func<IntPtr, object>[] { p => Module1.akfi((ListBoxDelegateHandle*)p), p => Module1.akfj((ListBoxDelegateHandle*)p) },
            p => Module1.akfl((ListBoxDelegateHandle*)p), new ListBoxPage.delegate_proxy_type(null));
        CheckSlot(p => Module1.akhp((ScaleModelsDepotHandle*)p), (p, o) => Module1.akhn((ScaleModelsDepotHandle*)p, (Seagull.Scales.Configuration.ScaleModelsDepot)o),
            new Func<IntPtr, object>[] { p => Module1.akhl((ScaleModelsDepotHandle*)p), p => Module1.akhm((ScaleModelsDepotHandle*)p) },
            p => Module1.akho((ScaleModelsDepotHandle*)p), new Seagull.Scales.Configuration.ScaleModelsDepot());
        CheckSlot(p => Module1.akhu((ScalesDepotHandle*)p), (p, o) => Module1.akhs((ScalesDepotHandle*)p, (Seagull.Scales.Configuration.ScalesDepot)o),
            new Func<IntPtr, object>[] { p => Module1.akhq((ScalesDepotHandle*)p), p => Module1.akhr((ScalesDepotHandle*)p) },
            p => Module1.akht((ScalesDepotHandle*)p), new Seagull.Scales.Configuration.ScalesDepot());
        CheckSlot(p => Module1.akhy((ScaleSettingsHandle*)p), (p, o) => Module1.akhw((ScaleSettingsHandle*)p, (Seagull.Scales.Configuration.ScaleSettings)o),
            new Func<IntPtr, object>[] { p => Module1.akhv((ScaleSettingsHandle*)p) },
            p => Module1.akhx((ScaleSettingsHandle*)p), new Seagull.Scales.Configuration.ScaleSettings());
        CheckSlot(p => Module1.akrz((ScriptDocumentFolderHandle*)p), (p, o) => Module1.akrx((ScriptDocumentFolderHandle*)p, (Seagull.Editors.Script.ScriptDocumentFolder)o),
            new Func<IntPtr, object>[] { p => Module1.akqi((ScriptDocumentFolderHandle*)p), p => Module1.akqj((ScriptDocumentFolderHandle*)p) },
            p => Module1.akry((ScriptDocumentFolderHandle*)p), new Seagull.Editors.Script.ScriptDocumentFolder());
        CheckSlot(p => Module1.aktv((ScriptDocumentItemHandle*)p), (p, o) => Module1.aktt((ScriptDocumentItemHandle*)p, (Seagull.Editors.Script.ScriptDocumentItem)o),
            new Func<IntPtr, object>[] { p => Module1.akts((ScriptDocumentItemHandle*)p) },
            p => Module1.aktu((ScriptDocumentItemHandle*)p), new Seagull.Editors.Script.ScriptDocumentItem());

        // A GCHandle made here is placed directly in the slot, so akqg and akqh resolve it to the
        // editor. akwd then stores a LocationSetup in the same handle, and reading it as a script
        // editor throws InvalidCastException.
        var editor = new Seagull.Editors.Script.ScriptEditor();
        var handle = GCHandle.Alloc(editor);
        long slot = (long)(IntPtr)handle;
        Assert.Same(editor, Module1.akqg((ScriptEditorHandle*)&slot));
        Assert.Same(editor, Module1.akqh((ScriptEditorHandle*)&slot));
        var setup = new Seagull.Librarian.LocationSetup.LocationSetup();
        Module1.akwd((LocationSetupHandle*)&slot, setup);
        Assert.Same(setup, Module1.akvi((LocationSetupHandle*)&slot));
        var sp = (ScriptEditorHandle*)&slot;
        Assert.Throws<InvalidCastException>(() => Module1.akqg(sp));
        // The handle is freed directly because none of the slot release calls was used on it.
        handle.Free();
    }

    [Fact]
    public void HostedControls()
    {
        var parent = Module1.CreateDialogItem(null, 2);
        var rect = new tagRECT { left = 10, top = 20, right = 310, bottom = 220 };
        var rfid = (RFIDEncoderPageControl*)Module1.@new(8);
        // ajyl returns 1 and registers the RFID page under id 1001. The rectangle 10,20 to 310,220
        // becomes bounds 10,20 with size 300x200, and the page has no WinForms parent.
        Assert.Equal(1, Module1.ajyl(rfid, 0x10000000u, &rect, parent, 1001));
        Assert.True(Module1.anpk(parent, 1001) == (CWnd*)rfid);
        var page = Assert.IsType<BarTender.Managed.RFID.RFIDEncoderPropertyPage>(Module1.windows[(IntPtr)rfid].Control);
        Assert.Equal(new System.Drawing.Rectangle(10, 20, 300, 200), page.Bounds);
        Assert.Null(page.Parent);
        var image = (ScaleSettingsPage*)Module1.@new(8);
        // Without a parent window akir returns 0 and registers nothing. With the RFID window as
        // parent, the image box becomes a child control of the RFID page.
        Assert.Equal(0, Module1.akir(image, 0x10000000u, &rect, null, 1002));
        Assert.False(Module1.windows.ContainsKey((IntPtr)image));
        Assert.Equal(1, Module1.akir(image, 0x10000000u, &rect, (CWnd*)rfid, 1002));
        Assert.True(Module1.anpk((CWnd*)rfid, 1002) == (CWnd*)image);
        var box = Assert.IsType<BarTender.Managed.BtImageBox>(Module1.windows[(IntPtr)image].Control);
        Assert.Same(page, box.Parent);
        // akit and ajxa dispose their controls and remove ids 1002 and 1001 from their parents.
        Module1.akit(image);
        Assert.True(box.IsDisposed && Module1.anpk((CWnd*)rfid, 1002) == null);
        Module1.ajxa(rfid);
        Assert.True(page.IsDisposed && Module1.anpk(parent, 1001) == null);
        Module1.anpq(parent);
        Module1.delete(rfid, 8); Module1.delete(image, 8);
    }

    [Fact]
    public void SmallPageHandlers()
    {
        var calls = Module1.engineCalls;
        calls.Clear();
        var page = Module1.@new(8);
        var data = (ObjectData*)Module1.@new(8);
        // ajvs records nothing without an active view; with the page as active view it records
        // ajvt.
        Module1.ajvs((LineOptionsPage*)page, data);
        Assert.Empty(calls);
        Module1.activeView = (ObjectEditorView*)page;
        try { Module1.ajvs((LineOptionsPage*)page, data); } finally { Module1.activeView = null; }
        Assert.Equal(new[] { "ajvt" }, calls);

        calls.Clear();
        // akbp is accepted before item 5320 exists. Once it does, the second argument disables the
        // item for 0 and enables it for 1.
        Module1.akbp((BarcodePage*)page, 0);
        var radio = Module1.CreateDialogItem((CWnd*)page, 5320);
        Module1.akbp((BarcodePage*)page, 0);
        Assert.False(Module1.windows[(IntPtr)radio].Enabled);
        Module1.akbp((BarcodePage*)page, 1);
        Assert.True(Module1.windows[(IntPtr)radio].Enabled);
        Module1.anpq(radio);

        // The handlers that follow are checked through their return values and, in order, through
        // the calls they record.
        Assert.Equal(1L, Module1.akbw((BarcodePage*)page, 7, 9));
        Assert.False(Module1.akey((ListBoxPage*)page, null));
        Assert.True(Module1.akey((ListBoxPage*)page, data));
        Module1.akhk((ScalePage*)page, 1, 0);
        Assert.True(Module1.ajrc((PositionPage*)page, true));
        Assert.Equal(new[] { "anxj True", "akfb", "akgn", "akgh", "ajqb True" }, calls);
        Module1.free(page);
        Module1.free(data);
    }

    [Fact]
    public void ScalesGateAnswersNoWhileTrialCheckRefuses()
    {
        var calls = Module1.engineCalls;
        calls.Clear();
        // akgy records a check of the Scales feature yet answers false. While the security check
        // denies, it answers false and records nothing.
        Assert.False(Module1.akgy());
        Assert.Equal(new[] { "anka Scales" }, calls);
        calls.Clear();
        Module1.securityCenterDenies = true;
        try { Assert.False(Module1.akgy()); } finally { Module1.securityCenterDenies = false; }
        Assert.Empty(calls);
    }

    [Fact]
    public void ColorPickerButton()
    {
        var calls = Module1.engineCalls;
        calls.Clear();
        var button = (ColorPickerButton*)Module1.akjm();
        Assert.True(button != null);
        // akjn returns the same pointer on every call.
        Assert.True(Module1.akjn() == Module1.akjn());
        var color = (ColorData*)Module1.@new(8);
        color->Rgb = 0x3366CC;
        // akjw copies the RGB value into the button's own Color.
        Module1.akjw(button, color);
        Assert.Equal(0x3366CC, button->Color.Rgb);
        Module1.akjx(button);
        Module1.akjy(button);
        var parent = Module1.CreateDialogItem(null, 3);
        var wnd = Module1.CreateDialogItem(parent, 4);
        Assert.Equal(0, Module1.akkg((ColorPickerButton*)wnd, null));
        Module1.akkk((ColorPickerButton*)wnd);
        // akkk sets the window's style to 11.
        Assert.Equal(11u, Module1.windows[(IntPtr)wnd].Style);
        Module1.akkm((ColorPickerButton*)wnd);
        // The second akkm call runs with parent as the active view, and the expected list covers
        // every call made on the button in order.
        Module1.activeView = (ObjectEditorView*)parent;
        try { Module1.akkm((ColorPickerButton*)wnd); } finally { Module1.activeView = null; }
        Assert.Equal(new[] { "akkb", "akkc", "akkl", "aull", "akkl", "amsu", "auli", "adnj", "amsu", "auli" }, calls);
        Module1.akmf((ColorPickerButtonWindow*)wnd);
        Module1.anpq(parent);
        Module1.xgb(button);
        Module1.free(color);

        // The allocator cleanup calls get fresh blocks with both flag values and must simply not
        // fail.
        Module1.aklh((std.ColorPickerButtonAllocator*)Module1.@new(32), false);
        Module1.aklh((std.ColorPickerButtonAllocator*)Module1.@new(32), true);
        Module1.akln((std.Allocator*)Module1.@new(24), true);
        Module1.aklt((std.AllocatorVector*)Module1.@new(32), true);
    }

    [Fact]
    public void ScriptEditor()
    {
        // akqe maps item type flags to numbers: no flags gives 1741 and bit 4 alone 64128. Bit 4
        // with bit 9, bits 9 and 10, bits 6 and 10, and bit 4 with any of bits 11 to 13 each give
        // their own number.
        Assert.Equal(1741, Module1.akqe(null, 0));
        Assert.Equal(64128, Module1.akqe(null, (ItemType)(1 << 4)));
        Assert.Equal(64125, Module1.akqe(null, (ItemType)(1 << 4 | 1 << 9)));
        Assert.Equal(64127, Module1.akqe(null, (ItemType)(1 << 9 | 1 << 10)));
        Assert.Equal(64123, Module1.akqe(null, (ItemType)(1 << 6 | 1 << 10)));
        foreach (int bit in new[] { 11, 12, 13 }) Assert.Equal(64124, Module1.akqe(null, (ItemType)(1 << 4 | 1 << bit)));

        var calls = Module1.engineCalls;
        calls.Clear();
        var method = (ATL.cn*)Module1.@new(8);
        var code = (ATL.cn*)Module1.@new(8);
        fixed (char* p = "OnPrint") Module1.anjc(method, p);
        fixed (char* p = "x = 1") Module1.anjc(code, p);
        // aktp and aktq both reach aktr, and aktq passes null method and code. akue records the
        // code, the method and "Database" for the default argument.
        Module1.aktp(null, (ATL.CString*)method, (ATL.CString*)code);
        Module1.aktq(null);
        Module1.akue(null, (ATL.CString*)code, default, (ATL.CString*)method);
        Assert.Equal(new[] { "aktr False OnPrint x = 1", "aktr False null null", "akue x = 1 OnPrint Database" }, calls);
        Module1.anjs(method); Module1.anjs(code);
        Module1.free(method); Module1.free(code);
    }

    [Fact]
    public void RegisteredMessagesAndLocationManager()
    {
        // A unique name avoids clashes with names already registered. tuc and twl both point at
        // it, so akug and akvj register the same string and must get the same message number.
        var name = Marshal.StringToHGlobalUni("Module1FillOptionsAndScriptsTests." + Guid.NewGuid());
        Module1.tuc = Module1.twl = (char*)name;
        try
        {
            Module1.akug();
            Module1.akvj();
        }
        finally { Module1.tuc = Module1.twl = null; Marshal.FreeHGlobal(name); }
        // The registered number lies between 0xC000 and 0xFFFF.
        Assert.InRange(Module1.tuv, 0xC000u, 0xFFFFu);
        Assert.Equal(Module1.tuv, Module1.twx);

        var calls = Module1.engineCalls;
        calls.Clear();
        // akvh records zjz for 5 and nothing for 6.
        Module1.akvh(null, 5);
        Module1.akvh(null, 6);
        Assert.Equal(new[] { "zjz" }, calls);
    }

    [Fact]
    public void RecordNavigationMovesOnlyPositiveRecordOnOpenDocument()
    {
        var calls = Module1.engineCalls;
        calls.Clear();
        // Without an active document nothing is recorded. With one, 0 and -2 are ignored and only
        // 3 moves, recorded as auoo 3 0.
        Module1.akxj(3);
        var doc = (FormatDoc*)Module1.@new(8);
        Module1.activeDocument = doc;
        try { Module1.akxj(0); Module1.akxj(-2); Module1.akxj(3); } finally { Module1.activeDocument = null; }
        Assert.Equal(new[] { "auoo 3 0" }, calls);
        Module1.free(doc);
    }

    [Fact]
    public void RichTextView()
    {
        var view = (RichTextDotNetView*)Module1.@new(8);
        string name = "Module1FillOptionsAndScriptsTests." + Guid.NewGuid();
        // A unique name is written into the view with anjc, and RichTextViewManager.GetView finds
        // the managed view by that name.
        fixed (char* p = name) Module1.anjc((ATL.cn*)view, p);
        var managed = BarTender.Managed.RichTextViewManager.GetView(name);
        float width = -1;
        // Before PreferredWidth is set, akyc returns false and writes 0. Afterwards it returns
        // true with the width, akyg returns the corrective zoom level and akyh reports the images.
        Assert.False(Module1.akyc(view, &width));
        Assert.Equal(0f, width);
        managed.PreferredWidth = 120.5f;
        managed.ViewInfo.CorrectiveZoomLevel = 1.25f;
        managed.HasImages = true;
        Assert.True(Module1.akyc(view, &width));
        Assert.Equal(120.5f, width);
        Assert.Equal(1.25f, Module1.akyg(view));
        Assert.True(Module1.akyh(view));

        var calls = Module1.engineCalls;
        calls.Clear();
        // The defined update levels together with the undefined value 99 must produce exactly
        // these four calls, in enum order.
        foreach (RichTextDotNetView.UpdateLevel level in Enum.GetValues(typeof(RichTextDotNetView.UpdateLevel))) Module1.akxn(view, level);
        Module1.akxn(view, (RichTextDotNetView.UpdateLevel)99);
        Assert.Equal(new[] { "akxs", "akxt", "akxu", "akxv" }, calls);
        Module1.anjs((ATL.cn*)view);
        Module1.free(view);
    }
}
