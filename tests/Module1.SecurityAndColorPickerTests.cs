/*
 * Runs the three-letter Module1 entry points for security settings, printer redirection, client
 * identity, colour picking, control event hooks and several native memory helpers, each checked
 * through return values, files or raw memory. The constructor points SECURITY_SETTINGS_DIR and
 * PRINTER_SETTINGS_DIR at a fresh folder; each test writes its XML there and the security queries
 * read it on the next call; Dispose clears both variables and deletes the folder. Native objects
 * are allocated with Module1.@new, filled in field by field, and released with Module1.delete or
 * free.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Seagull.ColorUtility;
using Xunit;

/// <summary>
/// Shares its collection name with the security centre test class, so xUnit never runs the two in
/// parallel while both change process-wide environment variables.
/// </summary>
[Collection("Security settings")]
public unsafe class Module1SecurityAndColorPickerTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own folder.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "Module1SecurityAndColorPickerTests-" + Guid.NewGuid().ToString("N"));
    string SecurityFile => Path.Combine(dir, "SecuritySettings.xml");
    string PrinterFile => Path.Combine(dir, "PrinterSettings.xml");

    public Module1SecurityAndColorPickerTests()
    {
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("SECURITY_SETTINGS_DIR", dir);
        Environment.SetEnvironmentVariable("PRINTER_SETTINGS_DIR", dir);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("SECURITY_SETTINGS_DIR", null);
        Environment.SetEnvironmentVariable("PRINTER_SETTINGS_DIR", null);
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// Application ID 2 carries the signature and logging action values; permissions are inserted
    /// verbatim as child elements.
    /// </summary>
    void Security(bool enabled, bool encrypt, uint signatureActions, uint logActions, string permissions = "") =>
        File.WriteAllText(SecurityFile, $"<SecuritySettings><Security SecurityEnabled=\"{enabled.ToString().ToLower()}\" EncryptWhenSaving=\"{encrypt.ToString().ToLower()}\" />" +
            $"<DigitalSignatures><Application ID=\"2\" Actions=\"{signatureActions}\" /></DigitalSignatures><Logging><Application ID=\"2\" Actions=\"{logActions}\" /></Logging>" +
            $"<Permissions>{permissions}</Permissions></SecuritySettings>");

    [Fact]
    public void SecurityQueriesReadTheStore()
    {
        // Without a settings file, xmy reports false.
        Assert.False(Module1.xmy());
        // With security disabled, all three queries stay false although encryption is requested
        // and both action values are nonzero.
        Security(false, true, 4, 4);
        Assert.False(Module1.xmy());
        Assert.False(Module1.xmx());
        Assert.False(Module1.xmz());
        // xmy and xmx turn true once security and encryption are on; xmz stays false here and
        // turns true only when the logging Actions value is 8.
        Security(true, true, 0, 0);
        Assert.True(Module1.xmy());
        Assert.True(Module1.xmx());
        Assert.False(Module1.xmz());
        Security(true, false, 0, 8);
        Assert.False(Module1.xmx());
        Assert.True(Module1.xmz());
    }

    [Fact]
    public void TurningSecurityOffWritesBackThroughThePermissionCheck()
    {
        Security(true, true, 4, 8);
        var before = File.ReadAllText(SecurityFile);
        // Without the permission element the three calls change nothing, so the file stays
        // identical byte for byte.
        Module1.xnc(); Module1.xne(); Module1.xnb();
        Assert.Equal(before, File.ReadAllText(SecurityFile));

        Security(true, true, 4, 8, "<Permission ID=\"917505\" />");
        // With that permission present, each call switches off one setting in turn: xnc clears
        // xmz, xne clears xmx and xnb clears xmy, and the rewritten file keeps the permission
        // element.
        Module1.xnc();
        Assert.False(Module1.xmz());
        Assert.True(Module1.xmx());
        Module1.xne();
        Assert.False(Module1.xmx());
        Assert.True(Module1.xmy());
        Module1.xnb();
        Assert.False(Module1.xmy());
        Assert.Contains("Permission ID=\"917505\"", File.ReadAllText(SecurityFile));
    }

    [Fact]
    public void PrinterRedirectionIsReportedAndSwitchedOff()
    {
        // Redirection counts only when the root flag is true and at least one printer has a
        // redirection setting on; a printer without settings does not hide one that has them.
        Assert.False(Module1.xna());
        File.WriteAllText(PrinterFile, "<PrinterSettings UsePrinterRedirection=\"false\"><Printers><PrinterSettingsPrinter><RedirectionSettings RedirectOnPrinterOffline=\"true\" /></PrinterSettingsPrinter></Printers></PrinterSettings>");
        Assert.False(Module1.xna());
        File.WriteAllText(PrinterFile, "<PrinterSettings UsePrinterRedirection=\"true\"><Printers><PrinterSettingsPrinter /><PrinterSettingsPrinter><RedirectionSettings RedirectOnPrinterOffline=\"true\" RedirectOnPrinterQueuePaused=\"true\" /></PrinterSettingsPrinter></Printers></PrinterSettings>");
        Assert.True(Module1.xna());

        Security(true, false, 0, 0);
        // Without its permission xnd leaves redirection on; with it, both attributes present are
        // written as false and no other redirection attribute is added.
        Module1.xnd();
        Assert.True(Module1.xna());
        Security(true, false, 0, 0, "<Permission ID=\"917504\" />");
        Module1.xnd();
        Assert.False(Module1.xna());
        var saved = File.ReadAllText(PrinterFile);
        Assert.Contains("RedirectOnPrinterOffline=\"false\"", saved);
        Assert.Contains("RedirectOnPrinterQueuePaused=\"false\"", saved);
        Assert.DoesNotContain("RedirectOnPrinterInErrorState", saved);
    }

    [Fact]
    public void ClientIdentityAndOemLicence()
    {
        Assert.False(Module1.xov());
        // Under Mono xif throws NotImplementedException and the test stops; elsewhere it must
        // report the current Windows account's name, SID and application ID 2.
        if (Type.GetType("Mono.Runtime") != null) { Assert.Throws<NotImplementedException>(() => Module1.xif()); return; }
        var me = System.Security.Principal.WindowsIdentity.GetCurrent();
        var info = Module1.xif();
        Assert.Equal(me.Name, info.UserName);
        Assert.Equal(me.User.ToString(), info.UserSid);
        Assert.Equal(2, (int)info.ApplicationID);
    }

    /// <summary>
    /// Exposes the protected event methods; Fire raises one key event and two mouse events, so a
    /// hooked control ends with Keys 1 and Mice 1 + 10 = 11.
    /// </summary>
    class Probe : Control
    {
        public int Keys, Mice;
        public void Fire() { OnPreviewKeyDown(new PreviewKeyDownEventArgs(System.Windows.Forms.Keys.A)); OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)); OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, 1, 1, 0)); }
    }

    [Fact]
    public void PickerEventsHookAndUnhookTheWholeTree()
    {
        var root = new Probe(); var child = new Probe(); var leaf = new Probe();
        child.Controls.Add(leaf); root.Controls.Add(child);
        var all = new[] { root, child, leaf };
        PreviewKeyDownEventHandler key = (s, e) => ((Probe)s).Keys++;
        MouseEventHandler down = (s, e) => ((Probe)s).Mice++, move = (s, e) => ((Probe)s).Mice += 10;
        // Hooking the root attaches the handlers to every control beneath it; the second Fire
        // after unhooking leaves all counts at (1, 11), so false removes them across the whole
        // tree.
        Module1.xsm(null, root, key, true);
        Module1.xsn(null, root, down, move, true);
        foreach (var p in all) p.Fire();
        Assert.All(all, p => Assert.Equal((1, 11), (p.Keys, p.Mice)));
        Module1.xsm(null, root, key, false);
        Module1.xsn(null, root, down, move, false);
        foreach (var p in all) p.Fire();
        Assert.All(all, p => Assert.Equal((1, 11), (p.Keys, p.Mice)));
    }

    class Callback : BarTender.Managed.IManagedColorPickerCallback
    {
        public ManagedColorData Selected;
        public ManagedColorData ColorSelection { set => Selected = value; }
        public bool IsVisible { get; set; }
    }

    [Fact]
    public void ColourPickerMenuRecentColoursAndEquality()
    {
        var red = (ColorData*)Module1.@new(8); red->Rgb = 0x0000ff;
        var blue = (ColorData*)Module1.@new(8); blue->Rgb = 0xff0000;
        // xwa and xwb always give opposite answers: equal pairs pass xwa, differing pairs pass
        // xwb.
        Assert.True(Module1.xwa(red, red) && !Module1.xwb(red, red));
        Assert.True(!Module1.xwa(red, blue) && Module1.xwb(red, blue));

        // The colour is added to RecentColors at index 0, and removing it again leaves the shared
        // list as other tests expect.
        Module1.xrq(null, blue);
        var recent = RecentColors.Colors[0];
        Assert.Equal(System.Drawing.Color.FromArgb(0, 0, 255), recent.Color);
        RecentColors.Colors.Remove(recent);

        var cb = new Callback { IsVisible = true };
        var menu = (ManagedColorPickerMenu*)Module1.@new(16);
        // After xzo binds the callback, xzr forwards the colour into it and xzw reports its
        // IsVisible value; xzq accepts a null menu.
        Module1.xzo(menu, cb);
        Module1.xzr(menu, red);
        Assert.Equal(System.Drawing.Color.FromArgb(255, 0, 0), cb.Selected.Color);
        Assert.True(Module1.xzw(menu));
        cb.IsVisible = false;
        Assert.False(Module1.xzw(menu));
        Module1.xzq(menu);
        Module1.xzq(null);

        var handle = GCHandle.Alloc(cb);
        Module1.xzn((void*)GCHandle.ToIntPtr(handle));
        handle.Target = "not a callback";
        // The GCHandle target must implement the callback interface, so a string there makes xzn
        // throw InvalidCastException.
        Assert.Throws<InvalidCastException>(() => Module1.xzn((void*)GCHandle.ToIntPtr(handle)));
        handle.Free();
        Module1.delete(red, 8); Module1.delete(blue, 8);
    }

    [Fact]
    public void PickerControlIsHostedInTheParentWindow()
    {
        var parent = (CWnd*)Module1.@new(64);
        var host = (Microsoft.VisualC.MFC.km*)Module1.@new(8);
        // xse returns 1 and registers the host under ID 1234, so anpk finds it by that ID and
        // windows maps it to a ColorPickerControl; after xsh the lookup gives null.
        Assert.Equal(1, Module1.xse(host, 0x50000000, null, parent, 1234));
        Assert.True(Module1.anpk(parent, 1234) == (CWnd*)host);
        Assert.IsType<Seagull.ColorPicker.ColorPickerControl>(Module1.windows[(IntPtr)host].Control);
        Assert.Equal(220, Module1.xrf(null));
        Module1.xsh(host);
        Assert.True(Module1.anpk(parent, 1234) == null);
        Module1.delete(host, 8); Module1.delete(parent, 64);
    }

    [Fact]
    public void SingleSelectionNeedsViewManagerAndOneObject()
    {
        // activeView is static, so it is saved here and restored in finally, together with the
        // selection manager entry.
        var saved = Module1.activeView;
        var view = (ObjectEditorView*)Module1.@new((ulong)sizeof(ObjectEditorView));
        var manager = (SelectionManager*)Module1.@new(8);
        var list = (ObjectDataList*)Module1.@new(8);
        try
        {
            Module1.activeView = null;
            // xir needs an active view, a registered selection manager, an object list and a Count
            // of exactly 1; missing any of these, or a Count of 2, gives false.
            Assert.False(Module1.xir());
            Module1.activeView = view;
            Assert.False(Module1.xir());
            Module1.selectionManagers[(IntPtr)view] = (IntPtr)manager;
            Assert.False(Module1.xir());
            manager->List = list;
            list->Count = 1;
            Assert.True(Module1.xir());
            list->Count = 2;
            Assert.False(Module1.xir());
        }
        finally
        {
            Module1.activeView = saved;
            Module1.selectionManagers.Remove((IntPtr)view);
            Module1.delete(list, 8); Module1.delete(manager, 8); Module1.delete(view, (ulong)sizeof(ObjectEditorView));
        }
    }

    [Fact]
    public void DocumentFormsChecksStopAtTheFirstFailure()
    {
        var forms = (DocumentFormsManager*)Module1.@new((ulong)sizeof(DocumentFormsManager));
        // A fresh manager fails xkv, and FormCount 2 makes it pass; xkd stays false with A and C
        // set and passes only once B is set as well.
        Assert.False(Module1.xkv(forms));
        forms->FormCount = 2;
        Assert.True(Module1.xkv(forms));
        forms->NoFeatureA = forms->NoFeatureC = 1;
        Assert.False(Module1.xkd(forms, null));
        forms->NoFeatureB = 1;
        Assert.True(Module1.xkd(forms, null));
        Module1.delete(forms, 8);
    }

    [Fact]
    public void FieldNamePartFollowsTheConnectionConfiguration()
    {
        var config = (DbConfigurationInfo*)Module1.@new(8);
        var manager = (DatabaseConnectionManagerBase*)Module1.@new(8);
        var record = (TableRecordData*)Module1.@new(584);
        manager->Configuration = config;
        ((ListItemData*)record)->ConnectionManager = manager;
        // The chain runs from record through its ConnectionManager to Configuration: no flags
        // gives 3, FlagC gives 2, and FlagC with FlagD gives 1.
        Assert.Equal(3, (int)Module1.xno(record));
        config->FlagC = 1;
        Assert.Equal(2, (int)Module1.xno(record));
        config->FlagD = 1;
        Assert.Equal(1, (int)Module1.xno(record));

        var list = (CPtrList*)Module1.@new((ulong)sizeof(CPtrList));
        var a = (DbFieldName*)Module1.@new(8); var b = (DbFieldName*)Module1.@new(8);
        // Each xny call appends a node at the tail, so the head is the first node, its next is the
        // second, and the count is 2.
        var pa = Module1.xny((jd*)list, a); var pb = Module1.xny((jd*)list, b);
        Assert.Equal(2, list->m_nCount);
        Assert.True(list->m_pNodeHead == pa && pa->pNext == pb && pb->data == b);
    }

    [Fact]
    public void StringCompareAndArchiveWrite()
    {
        var s = (ATL.cn*)Module1.@new(8);
        fixed (char* t = "Hello") Module1.anjc(s, t);
        fixed (char* h = "Hello") fixed (char* w = "World")
        {
            var pair = (char**)Module1.@new(16);
            pair[0] = h; pair[1] = w;
            // xvu gives 1 when the string equals the text pointed to and 0 when it differs; a null
            // string or a null pointer throws ArgumentException.
            Assert.Equal(1, Module1.xvu(s, pair));
            Assert.Equal(0, Module1.xvu(s, pair + 1));
            Assert.Throws<ArgumentException>(() => Module1.xvu(null, pair));
            Module1.free(pair);
            Assert.Throws<ArgumentException>(() => Module1.xvu(s, null));
        }

        var ar = (CArchive*)Module1.@new((ulong)sizeof(CArchive));
        // xxo returns the same archive so calls can be chained; the buffer between start and
        // cursor holds a fixed prefix followed by Hello in little-endian UTF-16.
        Assert.True(Module1.xxo(ar, s) == ar);
        var bytes = new byte[ar->m_lpBufCur - ar->m_lpBufStart];
        Marshal.Copy((IntPtr)ar->m_lpBufStart, bytes, 0, bytes.Length);
        Assert.Equal(new byte[] { 0xff, 0xfe, 0xff, 5, (byte)'H', 0, (byte)'e', 0, (byte)'l', 0, (byte)'l', 0, (byte)'o', 0 }, bytes);
        Module1.anjs(s);
    }

    [Fact]
    public void AllocatorsAndTheirOverflowChecks()
    {
        // A size of zero gives null rather than a block, and an oversized request throws
        // OutOfMemoryException.
        Assert.True(Module1.xpd(null, 0) == null);
        var small = Module1.xpd(null, 4); var large = Module1.xpd(null, 200);
        Assert.True(small != null && large != null);
        Module1.free(small); Module1.free(large);
        Assert.Throws<OutOfMemoryException>(() => Module1.xpd(null, 576460752303423488UL));

        var kx = (ATL.kx*)Module1.@new(8); var ky = (ATL.ky*)Module1.@new(8);
        Module1.xxf(kx, 16); Module1.xxi(ky, 16);
        // xxf and xxi each store a nonzero value in the first eight bytes of their object; xxg and
        // xxk release them.
        Assert.True(*(long*)kx != 0 && *(long*)ky != 0);
        Module1.xxg(kx); Module1.xxk(ky);

        // xxj multiplies: 0 by ulong.MaxValue gives 0 without overflow and 3 by 4 gives 12, while
        // 2^33 by 2^31 is 2^64, past ulong's range, so it throws a COMException with that code.
        Assert.Equal(0UL, Module1.xxj(0, ulong.MaxValue));
        Assert.Equal(12UL, Module1.xxj(3, 4));
        Assert.Equal(-2147024362, Assert.Throws<COMException>(() => Module1.xxj(1UL << 33, 1UL << 31)).ErrorCode);
        Assert.Throws<OutOfMemoryException>(() => Module1.xxq(-2147024882));
    }

    [Fact]
    public void HandleSlotHoldsSetsAndFreesItsObject()
    {
        var slot = (iz*)Module1.@new(8);
        // xmo sets up a nonzero handle and returns the slot; before xmm stores an object xmj gives
        // null, and after xmn the handle is zero and xmj throws.
        Assert.True(Module1.xmo(slot) == slot && *(long*)slot != 0);
        Assert.Null(Module1.xmj(slot));
        var ds = new System.Data.DataSet();
        Module1.xmm(slot, ds);
        Assert.Same(ds, Module1.xmj(slot));
        Assert.Same(ds, Module1.xmk(slot));
        Module1.xmn(slot);
        Assert.Equal(0L, *(long*)slot);
        Assert.Throws<InvalidOperationException>(() => Module1.xmj(slot));
        Module1.delete(slot, 8);
    }
}
