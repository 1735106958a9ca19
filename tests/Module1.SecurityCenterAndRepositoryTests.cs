/*
 * Exercises Module1's printer-licence collection, dialog item helpers, registered window messages,
 * mail messages, data services, decryption, the security centre, repository drafts and slots that
 * hold managed objects for native code. Directory-based settings are pointed at fresh temp folders
 * through WithVariable, which restores the previous value afterwards. Slots follow a fixed
 * sequence: Alloc prepares an eight-byte slot, Set stores an object, Get returns it and Free
 * releases it; freeing one twice throws. The class shares its xUnit collection with the other
 * security test class because both change the same environment variables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Seagull.Editors.Script;
using Seagull.Librarian;
using Seagull.Librarian.LocationSetup;
using Seagull.Services.Licensing.ClientExtensions;
using Seagull.Services.SecuritySettings.Client;
using Seagull.Text.Symbols;
using Xunit;
using Permission = SSecurityCenterSupport.SecurityPermission;
using Interactive = SSecurityCenterSupport.InteractiveType;

[Collection("Security settings")]
public unsafe class Module1SecurityCenterAndRepositoryTests
{
    static string TempDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "m113-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    static char* Str(string s) => (char*)System.Runtime.InteropServices.Marshal.StringToHGlobalUni(s);

    /// <summary>
    /// The previous value is restored in finally even if the body throws; when it was unset,
    /// setting null removes the variable again.
    /// </summary>
    static void WithVariable(string name, string value, Action body)
    {
        string old = Environment.GetEnvironmentVariable(name);
        Environment.SetEnvironmentVariable(name, value);
        try { body(); } finally { Environment.SetEnvironmentVariable(name, old); }
    }

    [Fact]
    public void PrinterLicences()
    {
        // Rounds the current version down to a multiple of ten; for example 123 gives 120, so 129
        // is usable while 119 is not.
        int current = Module1.auxi() / 10 * 10;
        Assert.True(Module1.IsUsablePrinterLicense(Module1LicensingAndControlsTests.Licence("A", version: current + 9), false));
        Assert.False(Module1.IsUsablePrinterLicense(Module1LicensingAndControlsTests.Licence("A", version: current - 1), false));
        // Edition 7 and a licence not marked as a printer licence are both rejected, whatever the
        // version.
        Assert.False(Module1.IsUsablePrinterLicense(Module1LicensingAndControlsTests.Licence("A", edition: 7), false));
        Assert.False(Module1.IsUsablePrinterLicense(Module1LicensingAndControlsTests.Licence("A", printer: false), false));

        var provisionalA = Module1LicensingAndControlsTests.Licence("A", provisional: true);
        var b = Module1LicensingAndControlsTests.Licence("B");
        var a = Module1LicensingAndControlsTests.Licence("A");
        var s1 = Module1LicensingAndControlsTests.Service(true, provisionalA, b);
        var s2 = Module1LicensingAndControlsTests.Service(true, a, Module1LicensingAndControlsTests.Licence("B"));
        var stopped = Module1LicensingAndControlsTests.Service(false, Module1LicensingAndControlsTests.Licence("C"));
        // The stopped service and the provisional A are skipped, and the B from s2 is left out
        // after s1's B; results follow service order, each paired with its own service.
        var list = Module1.CollectPrinterLicenses(new List<LicensingServiceInfoEx> { s1, stopped, s2 });
        Assert.Equal(2, list.Count);
        Assert.Same(b, list[0].Item1);
        Assert.Same(s1, list[0].Item2);
        Assert.Same(a, list[1].Item1);
        Assert.Same(s2, list[1].Item2);
        // The count stays 0, so it does not come from the list collected above.
        Assert.Equal(0, Module1.GetPrinterLicenseCount());

        var slot = (afs*)Module1.@new(8);
        Module1.AllocLicenseEntriesRoot(slot);
        Module1.SetLicenseEntriesRoot(slot, list);
        Assert.Same(list, Module1.GetLicenseEntriesRoot(slot));
        Module1.FreeLicenseEntriesRoot(slot);
        Module1.delete(slot);
    }

    [Fact]
    public void DialogItemHelpers()
    {
        var dialog = (SDialog*)Module1.CreateDialogItem(null, 0);
        // The item is created under the dialog with ID 1001; every helper below finds it through
        // that ID.
        var item = Module1.CreateDialogItem((CWnd*)dialog, 1001);
        var text = (ATL.cn*)Module1.@new(8);
        fixed (char* p = "Label") Module1.SetItemText(dialog, 1001, p);
        Assert.Equal("Label", Module1.ConvertToSystemString(Module1.GetItemText(dialog, 1001, text)));
        fixed (char* p = "kept") Module1.anjc(text, p);
        // For an ID with no item, GetItemText returns the buffer passed in with its text
        // unchanged.
        Assert.True(Module1.GetItemText(dialog, 1002, text) == text);
        Assert.Equal("kept", Module1.ConvertToSystemString(text));
        Module1.anjs(text);
        Module1.delete(text);

        // Hiding with ShowEnableItem also disables the item; EnableItem and ShowItem(5) then
        // restore both, and enabling a missing ID does not throw.
        Module1.ShowEnableItem(dialog, 1001, false);
        Assert.False(Module1.windows[(IntPtr)item].Visible || Module1.windows[(IntPtr)item].Enabled);
        Module1.EnableItem(dialog, 1001, true);
        Module1.ShowItem(dialog, 1001, 5);
        Assert.True(Module1.windows[(IntPtr)item].Visible && Module1.windows[(IntPtr)item].Enabled);
        Module1.EnableItem(dialog, 1002, false);
        Module1.anpq(item);
        Module1.anpq((CWnd*)dialog);

        // The dialog and data services runtime classes are distinct, and so are the two message
        // maps.
        Assert.True(Module1.GetDialogRuntimeClass() != null && Module1.GetDialogRuntimeClass() != Module1.GetDataServicesRuntimeClass());
        Assert.True(Module1.GetDialogMessageMap(null) != Module1.GetDialogMgrMessageMap(null));
        Assert.Equal(0L, Module1.OnDialogMessage(dialog, 0, 0));
        var pane = (CLayoutMgr.CPaneGroupBox*)Module1.@new((ulong)sizeof(CLayoutMgr.CPaneGroupBox));
        // The pane accessors return the stored Index and Metric values unchanged, including -1.
        pane->Pane.Index = -1;
        pane->Pane.Metric = 7;
        Assert.Equal(-1, Module1.GetGroupBoxPaneIndex(pane));
        Assert.Equal(7, Module1.GetGroupBoxPaneMetric(pane));
        Module1.DestroyGroupBoxPane(pane);
        Module1.delete(pane);
    }

    [Fact]
    public void RegisteredMessagesNeedTheirHiddenNames()
    {
        // While weh and woq are unset, none of the four messages gets an ID, so all stay zero.
        Module1.InitializeLicensingMessage();
        Module1.InitializeDataServicesMessage();
        Module1.InitializeSecurityMessage();
        Module1.InitializeLocationMessage();
        Assert.Equal(new uint[4], new[] { Module1.wep, Module1.wmd, Module1.wox, Module1.wyq });
        Assert.Equal(0, Module1.GetSharedValue());
        fixed (char* name = "m113-" + Guid.NewGuid())
        {
            // Giving both name pointers the same unique text registers one message that both IDs
            // share, in the range Windows uses for registered messages; the pointers are cleared
            // before the fixed buffer is released.
            Module1.weh = Module1.woq = name;
            Module1.InitializeLicensingMessage();
            Module1.InitializeSecurityMessage();
            Module1.weh = Module1.woq = null;
        }
        Assert.True(Module1.wep >= 0xC000 && Module1.wep == Module1.wox);
        // Resets the IDs so other tests see them as unregistered.
        Module1.wep = Module1.wox = 0;
    }

    [Fact]
    public void MapiMailMessage()
    {
        // An empty recipient string yields no recipients at all, not one empty one.
        var message = Module1.CreateMapiMessageHelper("", "label.pdf", "Title", "Body");
        Assert.Empty(message.Recipients);
        Assert.Equal(new[] { "label.pdf" }, message.Files);
        Assert.Equal("Title", message.Subject);
        Assert.Equal("Body", message.Body);
        Assert.Equal(new[] { "a@b" }, Module1.CreateMapiMessageHelper("a@b", "f", "t", "b").Recipients);
    }

    [Fact]
    public void DataServicesAndSystemDatabase()
    {
        var services = (SMsgTargetDataServices*)Module1.CreateDataServicesObject();
        Assert.True(services != null);
        Assert.True(Module1.AssignDataServices(services, services) == services);
        // The flags reported for a new data services object are 32.
        Assert.Equal(32u, Module1.GetDataServicesFlags(services));
        Module1.delete(services);

        string dir = TempDir();
        WithVariable("DATA_SERVICES_DIR", dir, () =>
        {
            // IsSystemDatabaseSetup reads DataServices.xml from DATA_SERVICES_DIR: a missing or
            // malformed file gives false, and SystemDbIsSetup true gives true.
            Assert.False(Module1.IsSystemDatabaseSetup());
            File.WriteAllText(Path.Combine(dir, "DataServices.xml"), "<DataServices><Settings><SystemDbIsSetup>true</SystemDbIsSetup></Settings></DataServices>");
            Assert.True(Module1.IsSystemDatabaseSetup());
            File.WriteAllText(Path.Combine(dir, "DataServices.xml"), "<DataServices>");
            Assert.False(Module1.IsSystemDatabaseSetup());
        });
        Directory.Delete(dir, true);
    }

    [Fact]
    public void DecryptStringDecodesNothingWithoutTheHiddenKey()
    {
        // Well-formed base64 decrypts to null here, while text that is not base64 throws
        // FormatException.
        Assert.Null(Module1.DecryptString("aGk=", 3));
        Assert.Throws<FormatException>(() => Module1.DecryptString("not base64!", 3));
    }

    [Fact]
    public void SecurityCentre()
    {
        // The labels folder is never created; it only needs to appear in the settings file.
        string dir = TempDir(), labels = Path.Combine(dir, "labels");
        WithVariable("SECURITY_SETTINGS_DIR", dir, () =>
        {
            char* outside = Str(Path.Combine(dir, "other.btw")), inside = Str(Path.Combine(labels, "a.btw"));
            {
                // Without a settings file, the file check with its last argument true passes, and
                // no format encryption keys exist.
                Assert.True(Module1.HasFilePermission(outside, (Permission)5, Interactive.AllowInteractive, true));
                Assert.False(Module1.HasFormatEncryptionKeys());
                File.WriteAllText(SecurityManager.FilePath, $@"<SecuritySettings><Security SecurityEnabled=""true"" AllowLoginOverride=""true"" EncryptWhenSaving=""true""/>
<EncryptionKeys/><Permissions><Permission ID=""5""/></Permissions>
<FilePermissions><Folder Path=""{labels}"" Permissions=""9""/></FilePermissions></SecuritySettings>");
                // Permission 5 passes only for files under the configured folder; the outside file
                // and permission 6 fail.
                Assert.True(Module1.HasFilePermission(inside, (Permission)5, Interactive.AllowInteractive, false));
                Assert.False(Module1.HasFilePermission(outside, (Permission)5, Interactive.AllowInteractive, false));
                Assert.False(Module1.HasFilePermission(inside, (Permission)6, Interactive.ApiDefault, false));
                Assert.True(Module1.HasPermission((Permission)5, Interactive.ApiDefault, true));
                Assert.False(Module1.HasPermission((Permission)6, Interactive.ApiDefault, true));
                // HasPotentialPermission for 6 depends on its flag: false gives true and true
                // gives false.
                Assert.True(Module1.HasPotentialPermission((Permission)6, false));
                Assert.False(Module1.HasPotentialPermission((Permission)6, true));
                Assert.True(Module1.AllowLoginOverride());
                Assert.True(Module1.GetEncryptLabelFormats());
                // An empty EncryptionKeys element still counts as no keys; one Key element is
                // enough, and leaving out EncryptWhenSaving turns GetEncryptLabelFormats off.
                Assert.False(Module1.HasFormatEncryptionKeys());
                File.WriteAllText(SecurityManager.FilePath, @"<SecuritySettings><Security SecurityEnabled=""true""/><EncryptionKeys><Key Name=""k""/></EncryptionKeys></SecuritySettings>");
                Assert.True(Module1.HasFormatEncryptionKeys());
                Assert.False(Module1.GetEncryptLabelFormats());
                Module1.RefreshEditionInformation();
                Module1.free(outside);
                Module1.free(inside);
            }
        });
        Directory.Delete(dir, true);
    }

    [Fact]
    public void SecurityTransactionsCachingAndParentWindows()
    {
        string dir = TempDir();
        WithVariable("SECURITY_SETTINGS_DIR", dir, () =>
        {
            var scope = (ScopedSecurityContext*)Module1.@new(8);
            // Inside a transaction the first answer holds: enabling security in the file changes
            // nothing until EndSecurityTransaction, after which permission 5 is refused.
            Assert.True(Module1.BeginSecurityTransaction(scope) == scope);
            Assert.True(Module1.HasPermission((Permission)5, Interactive.ApiDefault, true));
            File.WriteAllText(SecurityManager.FilePath, @"<SecuritySettings><Security SecurityEnabled=""true""/></SecuritySettings>");
            Assert.True(Module1.HasPermission((Permission)5, Interactive.ApiDefault, true));
            Module1.EndSecurityTransaction(scope);
            Assert.False(Module1.HasPermission((Permission)5, Interactive.ApiDefault, true));

            // With caching disabled, deleting the file is seen even inside a transaction, so
            // permission is granted again; the finally resets the static flag directly.
            Module1.DisableSecurityCaching();
            try
            {
                Module1.BeginSecurityTransaction(scope);
                File.Delete(SecurityManager.FilePath);
                Assert.True(Module1.HasPermission((Permission)5, Interactive.ApiDefault, true));
                Module1.EndSecurityTransaction(scope);
            }
            finally { SecurityContext.CachingDisabled = false; }
            Module1.delete(scope);
        });
        Directory.Delete(dir, true);

        var window = (HWND__*)Module1.@new(8);
        // Push adds the window to ParentWindows and Remove takes it out again.
        Module1.PushSecurityParentWindow(window);
        Assert.Contains((IntPtr)window, SecurityManager.Instance.ParentWindows);
        Module1.RemoveSecurityParentWindow(window);
        Assert.DoesNotContain((IntPtr)window, SecurityManager.Instance.ParentWindows);
        Module1.delete(window);
        // Sets a static flag on SecurityManagerMode, which is reset so later tests start with it
        // off.
        Module1.EnableRimageMode();
        Assert.True(SecurityManagerMode.RimageMode);
        SecurityManagerMode.RimageMode = false;
    }

    [Fact]
    public void RepositoryDrafts()
    {
        string dir = TempDir();
        File.WriteAllText(Path.Combine(dir, "a.btw"), "");
        char* d = Str("librarian://labels/a.btw"), other = Str("librarian://labels/b.btw"), local = Str(Path.Combine(dir, "a.btw"));
        WithVariable("REPOSITORY_DRAFTS_DIR", dir, () =>
        {
            Assert.True(Module1.IsRepositoryPath(d));
            Assert.False(Module1.IsRepositoryPath(local));
            // Draft presence is read from the drafts folder by file name, and b.btw becomes
            // visible only after ReReadDraftDirectory, so the listing is cached.
            Assert.True(Module1.DraftExists(d));
            Assert.False(Module1.DraftExists(other));
            File.WriteAllText(Path.Combine(dir, "b.btw"), "");
            Module1.ReReadDraftDirectory();
            Assert.True(Module1.DraftExists(other));
            // After DisposeRepositoryClientSupport no draft is found, even the one still on disk.
            Module1.DisposeRepositoryClientSupport();
            Assert.False(Module1.DraftExists(d));
        });
        Directory.Delete(dir, true);
        Module1.free(d);
        Module1.free(other);
        Module1.free(local);
    }

    [Fact]
    public void LocationSymbolAndScriptEditorSlots()
    {
        // One eight-byte slot is reused for every kind of root, each going through its own Alloc,
        // Set, Get and Free in turn.
        var slot = Module1.@new(8);
        var manager = new LocationManager();
        Module1.AllocLocationManagerRoot((aga*)slot);
        Module1.SetLocationManagerRoot((aga*)slot, manager);
        Assert.Same(manager, Module1.GetLocationManagerRoot((aga*)slot));
        Module1.FreeLocationManagerRoot((aga*)slot);
        Module1.AllocLocationManagerProxyRoot((aef*)slot);
        // An unset proxy slot gives null, and the path-change callback accepts null arguments.
        Assert.Null(Module1.GetLocationManagerProxyRoot((aef*)slot));
        Module1.FreeLocationManagerProxyRoot((aef*)slot);
        Module1.OnLocationPathChanged(null, 1, null);

        var form = new SymbolForm();
        Module1.AllocSymbolFormRoot((aca*)slot);
        Module1.SetSymbolFormRoot((aca*)slot, form);
        Assert.Same(form, Module1.GetSymbolFormRoot((aca*)slot));
        Module1.FreeSymbolFormRoot((aca*)slot);

        Module1.AllocScriptEditorRoot((adr*)slot);
        Module1.SetScriptEditorRoot((adr*)slot, new ScriptEditor());
        Module1.FreeScriptEditorRoot((adr*)slot);
        // Freeing the script editor root leaves the slot zeroed.
        Assert.Equal(0L, *(long*)slot);
        // A script document item is valid, and null is not.
        Assert.True(Module1.IsDocumentItemValid(null, new ScriptDocumentItem()));
        Assert.False(Module1.IsDocumentItemValid(null, null));

        var copy = Module1.@new(8);
        Module1.AllocRoot((aed*)slot);
        Module1.SetSymbolFormRoot((aca*)slot, form);
        // CopyRoot makes a separate handle that still holds the form after the original is freed;
        // freeing the copy twice throws InvalidOperationException.
        Module1.CopyRoot((xm*)copy, (xm*)slot);
        Assert.NotEqual(*(long*)slot, *(long*)copy);
        Module1.FreeRoot((aed*)slot);
        Assert.Same(form, Module1.GetSymbolFormRoot((aca*)copy));
        Module1.FreeRoot((aed*)copy);
        Assert.Throws<InvalidOperationException>(() => Module1.FreeRoot((aed*)copy));
        Module1.delete(copy);
        Module1.delete(slot);
    }
}
