/*
 * Drives Module1's native UI and runtime helpers directly through raw pointers: barcode and
 * data-source property pages, wizards, memory and BSTR helpers, registered window messages and GC
 * handle slots. Pages are plain Module1.@new blocks, and child controls are created through
 * Module1.CreateDialogItem and tracked in Module1.windows. Side effects show up as entries in the
 * shared Module1.engineCalls log or in Module1 globals. Tests that change globals such as qql, qbk
 * or activeView restore them in finally blocks so later tests start from the defaults.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BarTender.Managed.Serialization;
using Seagull.Text.Symbols;
using Xunit;

public unsafe class Module1BarcodePagesAndWizardsTests
{
    /// <summary>
    /// Same as Str in the data-source tests, but typed as ATL.cn* for the calls here.
    /// </summary>
    static ATL.cn* Text(string s)
    {
        var t = (ATL.cn*)Module1.@new(8);
        fixed (char* p = s) Module1.anjc(t, p);
        return t;
    }

    [Fact]
    public void MessageMaps()
    {
        // Every call passes a null instance, so each message map is taken per class and never read
        // from an object.
        var maps = new List<IntPtr>
        {
            (IntPtr)Module1.BC2DPharmacodePage_GetMessageMap(null), (IntPtr)Module1.HRBC412Page_GetMessageMap(null), (IntPtr)Module1.BCDotcodePage_GetMessageMap(null),
            (IntPtr)Module1.BCGridMatrixPage_GetMessageMap(null), (IntPtr)Module1.BCCodablockFPage_GetMessageMap(null), (IntPtr)Module1.BCPosiCodePage_GetMessageMap(null),
            (IntPtr)Module1.BCCode93iPage_GetMessageMap(null), (IntPtr)Module1.BCHanXinCodePage_GetMessageMap(null), (IntPtr)Module1.BC4StatePostalPage_GetMessageMap(null),
            (IntPtr)Module1.BCPostalPage_GetMessageMap(null), (IntPtr)Module1.BCCode25Page_GetMessageMap(null), (IntPtr)Module1.HRCode25Page_GetMessageMap(null),
            (IntPtr)Module1.BCCode39Page_GetMessageMap(null), (IntPtr)Module1.HRCode39Page_GetMessageMap(null), (IntPtr)Module1.NewFormatWizard_GetMessageMap(null),
            (IntPtr)Module1.DfWizardPageSelectGlobalDataField_GetMessageMap(null), (IntPtr)Module1.RFIDPage_GetMessageMap(null), (IntPtr)Module1.PrinterTemplatePrintSystemOptionsPage_GetMessageMap(null),
            (IntPtr)Module1.BTSymbolButton_GetMessageMap(null), (IntPtr)Module1.NumericRangeCheckingTransformDialog_GetMessageMap(null), (IntPtr)Module1.FormatOptionsGeneralPage_GetMessageMap(null),
            (IntPtr)Module1.FormatOptionsViewPage_GetMessageMap(null), (IntPtr)Module1.DataSourceDataTypePage_GetMessageMap(null), (IntPtr)Module1.DataSourcePage_GetMessageMap(null),
            (IntPtr)Module1.DataSourceSourcePage_GetMessageMap(null), (IntPtr)Module1.FillStylePage_GetMessageMap(null), (IntPtr)Module1.FontPage_GetMessageMap(null),
            (IntPtr)Module1.HumanReadablePage_GetMessageMap(null), (IntPtr)Module1.ImageCroppingPage_GetMessageMap(null), (IntPtr)Module1.ImageEffectsPage_GetMessageMap(null),
            (IntPtr)Module1.ImageProcessingPage_GetMessageMap(null), (IntPtr)Module1.PositionPage_GetMessageMap(null),
        };
        Assert.DoesNotContain(IntPtr.Zero, maps);
        // 32 distinct pointers mean no two page classes share a map.
        Assert.Equal(32, new HashSet<IntPtr>(maps).Count);
        // A repeated call returns the same pointer as the first.
        Assert.Equal(maps[0], (IntPtr)Module1.BC2DPharmacodePage_GetMessageMap(null));
    }

    [Fact]
    public void BarcodePageMessagesControlStateAndActivation()
    {
        var calls = Module1.engineCalls;
        calls.Clear();
        var page = (BC2DPharmacodePage*)Module1.@new(8);
        // With no child control yet, the enable message returns 0.
        Assert.Equal(0, Module1.BC2DPharmacodePage_OnEnableMessage(page, 0, 0));
        // Registers a child window with id 100 under the page in Module1.windows, so the enable
        // and disable handlers have something to act on.
        var item = Module1.CreateDialogItem((CWnd*)page, 100);
        Assert.Equal(1, Module1.BC2DPharmacodePage_OnDisableMessage(page, 7, 9));
        Assert.False(Module1.windows[(IntPtr)item].Enabled);
        Assert.Equal(1, Module1.BC2DPharmacodePage_OnEnableMessage(page, 0, 0));
        Assert.True(Module1.windows[(IntPtr)item].Enabled);
        Assert.Equal(1, Module1.BC2DPharmacodePage_OnModifiedMessage(page, 0, 0));
        // The modified message leaves a single engine call, logged with the argument True.
        Assert.Equal(new[] { "anxj True" }, calls);
        Module1.anpq(item);

        var postal = (BC4StatePostalPage*)Module1.@new(8);
        // With no control present, the state update does nothing.
        Module1.BC4StatePostalPage_UpdateControlState(postal);
        var control = Module1.CreateDialogItem((CWnd*)postal, 6248);
        Module1.anzr(control, 0);
        Module1.BC4StatePostalPage_UpdateControlState(postal);
        Assert.True(Module1.windows[(IntPtr)control].Enabled);
        *(bool*)postal = true;
        Module1.BC4StatePostalPage_UpdateControlState(postal);
        Assert.False(Module1.windows[(IntPtr)control].Enabled);
        Module1.anpq(control);

        calls.Clear();
        Assert.Equal(1, Module1.BCPage_Activate((BCPage*)postal));
        // Activation returns 1 and makes one engine call.
        Assert.Equal(new[] { "ahhd" }, calls);
    }

    [Fact]
    public void BarcodeAndHumanReadablePageDefaults()
    {
        var page = (BCPage*)Module1.@new(8);
        int a = 7, b = 9;
        // GetSupplemental leaves both outputs untouched, so the preset 7 and 9 remain.
        Module1.BCPage_GetSupplemental(page, &a, &b);
        Assert.Equal((7, 9), (a, b));
        // GetStartStopChars overwrites both outputs with 0.
        Module1.BCPage_GetStartStopChars(page, &a, &b);
        Assert.Equal((0, 0), (a, b));
        Assert.Equal(0, Module1.BCPage_GetState12(page) + Module1.BCPage_GetTypeIndex(page) + Module1.HRPage_GetState5((HRPage*)page));
        Assert.Equal(1, Module1.BCUPCPage_IsAvailable(null) & Module1.HRCode39Page_IsAvailable(null) & Module1.BC4StatePostalPage_IsAvailable(null));
        Assert.False(Module1.BCCode25Page_GetFlag(null) || Module1.BCCode39Page_GetFlag(null));
    }

    [Fact]
    public void CheckedMemoryMove()
    {
        // Both copy routines must meet the same contract, so each case below runs against each of
        // them.
        foreach (var move in new Func<IntPtr, ulong, IntPtr, ulong, int>[] {
            (d, dn, s, sn) => Module1.CopyMemoryChecked((void*)d, dn, (void*)s, sn),
            (d, dn, s, sn) => Module1.CopyMemoryCheckedAlt((void*)d, dn, (void*)s, sn) })
        {
            var src = new byte[] { 1, 2, 3, 4, 5, 6 };
            var dst = new byte[4];
            fixed (byte* s = src) fixed (byte* d = dst)
            {
                *Module1._errno() = 0;
                Assert.Equal(0, move(IntPtr.Zero, 0, IntPtr.Zero, 0));
                Assert.Equal(0, *Module1._errno());
                // A null pointer with a nonzero size returns 22 and sets errno to the same value.
                Assert.Equal(22, move(IntPtr.Zero, 8, (IntPtr)s, 4));
                Assert.Equal(22, *Module1._errno());
                Assert.Equal(22, move((IntPtr)d, 8, IntPtr.Zero, 4));
                // The destination holds 3 bytes but 4 are asked for. The call returns 34, and dst
                // is still all zero.
                Assert.Equal(34, move((IntPtr)d, 3, (IntPtr)s, 4));
                Assert.Equal(34, *Module1._errno());
                Assert.Equal(new byte[4], dst);
                Assert.Equal(0, move((IntPtr)d, 4, (IntPtr)s, 4));
                Assert.Equal(new byte[] { 1, 2, 3, 4 }, dst);
                // Destination and source overlap, with the destination two bytes ahead. The result
                // 1,2,1,2,3,4 shows the four bytes 1,2,3,4 arrive intact, as if copied through a
                // temporary buffer.
                Assert.Equal(0, move((IntPtr)(s + 2), 4, (IntPtr)s, 4));
                Assert.Equal(new byte[] { 1, 2, 1, 2, 3, 4 }, src);
            }
        }
    }

    [Fact]
    public void UnsignedComparisonsAndBase64Values()
    {
        int one = 1, two = 2, minus = -1, zero = 0;
        // The result is 1 only when the first value is greater as unsigned; equal inputs also give
        // -1. -1 counts as 0xFFFFFFFF and beats 1.
        Assert.Equal(new[] { -1, -1, 1, 1 }, new[] { Module1.CompareUnsigned(&one, &one), Module1.CompareUnsigned(&one, &two), Module1.CompareUnsigned(&two, &one), Module1.CompareUnsigned(&minus, &one) });
        // -1 read as unsigned is greater than 0, and 0 is not greater than -1.
        Assert.Equal(new[] { 1, 0, 1, 0 }, new[] { Module1.IsGreaterUnsigned(&two, &one), Module1.IsGreaterUnsigned(&one, &one), Module1.IsGreaterUnsigned(&minus, &zero), Module1.IsGreaterUnsigned(&zero, &minus) });
        // Maps the standard Base64 alphabet: A-Z to 0-25, a-z to 26-51, 0-9 to 52-61, then + and /
        // to 62 and 63.
        Assert.Equal(new[] { 0, 25, 26, 51, 52, 61, 62, 63 }, Array.ConvertAll("AZaz09+/".ToCharArray(), c => Module1.Base64CharValue(c)));
        // The padding '=', the characters just outside each letter range, 0 and the largest uint
        // all give -1.
        foreach (uint c in new uint[] { '=', '@', '[', '`', '{', 0, 0xFFFFFFFF }) Assert.Equal(-1, Module1.Base64CharValue(c));
    }

    [Fact]
    public void PrintJobExecutors()
    {
        // All calls take a null executor, so these results are fixed values that read no instance
        // state; the label count is 1 whatever the input.
        Assert.Equal(1u, Module1.ExportPreviewLabelExecuter_GetLabelCount(null, 5));
        Assert.Equal(5u, Module1.ReprintExecuter_MapLabelNumber(null, 5, default(RenderSide)));
        Assert.True(Module1.ReprintExecuter_GetFlag1(null) && Module1.ReprintExecuter_GetFlag2(null));
    }

    [Fact]
    public void NativeLifetimesAndAllocation()
    {
        var slot = (sbyte**)Module1.@new(8);
        *slot = (sbyte*)Module1.@new(16);
        // Frees the block and nulls the slot, so the second call finds null and returns without
        // freeing again.
        Module1.FreeAndClear(slot);
        Assert.True(*slot == null);
        Module1.FreeAndClear(slot);

        // A zero count returns null instead of an empty allocation.
        Assert.True(Module1.AllocateUIntArray(null, 0) == null);
        var small = Module1.AllocateUIntArray(null, 1023);
        var large = Module1.AllocateUIntArray(null, 1024);
        Assert.True(small != null && large != null);
        // Writing index 1023 checks that the 1024-element array is fully usable.
        large[1023] = 7;
        Module1.free(small); Module1.free(large);
        // 2^62 four-byte elements would need 2^64 bytes, which does not fit in a 64-bit size; the
        // call throws OutOfMemoryException.
        Assert.Throws<OutOfMemoryException>(() => { Module1.AllocateUIntArray(null, 1UL << 62); });

        var bstr = (ATL.CComBSTR*)Module1.@new(8);
        // An empty CComBSTR copies to null.
        Assert.True(Module1.CopyBstr(bstr) == null);
        var bytes = new sbyte[] { 65, 0, 0, 0, 66 };
        // Five bytes with zeros inside, built with SysAllocStringByteLen so the byte length is
        // stored with the string.
        fixed (sbyte* p = bytes) *(char**)bstr = Module1.SysAllocStringByteLen(p, 5);
        var copy = (sbyte*)Module1.CopyBstr(bstr);
        Assert.True(copy != *(sbyte**)bstr);
        Assert.Equal(5u, Module1.SysStringByteLen((ulong)copy));
        // The copy is a separate buffer that keeps the stored byte length of 5 and all the bytes
        // past the embedded zeros.
        Assert.Equal(bytes, new[] { copy[0], copy[1], copy[2], copy[3], copy[4] });

        var variant = (_variant_t*)Module1.@new(24);
        *(ushort*)variant = 8;
        // InitVariant returns its argument and resets the nonzero type tag to 0.
        Assert.True(Module1.InitVariant(variant) == variant);
        Assert.Equal(0, *(ushort*)variant);

        var vector = (std.abd*)Module1.@new(8);
        *(void**)vector = Module1.@new(32);
        Module1.StdAbd_Destroy(vector);
        // StdAbd_Destroy frees the buffer and nulls the pointer.
        Assert.True(*(void**)vector == null);
        var owner = (std.abf*)Module1.@new(8);
        var held = Module1.@new(32);
        *(void**)owner = held;
        Module1.StdAbf_Destroy(owner);
        // StdAbf_Destroy leaves the held pointer as it was.
        Assert.True(*(void**)owner == held);

        var host = Module1.CreateDialogItem(null, 1);
        var edit = Module1.CreateDialogItem(host, 2);
        Module1.SScaledIntEdit_Destroy((SScaledIntEdit*)edit);
        Module1.MfcAce_Destroy((Microsoft.VisualC.MFC.ace*)host);
        // Destroying the child and then the host removes both from Module1.windows.
        Assert.False(Module1.windows.ContainsKey((IntPtr)edit) || Module1.windows.ContainsKey((IntPtr)host));
    }

    [Fact]
    public void NewFormatWizardAndPageSetupPages()
    {
        bool insideFlag = false, ok = true;
        var timer = new Timer { Interval = 50 };
        // Every 50 ms the timer looks for an open modal form. It stops itself, records Module1.pnj
        // while the dialog is up, and clicks Accept or Cancel according to ok.
        timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms) if (f.Modal) { timer.Stop(); insideFlag = Module1.pnj; (ok ? f.AcceptButton : f.CancelButton).PerformClick(); return; } };
        timer.Start();
        // ok is cleared before the timer restarts, so the first dialog is accepted (result 1) and
        // the second is cancelled (result 2).
        try { Assert.Equal(1, Module1.NewFormatWizard_DoModal(null)); ok = false; timer.Start(); Assert.Equal(2, Module1.NewFormatWizard_DoModal(null)); } finally { timer.Dispose(); }
        Assert.True(insideFlag);
        // pnj is true only while the wizard dialog is open and false after it closes.
        Assert.False(Module1.pnj);

        var card = (NfwPageControlPageSetupCard*)Module1.@new(155648);
        ((byte*)card)[155647] = 42;
        var clone = Module1.NfwPageControlPageSetupCard_Clone(card);
        Assert.True(clone != null && clone != (SWizardExPageControl*)card);
        Assert.Equal(42, ((byte*)clone)[155647]);
        Assert.True(Module1.NfwPageControlPageSetupRoll_CreateObject() != null);
        // Laser and CD return the same runtime class.
        Assert.True(Module1.NfwPageControlPageSetupLaser_GetRuntimeClass() == Module1.NfwPageControlPageSetupCD_GetRuntimeClass());

        // Each page setup page reports a next step up to its final step and none from there on:
        // card up to 5, CD up to 4, roll up to 11.
        Assert.Equal((1, 0), (Module1.NfwPageControlPageSetupCard_HasNextStep(null, 5, null, 0), Module1.NfwPageControlPageSetupCard_HasNextStep(null, 6, null, 0)));
        Assert.Equal((1, 0), (Module1.NfwPageControlPageSetupCD_HasNextStep(null, 4, null, 0), Module1.NfwPageControlPageSetupCD_HasNextStep(null, 5, null, 0)));
        Assert.Equal((1, 0), (Module1.NfwPageControlPageSetupRoll_HasNextStep(null, 11, null, 0), Module1.NfwPageControlPageSetupRoll_HasNextStep(null, 12, null, 0)));
        ulong user = 0;
        Assert.Equal(3, Module1.NfwPageControlPageSetupLaser_GetNextStep(null, 2, &user));
    }

    [Fact]
    public void FileNameOffsetInPath()
    {
        // The offset is the index just past the last backslash; in C:\a\b.txt, b sits at index 5.
        Assert.Equal(5, Module1.GetFileNameOffset((ATL.abn*)Text(@"C:\a\b.txt")));
        Assert.Equal(0, Module1.GetFileNameOffset((ATL.abn*)Text("b.txt")));
        // A path with no separator gives 0, and an empty path gives -1.
        Assert.Equal(-1, Module1.GetFileNameOffset((ATL.abn*)Text("")));
    }

    [Fact]
    public void StartupRegistration()
    {
        Module1.RegisterAtExit();
        // RegisterAtExit appends aicy as the last exit handler.
        Assert.Equal((IntPtr)(delegate*<void>)&Module1.aicy, Module1.exitHandlers[Module1.exitHandlers.Count - 1]);
        Module1.InitRegisteredMessage1();
        // With its name global still null, the first init leaves qcv at 0.
        Assert.Equal(0u, Module1.qcv);
        var names = new[] { "Module1BarcodePagesAndWizardsTests.1", "Module1BarcodePagesAndWizardsTests.2", "Module1BarcodePagesAndWizardsTests.3", "Module1BarcodePagesAndWizardsTests.4", "Module1BarcodePagesAndWizardsTests.5" };
        var texts = Array.ConvertAll(names, n => (IntPtr)Module1.anjt((ATL.eu*)Text(n)));
        // Assigns a distinct name to each of the five globals the init calls read from.
        Module1.qbk = (char*)texts[0]; Module1.qgj = (char*)texts[1]; Module1.qjh = (char*)texts[2]; Module1.qlj = (char*)texts[3]; Module1.qmw = (char*)texts[4];
        try
        {
            Module1.InitRegisteredMessage1(); Module1.InitRegisteredMessage2(); Module1.InitRegisteredMessage3(); Module1.InitRegisteredMessage4(); Module1.InitRegisteredMessage5();
            var ids = new[] { Module1.qcv, Module1.qhd, Module1.qka, Module1.qlv, Module1.qnn };
            Assert.Equal(5, new HashSet<uint>(ids).Count);
            // Registered window message ids lie in the 0xC000 and above range that Win32 reserves
            // for them.
            Assert.All(ids, id => Assert.True(id >= 0xC000));
            // Registering the same name again returns the id already stored in qlv.
            Assert.Equal(Module1.qlv, Module1.RegisterWindowMessageW((char*)texts[3]));
        }
        finally { Module1.qbk = Module1.qgj = Module1.qjh = Module1.qlj = Module1.qmw = null; Module1.qcv = Module1.qhd = Module1.qka = Module1.qlv = Module1.qnn = 0; }
    }

    [Fact]
    public void SymbolButtonAndRangeCheckDialog()
    {
        var calls = Module1.engineCalls;
        calls.Clear();
        Module1.BTSymbolButton_OnMouseClick(null, 1, default(CPoint));
        Module1.BTSymbolButton_OnKey(null, 'A', 1, 0);
        // A click followed by an A key leaves atko and aiem in the log.
        Assert.Equal(new[] { "atko", "aiem" }, calls);
        Module1.BTSymbolButton_OnKey(null, 32, 1, 0);
        // A space key adds only one more aiem.
        Assert.Equal(new[] { "atko", "aiem", "aiem" }, calls);

        calls.Clear();
        Module1.NumericRangeCheckingTransformDialog_Close(null);
        // ShowMessage returns 3 and passes 42 through to SeagullMessage; the 7 does not appear in
        // the log.
        Assert.Equal(3, Module1.NumericRangeCheckingTransformDialog_ShowMessage(null, 42, 7));
        Assert.Equal(new[] { "aihf 0", "amsh", "SeagullMessage 42" }, calls);
    }

    [Fact]
    public void PrintQuantity()
    {
        try
        {
            Module1.SetPrintQuantity(null, 0, 5);
            // Kind 0 stores the value in qql and sets qqn.
            Assert.Equal((5, 0, true), (Module1.qql, Module1.qqm, Module1.qqn));
            Module1.qqn = false;
            Module1.SetPrintQuantity(null, 2, 9);
            Module1.SetPrintQuantity(null, 3, 9);
            Module1.SetPrintQuantity(null, -1, 9);
            Module1.SetPrintQuantity(null, 1, 0);
            // With qqn cleared, kinds 2, 3 and -1, and kind 1 with value 0, change none of the
            // three globals.
            Assert.Equal((5, 0, false), (Module1.qql, Module1.qqm, Module1.qqn));
            using (var form = new SerializationForm { ShowInTaskbar = false })
            {
                form.Show();
                Module1.SetPrintQuantity(null, 1, 7);
                Assert.Equal((5, 7, true), (Module1.qql, Module1.qqm, Module1.qqn));
                // With a SerializationForm shown, kind 1 stores 7 in qqm, sets qqn, and pushes
                // both stored values into the form.
                Assert.Equal((5, 7), (form.Copies, form.SerialCount));
                form.Copies = 1;
                Module1.SetPrintQuantity(null, 2, 9);
                // Kind 2 writes the stored 5 and 7 back into the form, undoing the Copies change
                // and ignoring its own 9.
                Assert.Equal((5, 7), (form.Copies, form.SerialCount));
                form.Close();
            }
        }
        finally { Module1.qql = Module1.qqm = 0; Module1.qqn = false; }
    }

    [Fact]
    public void PropertyPageFolders()
    {
        var folder = (PropertyPageFolderContent_Base*)Module1.@new(8);
        var font = Module1.CreatePropertyPageItem(folder, "Font");
        // An unknown page name returns false and records no selection for the folder.
        Assert.False(Module1.PropertyPageFolderContent_Base_SelectPageByName(folder, Text("Border"), false));
        Assert.False(Module1.selectedItems.ContainsKey((IntPtr)folder));
        Assert.True(Module1.PropertyPageFolderContent_Base_SelectPageByName(folder, Text("Font"), true));
        // The matching item is selected and recorded under the folder pointer.
        Assert.Equal((IntPtr)font, Module1.selectedItems[(IntPtr)folder]);
        Module1.selectedItems.Remove((IntPtr)folder);
        Assert.False(Module1.PropertyPageFolderContent_Base_GetFlag(folder));
        // The base folder flag is false, while the PromptDesign variant returns true.
        Assert.True(Module1.PropertyPageFolderContent_PromptDesign_GetFlag(null));
    }

    [Fact]
    public void DataSourcePages()
    {
        var calls = Module1.engineCalls;
        calls.Clear();
        var page = (DataSourcePage*)Module1.@new(8);
        var source = (DataSource*)Module1.@new(8);
        Module1.DataSourcePage_ChangeDataSource(page, source);
        // Before a pane exists, changing the source and refreshing both do nothing and log
        // nothing.
        Assert.Equal(0, Module1.DataSourcePage_OnRefreshMessage(page, 0, 0));
        Assert.Empty(calls);
        var pane = Module1.CreateDialogItem((CWnd*)page, 1);
        // A null source logs nothing, even with the pane in place.
        Module1.DataSourcePage_ChangeDataSource(page, null);
        Assert.Empty(calls);
        Module1.DataSourcePage_ChangeDataSource(page, source);
        Assert.Equal(new[] { "aiwq", "aiyj", "aiwr", "aiyk", "aiym" }, calls);
        // After a real source is set, aiwu reads the same source back from the page.
        Assert.True(Module1.aiwu(page) == source);
        calls.Clear();
        Assert.Equal(0, Module1.DataSourcePage_OnRefreshMessage(page, 0, 0));
        // Refresh returns 0 and keeps the current source.
        Assert.True(Module1.aiwu(page) == source);
        Module1.DataSourcePage_Reset(page);
        Module1.DataSourcePage_HandleMessage(page, 12);
        // The message code passed to HandleMessage is forwarded, so 12 appears in the last log
        // entry.
        Assert.Equal(new[] { "aiwq", "aiym", "aixh 0", "aixh 12" }, calls);
        Module1.anpq(pane);

        calls.Clear();
        Assert.Equal(1, Module1.DataSourceDataTypePage_Activate(null));
        Module1.DataSourceDataTypePage_OnCommand(null, 5);
        Assert.False(Module1.DataSourceDataTypePage_UpdateObjectData(null, null));
        // Activation returns 1, and UpdateObjectData returns false even with null arguments.
        Assert.Equal(new[] { "aivd", "aivc" }, calls);
    }

    [Fact]
    public void FontStyleAndImagePages()
    {
        bool device = true, scalable = false;
        // Both outputs are overwritten: device becomes false and scalable true.
        Module1.FontPage_GetFontKind(null, &device, &scalable);
        Assert.Equal((false, true), (device, scalable));
        var calls = Module1.engineCalls;
        calls.Clear();
        Module1.FontPage_ApplyChange(null, 3001);
        var view = (ObjectEditorView*)Module1.@new((ulong)sizeof(ObjectEditorView));
        Module1.activeView = view;
        // With an active view set, ApplyChange also makes one more engine call; activeView is
        // reset afterwards so other tests see null.
        try { Module1.FontPage_ApplyChange(null, 3002, true); } finally { Module1.activeView = null; }
        Assert.Equal(new[] { "assk 3001", "assk 3002 True", "adna" }, calls);
        // Both validations return 1 whatever flag is passed.
        Assert.Equal(1, Module1.ImageCroppingPage_Validate(null, true));
        Assert.Equal(1, Module1.ImageEffectsPage_Validate(null, false));
    }

    [Fact]
    public void HandleSlots()
    {
        var slot = (uf*)Module1.@new(8);
        Module1.DelegateProxyHandle_Allocate(slot);
        long value = *(long*)slot;
        // Allocation stores a nonzero handle in the slot, and its target starts out null.
        Assert.NotEqual(0, value);
        Assert.Null(Module1.DelegateProxyHandle_GetTarget(slot));
        var proxy = new DataSourceDataTypePage.delegate_proxy_type(null);
        Module1.DelegateProxyHandle_SetTarget(slot, proxy);
        Assert.Same(proxy, Module1.DelegateProxyHandle_GetTargetAlt(slot));
        // Setting a target reuses the handle already in the slot rather than replacing it.
        Assert.Equal(value, *(long*)slot);
        Module1.DelegateProxyHandle_Free(slot);
        Assert.Equal(0, *(long*)slot);
        // Free zeroes the slot, and a second Free on the zeroed slot throws
        // InvalidOperationException.
        Assert.Throws<InvalidOperationException>(() => Module1.DelegateProxyHandle_Free(slot));

        var form = new SymbolForm();
        var handle = GCHandle.Alloc(form);
        var root = (aca*)Module1.@new(8);
        *(IntPtr*)root = GCHandle.ToIntPtr(handle);
        Assert.Same(form, Module1.SymbolFormHandle_GetTarget(root));
        handle.Free();
    }
}
