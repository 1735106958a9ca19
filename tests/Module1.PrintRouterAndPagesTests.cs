/*
 * Checks Module1's start-up and shut-down steps, print-router client calls, job monitoring, enum
 * code mappings, allocators and handle slots against the managed classes they drive, such as
 * ClientPrinting, JobEventsMonitor and SMsgDataServices. Module1.engineCalls records the names of
 * the routines called, in order. Tests clear it first and then compare the exact sequence.
 * Environment variables, static paths and shared pointers set for a test are restored in finally
 * blocks so the other tests see the process unchanged.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using BarTender.Managed.Libraries;
using Seagull.ColorUtility;
using Seagull.Forms.Controls;
using Seagull.Printing.PrintRouter.Client;
using Xunit;

public unsafe class Module1PrintRouterAndPagesTests
{
    /// <summary>
    /// Builds a managed string from the character pointer that anjt returns for s.
    /// </summary>
    static string Text(ATL.cn* s) => new string(Module1.anjt((ATL.eu*)s));

    [Fact]
    public void StartUpRedirectsBindingsSetsCultureAndHelpPath()
    {
        // The dynamic assembly gets a unique name at version 1.0, so only the redirect can make
        // the version 2.0 request below resolve to it.
        var loaded = System.Reflection.Emit.AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("Redirected" + Guid.NewGuid().ToString("N")) { Version = new Version(1, 0) }, System.Reflection.Emit.AssemblyBuilderAccess.Run);
        Module1.zis();
        Assert.Same(loaded, Assembly.Load(loaded.GetName().Name + ", Version=2.0.0.0"));

        var culture = Thread.CurrentThread.CurrentUICulture;
        Environment.SetEnvironmentVariable("UI_CULTURE", "fr-FR");
        try
        {
            // zil takes the UI culture from UI_CULTURE. The finally block removes the variable and
            // restores the thread's previous culture.
            Module1.zil();
            Assert.Equal("fr-FR", Thread.CurrentThread.CurrentUICulture.Name);
        }
        finally { Environment.SetEnvironmentVariable("UI_CULTURE", null); Thread.CurrentThread.CurrentUICulture = culture; }

        // zik sets both HelpUtility help paths to the same value, and both are reset afterwards so
        // other tests see no path.
        fixed (char* path = "/tmp/help") Module1.zik(path);
        Assert.Equal("/tmp/help", BarTender.Managed.HelpUtility.HelpPath);
        Assert.Equal("/tmp/help", Seagull.Framework.Utility.HelpUtility.HelpPath);
        BarTender.Managed.HelpUtility.InitializeHelpPath(null); Seagull.Framework.Utility.HelpUtility.HelpPath = null;
    }

    [Fact]
    public void ShutDownReleasesTheSecurityResourceAndDestroysTheStatic()
    {
        Module1.engineCalls.Clear();
        // yee followed by ziu must record exactly one engine call, yef, and leave the security
        // resource released.
        Module1.yee();
        Module1.ziu();
        Assert.Equal(new[] { "yef" }, Module1.engineCalls);
        Assert.True(Seagull.Security.Utility.ResourceReleased);
        // zim reports the identity of the current Windows user.
        Assert.Equal(System.Security.Principal.WindowsIdentity.GetCurrent().Name, Module1.zim().Name);
    }

    [Fact]
    public void ClientPrintingGoesThroughThePrintRouter()
    {
        string printer = "Router " + Guid.NewGuid(), file = Path.GetTempFileName();
        File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
        var id = Guid.NewGuid();
        // Guid and _GUID share the same 16-byte layout, so the managed id is reinterpreted in
        // place as the native one.
        var native = *(_GUID*)&id;
        fixed (char* p = printer) fixed (char* unknown = "Local printer") fixed (char* f = file) fixed (char* job = "Labels")
        {
            // Before the printer is registered with ClientPrinting, both the printer check and the
            // send return false.
            Assert.False(Module1.yeq(p));
            Assert.False(Module1.yeu(p, f, job, native));
            ClientPrinting.Printers[printer] = new ClientPrinter { PaperSourceCount = 3, PaperCount = 7 };
            try
            {
                Assert.True(Module1.yeq(p));
                Assert.True(Module1.yeu(p, f, job, native));
                // yeu and yev both send under the same job id. The recorded job holds the file
                // bytes twice in order, and its page list holds only 2, the number passed to yev.
                Assert.True(Module1.yev(p, f, job, native, 2));
                var sent = ClientPrinting.Jobs[id];
                Assert.Equal(new byte[] { 1, 2, 3, 1, 2, 3 }, sent.PrintCode);
                Assert.Equal(new[] { 2 }, sent.Pages);
                Assert.Equal("Labels", sent.JobName);
                // yew reports false until yex has been called for the same job id.
                Assert.False(Module1.yew(&native));
                Module1.yex(native);
                Assert.True(Module1.yew(&native));
                // yez and yfd return the registered printer's paper-source and paper counts, and 0
                // for a printer ClientPrinting does not know.
                Assert.Equal(3, Module1.yez(p));
                Assert.Equal(7, Module1.yfd(p));
                Assert.Equal(0, Module1.yez(unknown));
                Assert.Equal(0, Module1.yfd(unknown));
            }
            finally { ClientPrinting.Printers.Remove(printer); ClientPrinting.Jobs.Remove(id); File.Delete(file); }
        }
    }

    [Fact]
    public void JobEventsMonitorFollowsTheSpooledJob()
    {
        // zjb writes into status and description, and the finally block runs anjs on each before
        // freeing it.
        var status = (ATL.cn*)Module1.@new(8); var description = (ATL.cn*)Module1.@new(8);
        try
        {
            // ziv starts following job 7 on Printer 1. zix and ziy then report true and ziz false,
            // and zja returns the raw handle of CompletedEvent.
            fixed (char* p = "Printer 1") Module1.ziv(p, 7);
            Assert.True(Module1.zix() && Module1.ziy() && !Module1.ziz());
            Assert.Equal(JobEventsMonitor.CompletedEvent.SafeWaitHandle.DangerousGetHandle(), (IntPtr)Module1.zja());

            // The event for job 8 is ignored. For job 7, a null description comes back from zjb as
            // an empty string.
            JobEventsMonitor.JobStatusChanged("Printer 1", 8, "Other job", "", true);
            JobEventsMonitor.JobStatusChanged("Printer 1", 7, "Printing", null, false);
            Module1.zjb(status, description);
            Assert.Equal("Printing", Text(status));
            Assert.Equal("", Text(description));
            Assert.False(Module1.ziz());

            // The completing event for job 7 updates the description, makes ziz true and signals
            // CompletedEvent, so WaitOne(0) succeeds at once.
            JobEventsMonitor.JobStatusChanged("Printer 1", 7, "Printed", "Job done", true);
            Module1.zjb(status, description);
            Assert.Equal("Job done", Text(description));
            Assert.True(Module1.ziz() && JobEventsMonitor.CompletedEvent.WaitOne(0));

            // ziw stops following the job: zix turns false and ziz is cleared while ziy stays
            // true. The second ziw in the finally block must be accepted as well.
            Module1.ziw();
            Assert.True(!Module1.zix() && Module1.ziy() && !Module1.ziz());
        }
        finally { Module1.ziw(); Module1.anjs(status); Module1.anjs(description); Module1.free(status); Module1.free(description); }
    }

    [Fact]
    public void PrintLoggingCompletesTheSingletonsJobWhenThereIsOne()
    {
        Module1.engineCalls.Clear();
        // Without printDataSingleton, zig does nothing and records no engine call.
        Module1.zig();
        Assert.Empty(Module1.engineCalls);

        var data = (XMLReturnPrintDataSingleton*)Module1.@new(8);
        data->PrintId = 4242;
        Module1.printDataSingleton = data;
        try
        {
            // With a singleton set, zig completes logging for its PrintId and records aozu.
            Module1.zig();
            Assert.Contains(4242L, SMsgDataServices.CompletedLogging);
            Assert.Equal(new[] { "aozu" }, Module1.engineCalls);
        }
        finally { Module1.printDataSingleton = null; SMsgDataServices.CompletedLogging.Remove(4242); Module1.free(data); }

        var dir = Path.Combine(Path.GetTempPath(), "Module1PrintRouterAndPagesTests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("DATA_SERVICES_DIR", dir);
        try
        {
            // zjc is true only once DataServices.xml exists in the folder named by
            // DATA_SERVICES_DIR.
            Assert.False(Module1.zjc());
            File.WriteAllText(Path.Combine(dir, "DataServices.xml"), "<DataServices />");
            Assert.True(Module1.zjc());
        }
        finally { Environment.SetEnvironmentVariable("DATA_SERVICES_DIR", null); Directory.Delete(dir, true); }
    }

    [Fact]
    public void GridViewAndDefaultSelectionCodesRoundTripWithFallbacks()
    {
        // yno and ynp round-trip grid-view codes 0 to 5, and yns and ynr round-trip selection
        // codes 0 to 4.
        for (int code = 0; code < 6; code++) Assert.Equal(code, Module1.ynp(Module1.yno(code)));
        for (int code = 0; code < 5; code++) Assert.Equal(code, Module1.ynr(Module1.yns(code)));
        Assert.Equal(GridViewType.CachedFilePage, Module1.yno(5));
        // The fallbacks are: code 6 maps to GridViewType.Object and an unknown GridViewType maps
        // back to 0; code -1 maps to PromptUser and an unknown option maps back to 2.
        Assert.Equal(GridViewType.Object, Module1.yno(6));
        Assert.Equal(0, Module1.ynp((GridViewType)42));
        Assert.Equal(DefaultDataSelectionOptionEnum.UseBlankValue, Module1.yns(4));
        Assert.Equal(DefaultDataSelectionOptionEnum.PromptUser, Module1.yns(-1));
        Assert.Equal(2, Module1.ynr((DefaultDataSelectionOptionEnum)42));
    }

    [Fact]
    public void ColourDistanceAndPickerLeftovers()
    {
        var red = (ColorData*)Module1.@new(8); red->Rgb = 0x0000ff;
        var dark = (ColorData*)Module1.@new(8); dark->Rgb = 0x000070;
        var black = (ColorData*)Module1.@new(24);
        // ybt measures how far apart two colours are. Identical colours give 0, and 0xff against
        // 0x70 in one channel gives 255 - 112 = 143. Red against the black block gives 255.
        Assert.Equal(0, Module1.ybt(red, red));
        Assert.Equal(143, Module1.ybt(red, dark));
        Assert.Equal(255, Module1.ybt(black, red));

        var menu = (ManagedColorPickerMenu*)Module1.@new(16);
        var holder = (std.li*)Module1.@new(8);
        // ybh stores the menu pointer in the holder's first 8 bytes and returns the holder.
        Assert.True(Module1.ybh(holder, default, &menu) == holder && *(ManagedColorPickerMenu**)holder == menu);

        var kept = (std.ly*)Module1.@new(32);
        // These calls carry no assertions and only have to run without throwing, including after
        // the first field is set to 5.
        Module1.yba(kept, false);
        *(long*)kept = 5;
        Module1.yba(kept, true);
        Module1.yau((std.lx*)black, true);
        Module1.free(red); Module1.free(dark); Module1.free(menu); Module1.free(holder);
    }

    [Fact]
    public void PropertyPagesCheckTheirDataAndHostTheirControls()
    {
        Module1.engineCalls.Clear();
        var page = (DropdownListBoxPage*)Module1.@new(8);
        var data = (ObjectData*)Module1.@new((ulong)sizeof(ObjectData));
        // ypv rejects null data without making any engine call, and accepts real data after
        // exactly one call, yqa.
        Assert.False(Module1.ypv(page, null));
        Assert.Empty(Module1.engineCalls);
        Assert.True(Module1.ypv(page, data));
        Assert.Equal(new[] { "yqa" }, Module1.engineCalls);
        // yvj returns 1 for a null page.
        Assert.Equal(1, Module1.yvj(null, true));

        var text = (TextData*)Module1.@new((ulong)sizeof(TextData));
        var fit = (AutoFitData*)Module1.@new((ulong)sizeof(AutoFitData));
        // Traced through yvk: null text gives 0 and plain text gives 1. With aomp set, it gives 0
        // until aokj points to AutoFitData whose aomr is set, which gives 1 again.
        Assert.Equal(0, Module1.yvk(null, null));
        Assert.Equal(1, Module1.yvk(null, text));
        text->aomp = true;
        Assert.Equal(0, Module1.yvk(null, text));
        text->aokj = fit;
        Assert.Equal(0, Module1.yvk(null, text));
        fit->aomr = true;
        Assert.Equal(1, Module1.yvk(null, text));

        var barcodePage = (BCSingaporePostPage*)Module1.@new(8);
        // zfw runs once before dialog item 6248 exists and once after it does. Only the second
        // call can reach the item, and it leaves the item hidden.
        Module1.zfw(barcodePage);
        var item = Module1.CreateDialogItem((CWnd*)barcodePage, 6248);
        Module1.zfw(barcodePage);
        Assert.False(Module1.windows[(IntPtr)item].Visible);

        Module1.engineCalls.Clear();
        // zcl(null) records zcj then zdl, in that order.
        Module1.zcl(null);
        Assert.Equal(new[] { "zcj", "zdl" }, Module1.engineCalls);

        var parent = Module1.CreateDialogItem(null, 1);
        var languages = (Microsoft.VisualC.MFC.mp*)Module1.@new(8);
        var listBox = (Microsoft.VisualC.MFC.oj*)Module1.@new(8);
        // yei and yqk return 1 and register the print-language and list-box property pages under
        // their holders in Module1.windows. yel and ypt destroy them, after which child 1002 is no
        // longer found.
        Assert.Equal(1, Module1.yei(languages, 0, null, parent, 1001));
        Assert.Equal(1, Module1.yqk(listBox, 0, null, parent, 1002));
        Assert.IsType<PrintLanguagesPropertyPage>(Module1.windows[(IntPtr)languages].Control);
        Assert.IsType<BarTender.Managed.ListBoxPropertyPage>(Module1.windows[(IntPtr)listBox].Control);
        Assert.True(Module1.anpk(parent, 1002) == listBox);
        Module1.yel(languages); Module1.ypt(listBox);
        Assert.True(Module1.anpk(parent, 1002) == null);
        Module1.anpq(item); Module1.anpq(parent);
        Module1.free(page); Module1.free(data); Module1.free(text); Module1.free(fit); Module1.free(barcodePage); Module1.free(languages); Module1.free(listBox);
    }

    [Fact]
    public void AllocatorsKeepTheirSizeLimits()
    {
        // A zero count gives null from all four allocators. Ordinary counts give blocks that free
        // accepts, and the oversized counts throw OutOfMemoryException instead of returning a
        // block.
        Assert.True(Module1.ygc(null, 0) == null && Module1.ygg(null, 0) == null && Module1.ygk(null, 0) == null && Module1.yir(null, 0) == null);
        var blocks = new void*[] { Module1.ygc(null, 100), Module1.ygc(null, 512), Module1.ygg(null, 2048), Module1.ygk(null, 3), Module1.yir(null, 85), Module1.yir(null, 86) };
        foreach (var b in blocks) { Assert.True(b != null); Module1.free(b); }
        Assert.Throws<OutOfMemoryException>(() => Module1.ygc(null, 0x2000000000000000UL));
        Assert.Throws<OutOfMemoryException>(() => Module1.ygg(null, 0x8000000000000000UL));
        Assert.Throws<OutOfMemoryException>(() => Module1.ygk(null, 0x2000000000000000UL));
        Assert.Throws<OutOfMemoryException>(() => Module1.yir(null, 384307168202282326UL));
    }

    /// <summary>
    /// Runs one handle slot through its whole life. alloc must return the slot and write a non-zero
    /// value, and get starts out null. set returns the slot, after which both getters return the
    /// target. release zeroes the slot, and any later get throws InvalidOperationException.
    /// </summary>
    static void Slot<TSlot, TTarget>(Func<IntPtr, IntPtr> alloc, Func<IntPtr, TTarget, IntPtr> set, Func<IntPtr, TTarget> get, Func<IntPtr, TTarget> get2, Action<IntPtr> release)
        where TSlot : unmanaged where TTarget : class, new()
    {
        var slot = (IntPtr)Module1.@new(8);
        Assert.Equal(slot, alloc(slot));
        Assert.NotEqual(0L, *(long*)slot);
        Assert.Null(get(slot));
        var target = new TTarget();
        Assert.Equal(slot, set(slot, target));
        Assert.Same(target, get(slot));
        Assert.Same(target, get2(slot));
        release(slot);
        Assert.Equal(0L, *(long*)slot);
        Assert.Throws<InvalidOperationException>(() => get(slot));
        Module1.free((void*)slot);
    }

    [Fact]
    public void HandleSlotsHoldSetAndFreeTheirProxies()
    {
        // The same life cycle is checked for the proxy slot of each page and form type.
        Slot<mi, ModifyWatermarkPage.delegate_proxy_type>(s => (IntPtr)Module1.ydg((mi*)s), (s, t) => (IntPtr)Module1.yde((mi*)s, t), s => Module1.ydc((mi*)s), s => Module1.ydd((mi*)s), s => Module1.ydf((mi*)s));
        Slot<ol, DropdownListBoxPage.delegate_proxy_type>(s => (IntPtr)Module1.yqj((ol*)s), (s, t) => (IntPtr)Module1.yqh((ol*)s, t), s => Module1.yqf((ol*)s), s => Module1.yqg((ol*)s), s => Module1.yqi((ol*)s));
        Slot<os, LayoutColumnsPage.delegate_proxy_type>(s => (IntPtr)Module1.yrh((os*)s), (s, t) => (IntPtr)Module1.yrf((os*)s, t), s => Module1.yrd((os*)s), s => Module1.yre((os*)s), s => Module1.yrg((os*)s));
        Slot<pa, LayoutRowsPage.delegate_proxy_type>(s => (IntPtr)Module1.ysf((pa*)s), (s, t) => (IntPtr)Module1.ysd((pa*)s, t), s => Module1.ysb((pa*)s), s => Module1.ysc((pa*)s), s => Module1.yse((pa*)s));
        Slot<pd, DataSourceDataTypeForm.delegate_proxy_type>(s => (IntPtr)Module1.ytr((pd*)s), (s, t) => (IntPtr)Module1.ytp((pd*)s, t), s => Module1.ytn((pd*)s), s => Module1.yto((pd*)s), s => Module1.ytq((pd*)s));
        Slot<pi, DynamicLayoutPage.delegate_proxy_type>(s => (IntPtr)Module1.yup((pi*)s), (s, t) => (IntPtr)Module1.yun((pi*)s, t), s => Module1.yul((pi*)s), s => Module1.yum((pi*)s), s => Module1.yuo((pi*)s));

        var form = new Seagull.Transforms.Configuration.CharacterFilterTransformForm();
        var q = (qh*)Module1.@new(8);
        *(long*)q = (long)GCHandle.ToIntPtr(GCHandle.Alloc(form));
        Assert.Same(form, Module1.zgj(q));
        Module1.zgk(q);
        Assert.Equal(0L, *(long*)q);
        Module1.free(q); form.Dispose();
    }

    [Fact]
    public void ObjectsAreConstructedInTheirNativeBlocks()
    {
        Module1.engineCalls.Clear();
        // ynt returns a constructed block and records ynx.
        var column = Module1.ynt();
        Assert.True(column != null);
        Assert.Equal(new[] { "ynx" }, Module1.engineCalls);
        Module1.free(column);

        var browser = (BarcodeBrowser*)Module1.@new(8);
        var parent = Module1.CreateDialogItem(null, 5);
        // zec stores the parent window pointer in the browser's first 8 bytes.
        Module1.zec(browser, parent);
        Assert.Equal((long)parent, *(long*)browser);
        var bridge = (CharacterFilterTransformFormBridge*)browser;
        // zgg and zho both return their argument unchanged.
        Assert.True(Module1.zgg(bridge) == bridge && Module1.zho((ClipArtBrowser*)browser) == (ClipArtBrowser*)browser);
        Module1.anpq(parent); Module1.free(browser);
    }
}
