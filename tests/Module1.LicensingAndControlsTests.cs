/*
 * Checks Module1's control descriptors and the managed objects kept behind native 8-byte handle
 * slots. It also checks calls to a licensing service that is expected to refuse or be absent,
 * licence classification, the activation wizard pages and ATL-style memory helpers. Handle slots
 * follow one order: Alloc or Initialize, then Set, then Get, then Free, which zeroes the slot. A
 * Get on a zeroed slot throws. Licence and Service build LicenseInfo and LicensingServiceInfoEx
 * fixtures, which other tests can reach as internal statics. Message boxes and discovery state are
 * read from the shared Module1 and collector singletons.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Security.Principal;
using System.ServiceModel;
using BarTender.Managed;
using Seagull.Framework.ActiveDirectory;
using Seagull.Services.Licensing;
using Seagull.Services.Licensing.ClientExtensions;
using Seagull.Services.Licensing.Contracts;
using Xunit;

public unsafe class Module1LicensingAndControlsTests
{
    /// <summary>
    /// Builds a valid licence. By default it is printer-based, edition 1, version 10 and not
    /// provisional.
    /// </summary>
    internal static LicenseInfo Licence(string key, bool provisional = false, int version = 10, bool printer = true, int edition = 1) =>
        new LicenseInfo { ProductKeyCode = key, IsProvisional = provisional, Version = version, IsPrinterBasedLicense = printer, Edition = edition, IsValid = true };

    /// <summary>
    /// The licences are added to both LicenseInfos and AllLicenseInfos, so code that reads either
    /// list sees the same set.
    /// </summary>
    internal static LicensingServiceInfoEx Service(bool running, params LicenseInfo[] licences)
    {
        var s = new LicensingServiceInfoEx { ServiceInfo = new LicensingServiceInfo { Running = running }, SettingInfo = new LicensingSettingInfo() };
        s.SettingInfo.LicenseInfos.AddRange(licences);
        s.SettingInfo.AllLicenseInfos.AddRange(licences);
        return s;
    }

    [Fact]
    public void FormControlObjects()
    {
        // These type ids and flags come back without an instance, so a null argument is enough.
        // The test only fixes the values that are returned.
        Assert.Equal(53, Module1.GetNumberControlObjectType(null));
        Assert.Equal(524292, Module1.GetNumberControlCategoryFlags(null));
        Assert.Equal(267u, Module1.GetNumberControlCapabilityFlags(null));
        Assert.Equal(12, Module1.GetRadioButtonControlObjectType(null));
        Assert.False(Module1.RadioButtonControlSupportsRotation(null));
        Assert.Equal(51, Module1.GetTimePickerControlObjectType(null));
        Assert.True(Module1.TimePickerControlIsDynamic(null));

        var radio = (RadioButtonControlData*)Module1.CreateRadioButtonControlObject();
        var time = (TimePickerControlData*)Module1.CreateTimePickerControlData(null);
        Assert.True(radio != null && time != null);
        // Both controls report the same runtime class pointer.
        Assert.True(Module1.GetRadioButtonControlRuntimeClass() == Module1.GetTimePickerControlRuntimeClass());

        var props = (ObjectDisplayProperties*)Module1.@new((ulong)sizeof(ObjectDisplayProperties));
        Module1.GetRadioButtonControlDisplayProperties(radio, props);
        Assert.Equal(33212, props->NameId);
        Module1.GetTimePickerControlDisplayProperties(time, props);
        Assert.Equal(33220, props->NameId);
        // A non-null Name makes the time picker report NameId 0 instead of its resource id. The
        // pointer is pinned only inside this block, so Name is cleared before the block ends.
        fixed (char* name = "Shift")
        {
            ((ObjectData*)time)->Name = name;
            Module1.GetTimePickerControlDisplayProperties(time, props);
            Assert.Equal(0, props->NameId);
            ((ObjectData*)time)->Name = null;
        }
        Module1.delete(props);
        Module1.delete(radio);
        Module1.delete(time);
    }

    [Fact]
    public void TableDataPropertyPageHostAndProxy()
    {
        var parent = Module1.CreateDialogItem(null, 900);
        var site = (Microsoft.VisualC.MFC.afc*)Module1.@new(8);
        // The page is registered in Module1.windows under the site pointer and hosts a
        // TableDataPropertyPage. Lookup by the parent and id 1201 finds the site until
        // ReleaseTableDataPropertyControl removes it.
        Assert.NotEqual(0, Module1.CreateTableDataPropertyPage(site, 0x50000000u, null, parent, 1201));
        Assert.IsType<TableDataPropertyPage>(Module1.windows[(IntPtr)site].Control);
        Assert.True(Module1.anpk(parent, 1201) == (CWnd*)site);
        Module1.ReleaseTableDataPropertyControl(site);
        Assert.True(Module1.anpk(parent, 1201) == null);
        Assert.True(Module1.GetTableDataPageMessageMap(null) != null);
        Assert.True(Module1.TableLayoutPageCanApply(null));
        Assert.True(Module1.GetWinFormsDataEntryControlSite(null) == null);

        var root = (tw*)Module1.@new(8);
        // The proxy root follows the slot order. GetTableDataPageProxy and
        // DereferenceTableDataPageProxy both return the stored instance, and Free zeroes the root.
        Module1.InitializeTableDataPageProxy(root);
        var proxy = new TableDataPage.delegate_proxy_type(null);
        Module1.SetTableDataPageProxy(root, proxy);
        Assert.Same(proxy, Module1.GetTableDataPageProxy(root));
        Assert.Same(proxy, Module1.DereferenceTableDataPageProxy(root));
        Module1.FreeTableDataPageProxy(root);
        Assert.Equal(0L, *(long*)root);
        Module1.delete(root);
    }

    [Fact]
    public void ManagedObjectHandleSlots()
    {
        var slot = Module1.@new(8);
        // Initialize allocates a non-zero handle whose target is null, so Get returns null until
        // SetIPAddress runs.
        Module1.InitializeIPAddress((aff*)slot);
        Assert.NotEqual(0L, *(long*)slot);
        Assert.Null(Module1.GetIPAddress((aff*)slot));
        Module1.SetIPAddress((aff*)slot, IPAddress.Loopback);
        Assert.Same(IPAddress.Loopback, Module1.DereferenceIPAddress((aff*)slot));
        Module1.FreeIPAddress((aff*)slot);
        Assert.Equal(0L, *(long*)slot);
        // After Free the slot holds 0. GCHandle.FromIntPtr on zero throws
        // InvalidOperationException, and Get surfaces that exception.
        Assert.Throws<InvalidOperationException>(() => Module1.GetIPAddress((aff*)slot));

        var services = new List<LicensingServiceInfoEx>();
        // The same slot is reused to hold the list of licensing services.
        Module1.AllocLicensingServicesRoot((afr*)slot);
        Module1.SetLicensingServicesRoot((afr*)slot, services);
        Assert.Same(services, Module1.GetLicensingServiceList((afr*)slot));
        Module1.FreeLicensingServicesRoot((afr*)slot);
        Module1.delete(slot);
    }

    [Fact]
    public void LicensingServiceRefuses()
    {
        // LocalStartRequests counts attempts to start the local service. Passing false never adds
        // to it, even with a long wait.
        int starts = ClientUtility.LocalStartRequests;
        Assert.False(Module1.IsLicensingServiceAvailable(false, 10000));
        Assert.Equal(starts, ClientUtility.LocalStartRequests);

        var watch = Stopwatch.StartNew();
        // Passing true adds one start request per call, even with a wait of 0. A wait of 450 takes
        // at least about 400 ms, and the upper bound gives the clock slack.
        Assert.False(Module1.IsLicensingServiceAvailable(true, 0));
        Assert.Equal(starts + 1, ClientUtility.LocalStartRequests);
        Assert.False(Module1.IsLicensingServiceAvailable(true, 450));
        Assert.InRange(watch.ElapsedMilliseconds, 400, 5000);
        Assert.Equal(starts + 2, ClientUtility.LocalStartRequests);
        // Nothing answers, so a direct Ping with a one-second timeout throws
        // EndpointNotFoundException.
        Assert.Throws<EndpointNotFoundException>(() => new LicensingInfoServiceClient(TimeSpan.FromSeconds(1)).Ping());
    }

    [Fact]
    public void LicensingServiceDiscovery()
    {
        // Reading the current user's SID can fail in some environments. The test then expects
        // Start to throw the same exception type and the collector to stay stopped.
        var sidFault = Record.Exception(() => WindowsIdentity.GetCurrent().User);
        if (sidFault != null)
        {
            Assert.Throws(sidFault.GetType(), () => Module1.StartLicensingServiceDiscovery(100));
            Assert.False(LicensingServiceInfoCollector.Instance.IsStarted);
        }
        else
        {
            Module1.StartLicensingServiceDiscovery(100);
            Assert.True(LicensingServiceInfoCollector.Instance.IsStarted);
            var info = LicensingServiceInfoCollector.ClientInfo;
            Assert.Equal(WindowsIdentity.GetCurrent().User.ToString(), info.UserSid);
            // When discovery starts, the collector's ClientInfo carries the current user's SID and
            // application id 1.
            Assert.Equal(1, (int)info.ApplicationID);
        }

        string name = "lic-" + Guid.NewGuid().ToString("N");
        // A random name is added as a known service. It is neither running nor local, and its
        // SettingInfo is null.
        Module1.UpdateKnownLicensingService(name);
        var known = LicensingServiceInfoCollector.Instance.GetKnownLicensingServices().Find(s => s.ServiceInfo.Name == name);
        Assert.False(known.ServiceInfo.Running || known.ServiceInfo.IsLocal);
        Assert.Null(known.SettingInfo);
        // Registering the local machine name yields an entry that FindLocalLicensingService
        // reports as local.
        Module1.UpdateKnownLicensingService(Environment.MachineName);
        Assert.True(Module1.FindLocalLicensingService().ServiceInfo.IsLocal);

        Module1.StopLicensingServiceDiscovery();
        Assert.False(LicensingServiceInfoCollector.Instance.IsStarted);

        Module1.SetActiveDirectoryCacheUpdateEnabled(true);
        Assert.True(ActiveDirCache.Instance.UpdateEnabled);
        // The Active Directory cache flag is switched off again so later tests see it disabled.
        Module1.SetActiveDirectoryCacheUpdateEnabled(false);
        var client = (ClrLSManagementClient*)Module1.@new((ulong)sizeof(ClrLSManagementClient));
        Module1.InitializeLicensingManagementClient(&client->Client);
        Module1.SetLicensingManagementClient(&client->Client, new LicensingManagementServiceClient());
        // A freshly built management service client does not ask for proxy credentials.
        Assert.False(Module1.ShouldGetProxyCredentials(client));
        Module1.FreeLicensingManagementClient(&client->Client);
        Module1.delete(client);
    }

    [Fact]
    public void LicenceClassification()
    {
        // A licence that is not valid is always unusable. Among valid licences, KeyStatus 7 counts
        // as unusable and 4 does not.
        Assert.True(Module1.IsLicenseUnusable(new LicenseInfo { IsValid = false }));
        Assert.True(Module1.IsLicenseUnusable(new LicenseInfo { IsValid = true, KeyStatus = (LicenseKeyStatus)7 }));
        Assert.False(Module1.IsLicenseUnusable(new LicenseInfo { IsValid = true, KeyStatus = (LicenseKeyStatus)4 }));

        var key = (ATL.cn*)Module1.@new(8);
        fixed (char* p = "AB-CD-EF") Module1.anjc(key, p);
        // All dashes are removed: "AB-CD-EF" becomes "ABCDEF".
        Assert.Equal("ABCDEF", Module1.GetProductKeyCodeWithoutDashes(key));
        Module1.anjs(key);
        Module1.delete(key);

        Assert.False(Module1.HasNonPrinterBasedLicense(new LicensingServiceInfoEx()));
        // An empty service info has no licences. One licence with printer set to false is enough
        // to return true.
        Assert.True(Module1.HasNonPrinterBasedLicense(Service(true, Licence("A"), Licence("B", printer: false))));
    }

    [Fact]
    public void FindLicenseOwnersFindsNoneOnARefusingServer()
    {
        // With any combination of flags, a refusing server leaves every out parameter null.
        Module1.FindLicenseOwners("KEY", false, out var main, out var mainLicence, false, out var provisional, out var provisionalLicence, true);
        Assert.Null(main);
        Module1.FindLicenseOwners("KEY", true, out main, out mainLicence, true, out provisional, out provisionalLicence, false);
        Assert.Null(main);
        Assert.Null(mainLicence);
        Assert.Null(provisional);
        Assert.Null(provisionalLicence);
    }

    [Fact]
    public void ActivationWizardPages()
    {
        Assert.True(Module1.GetRegistrationInfo1PageMessageMap(null) != Module1.GetSelectLicensingServicePageMessageMap(null));
        Assert.False(Module1.RegistrationInfo1PageCanSkip(null));

        var page = (SelectLicensingServicePage*)Module1.@new((ulong)sizeof(SelectLicensingServicePage));
        Module1.InitializeSelectedLicensingService(&page->Selected);
        Module1.AllocLicensingServicesRoot(&page->Services);
        // A page with nothing selected fails its check. Validating with true returns 0 and appends
        // message box 1207 after the count recorded in shown.
        Assert.False(Module1.SelectLicensingServicePageHasSelection(page));
        int shown = Module1.messageBoxIds.Count;
        Assert.Equal(0, Module1.ValidateSelectLicensingServicePage(page, true));
        Assert.Equal(1207, Module1.messageBoxIds[shown]);

        // Searching fills the page's service list, and none of the entries is running.
        Module1.SearchSelectLicensingServicePage(page);
        var services = Module1.GetLicensingServiceList(&page->Services);
        Assert.NotNull(services);
        Assert.DoesNotContain(services, s => s.ServiceInfo.Running);
        var service = new LicensingServiceInfoEx { ServiceInfo = new LicensingServiceInfo { Name = "x" } };
        Module1.SetSelectedLicensingService(&page->Selected, service);
        // Once a service is selected, the page reports a selection and validating with false
        // returns 0.
        Assert.True(Module1.SelectLicensingServicePageHasSelection(page));
        Assert.Equal(0, Module1.ValidateSelectLicensingServicePage(page, false));
        Module1.FreeSelectedLicensingService(&page->Selected);
        Module1.FreeLicensingServicesRoot(&page->Services);
        Module1.delete(page);

        var wizard = (ActivationWizardDialog*)Module1.@new((ulong)sizeof(ActivationWizardDialog));
        // The wizard needs a licensing service both with an empty product key and with one set.
        Assert.True(Module1.ActivationWizardNeedsLicensingService(wizard));
        fixed (char* p = "ABC-123") Module1.anjc(&wizard->ProductKey, p);
        Assert.True(Module1.ActivationWizardNeedsLicensingService(wizard));
        Module1.anjs(&wizard->ProductKey);
        Module1.delete(wizard);
    }

    [Fact]
    public void MemoryHelpers()
    {
        // FreeAtlHeapPointer accepts a malloc'd pointer and also a null one.
        var slot = (ATL.afn*)Module1.@new(8);
        *(void**)slot = Module1.malloc(32);
        Module1.FreeAtlHeapPointer(slot);
        *(void**)slot = null;
        Module1.FreeAtlHeapPointer(slot);
        var handle = (ATL.afl*)slot;
        *(long*)handle = (long)Module1.malloc(16);
        // ReleaseAtlHandle frees the block and writes 0 back into the handle.
        Module1.ReleaseAtlHandle(handle);
        Assert.Equal(0L, *(long*)handle);
        Module1.delete(slot);

        long[] src = { 1, 2, 3, 4 }, dst = new long[4];
        fixed (long* s = src, d = dst)
        {
            // A count of 2 copies all four longs, so each INSTRUCTION covers 16 bytes.
            Module1.CopyInstructions((ATL.afj.INSTRUCTION*)d, (ATL.afj.INSTRUCTION*)s, 2);
            Assert.Equal(src, dst);
            Module1.CopyPointers((void**)d, (void**)s, 0);
            // Fixed locals cannot be captured in a lambda, so the pointer is carried in as an
            // IntPtr.
            var sp = (IntPtr)s;
            Assert.Throws<ArgumentException>(() => Module1.CopyPointers(null, (void**)sp, 1));
            Assert.Equal(0, Module1.MoveMemoryChecked(null, 0, null, 0));
            // MoveMemoryChecked follows memmove_s. A count of 8 into a size of 4 gives 34, a null
            // source gives 22, and errno is left at 22.
            Assert.Equal(34, Module1.MoveMemoryChecked(d, 4, s, 8));
            Assert.Equal(22, Module1.MoveMemoryChecked(d, 8, null, 8));
            Assert.Equal(22, *Module1._errno());
        }

        char[] text = "MiXeD\0".ToCharArray();
        fixed (char* t = text)
        {
            // The length 6 includes the terminator. new string(char*) stops at that null, which
            // gives "mixed".
            Module1.ToLowerInPlace(t, 6);
            Assert.Equal("mixed", new string(t));
            var tp = (IntPtr)t;
            // A length of 3 is too small for the 5 letters plus the terminator, so the call throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => Module1.ToLowerInPlace((char*)tp, 3));
        }

        var bridge = (GeoNamesDataBridge**)Module1.@new(8);
        *bridge = (GeoNamesDataBridge*)Module1.@new(8);
        // The bridge is deleted and the caller's pointer is set to null.
        Module1.DeleteGeoNamesDataBridge(bridge);
        Assert.True(*bridge == null);
        Module1.delete(bridge);
    }
}
