/*
 * Static helpers that native UI and licensing code call into. The control getters return fixed
 * descriptors, and the factories allocate and construct control objects, releasing the block if
 * construction throws. Many helpers keep a managed object in a 64-bit slot inside a native
 * structure through a GCHandle, so the slot must be initialized before it is read or set, and
 * freed exactly once. The licensing helpers probe and optionally start the local licensing
 * service, and drive the shared LicensingServiceInfoCollector singleton to find services and the
 * licenses they hold. The native helpers turn CRT error codes into MFC exceptions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Principal;
using System.ServiceModel;
using Seagull.Framework.ActiveDirectory;
using Seagull.Services.Licensing;
using Seagull.Services.Licensing.ClientExtensions;
using Seagull.Services.Licensing.Contracts;
using Seagull.Services.SecuritySettings.Contracts;

internal partial class Module1
{
    // Number control

    internal static unsafe int GetNumberControlObjectType(NumberControlData* d)
    {
        // Every number-control getter returns a constant and does not read the instance, so all
        // number controls report the same descriptors.
        return 53;
    }

    internal static unsafe bool NumberControlSupportsDataSources(NumberControlData* d)
    {
        return true;
    }

    internal static unsafe bool NumberControlSupportsPrompting(NumberControlData* d)
    {
        return true;
    }

    internal static unsafe int GetNumberControlDefaultAlignment(NumberControlData* d)
    {
        return 3;
    }

    internal static unsafe bool NumberControlSupportsTabOrder(NumberControlData* d)
    {
        return true;
    }

    internal static unsafe int GetNumberControlNameResourceId(NumberControlData* d)
    {
        return 5818;
    }

    internal static unsafe int GetNumberControlCategoryFlags(NumberControlData* d)
    {
        return 524292;
    }

    internal static unsafe int GetNumberControlIconResourceId(NumberControlData* d)
    {
        return 16046;
    }

    internal static unsafe bool NumberControlIsFormControl(NumberControlData* d)
    {
        return true;
    }

    internal static unsafe bool NumberControlCanBeResized(NumberControlData* d)
    {
        return true;
    }

    internal static unsafe int GetNumberControlLockState(NumberControlData* d, bool bCheckLock)
    {
        // The result is 2 whether or not bCheckLock is set.
        return 2;
    }

    internal static unsafe int GetNumberControlHelpId(NumberControlData* d)
    {
        return 88623;
    }

    internal static unsafe ObjectData.SizeSupport GetNumberControlSizeSupport(NumberControlData* d)
    {
        return (ObjectData.SizeSupport)1;
    }

    internal static unsafe uint GetNumberControlCapabilityFlags(NumberControlData* d)
    {
        return 267u;
    }

    // Radio button control

    internal static unsafe CObject* CreateRadioButtonControlObject()
    {
        // Allocates the raw 3032-byte block for the object; a null allocation skips construction
        // and the method returns null.
        RadioButtonControlData* data = (RadioButtonControlData*)@new(3032ul);
        bool constructed = false;
        RadioButtonControlData* result;
        try
        {
            // amcc runs on the new block, and its result is what gets returned; constructed is set
            // only after amcc returns normally.
            result = data != null ? amcc(data) : null;
            constructed = true;
        }
        finally
        {
            // This runs only when amcc threw. The still-unconstructed block and xgb go to
            // ___CxxCallUnwindDelDtor so the allocation is not left behind, and the exception then
            // keeps propagating.
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&xgb, data);
            }
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetRadioButtonControlRuntimeClass()
    {
        return apzk();
    }

    internal static unsafe void AttachRadioButtonControl(RadioButtonControlData* d, CWnd* pParent)
    {
    }

    internal static unsafe int GetRadioButtonControlObjectType(RadioButtonControlData* d)
    {
        return 12;
    }

    internal static unsafe void GetRadioButtonControlDisplayProperties(RadioButtonControlData* d, ObjectDisplayProperties* displayProperties)
    {
        // Fills the display properties from the shared ObjectData logic first, so the radio-button
        // override below only changes the name.
        ObjectData_GetDisplayProperties((ObjectData*)d, displayProperties);
        // The name id 33212 replaces the name only when the shared logic left the default one; a
        // custom name stays as it is.
        if (ObjectDisplayProperties_UsesDefaultName(displayProperties))
        {
            ObjectDisplayProperties_SetNameId(displayProperties, 33212);
        }
    }

    internal static unsafe ObjectData* CreateRadioButtonControlData(RadioButtonControlData* d)
    {
        // Builds a new instance exactly as CreateRadioButtonControlObject does, with the same
        // size, the same cleanup on failure and the same null result when allocation fails, but
        // typed as ObjectData*.
        RadioButtonControlData* data = (RadioButtonControlData*)@new(3032ul);
        bool constructed = false;
        RadioButtonControlData* result;
        try
        {
            result = data != null ? amcc(data) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&xgb, data);
            }
        }
        return (ObjectData*)result;
    }

    internal static unsafe int GetRadioButtonControlResourceId(RadioButtonControlData* d)
    {
        return 1442;
    }

    internal static unsafe int GetRadioButtonControlHelpId(RadioButtonControlData* d)
    {
        return 88300;
    }

    internal static unsafe int GetRadioButtonControlCategoryFlags(RadioButtonControlData* d)
    {
        return 1048576;
    }

    internal static unsafe int GetRadioButtonControlNameResourceId(RadioButtonControlData* d)
    {
        return 5783;
    }

    internal static unsafe bool RadioButtonControlIsFormControl(RadioButtonControlData* d)
    {
        return true;
    }

    internal static unsafe bool RadioButtonControlCanBeResized(RadioButtonControlData* d)
    {
        return true;
    }

    internal static unsafe int GetRadioButtonControlLockState(RadioButtonControlData* d, bool bCheckLock)
    {
        // As with the number control, the lock state is 2 regardless of bCheckLock.
        return 2;
    }

    internal static unsafe bool RadioButtonControlSupportsTabOrder(RadioButtonControlData* d)
    {
        return true;
    }

    internal static unsafe bool RadioButtonControlSupportsDataSources(RadioButtonControlData* d)
    {
        return true;
    }

    internal static unsafe bool RadioButtonControlSupportsPrompting(RadioButtonControlData* d)
    {
        return true;
    }

    internal static unsafe bool RadioButtonControlSupportsRotation(RadioButtonControlData* d)
    {
        return false;
    }

    internal static unsafe bool RadioButtonControlHasCaption(RadioButtonControlData* d)
    {
        return true;
    }

    // Time picker control

    internal static unsafe bool TimePickerControlIsDynamic(TimePickerControlData* d)
    {
        return true;
    }

    internal static unsafe CObject* CreateTimePickerControlObject()
    {
        // Same allocate-then-construct pattern as the radio button, with a 2432-byte block and
        // amex as the construction step.
        TimePickerControlData* data = (TimePickerControlData*)@new(2432ul);
        bool constructed = false;
        TimePickerControlData* result;
        try
        {
            result = data != null ? amex(data) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&xgb, data);
            }
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetTimePickerControlRuntimeClass()
    {
        return apzk();
    }

    internal static unsafe ObjectData* CreateTimePickerControlData(TimePickerControlData* d)
    {
        TimePickerControlData* data = (TimePickerControlData*)@new(2432ul);
        bool constructed = false;
        TimePickerControlData* result;
        try
        {
            result = data != null ? amex(data) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&xgb, data);
            }
        }
        return (ObjectData*)result;
    }

    internal static unsafe void GetTimePickerControlDisplayProperties(TimePickerControlData* d, ObjectDisplayProperties* displayProperties)
    {
        ObjectData_GetDisplayProperties((ObjectData*)d, displayProperties);
        if (ObjectDisplayProperties_UsesDefaultName(displayProperties))
        {
            // Same default-name substitution as the radio button, using name id 33220.
            ObjectDisplayProperties_SetNameId(displayProperties, 33220);
        }
    }

    internal static unsafe void AttachTimePickerControl(TimePickerControlData* d, CWnd* pParent)
    {
    }

    internal static unsafe int GetTimePickerControlObjectType(TimePickerControlData* d)
    {
        return 51;
    }

    internal static unsafe bool TimePickerControlSupportsDataSources(TimePickerControlData* d)
    {
        return true;
    }

    /// <summary>
    /// Alignment, lock state, size support and capability flags for the time picker match the
    /// number control's values.
    /// </summary>
    internal static unsafe int GetTimePickerControlDefaultAlignment(TimePickerControlData* d)
    {
        return 3;
    }

    internal static unsafe bool TimePickerControlSupportsTabOrder(TimePickerControlData* d)
    {
        return true;
    }

    internal static unsafe int GetTimePickerControlNameResourceId(TimePickerControlData* d)
    {
        return 5812;
    }

    internal static unsafe int GetTimePickerControlCategoryFlags(TimePickerControlData* d)
    {
        return 524290;
    }

    internal static unsafe int GetTimePickerControlIconResourceId(TimePickerControlData* d)
    {
        return 16044;
    }

    internal static unsafe bool TimePickerControlIsFormControl(TimePickerControlData* d)
    {
        return true;
    }

    internal static unsafe bool TimePickerControlCanBeResized(TimePickerControlData* d)
    {
        return true;
    }

    internal static unsafe int GetTimePickerControlLockState(TimePickerControlData* d, bool bCheckLock)
    {
        return 2;
    }

    internal static unsafe int GetTimePickerControlHelpId(TimePickerControlData* d)
    {
        return 88619;
    }

    internal static unsafe ObjectData.SizeSupport GetTimePickerControlSizeSupport(TimePickerControlData* d)
    {
        return (ObjectData.SizeSupport)1;
    }

    internal static unsafe uint GetTimePickerControlCapabilityFlags(TimePickerControlData* d)
    {
        return 267u;
    }

    // Data entry and table pages

    internal static unsafe Microsoft.VisualC.MFC.fe* GetWinFormsDataEntryControlSite(WinFormsDataEntryControl* d)
    {
        // Always null, so callers must cope with a missing site.
        return null;
    }

    internal static unsafe bool TableLayoutPageCanApply(TableLayoutPage* d)
    {
        return true;
    }

    internal static unsafe AFX_MSGMAP* GetTableDataPageMessageMap(TableDataPage* d)
    {
        return amhb();
    }

    internal static unsafe void ReleaseTableDataPropertyControl(Microsoft.VisualC.MFC.afc* d)
    {
        anpq((CWnd*)d);
    }

    [SecuritySafeCritical]
    internal static unsafe TableDataPage.delegate_proxy_type GetTableDataPageProxy(tw* root)
    {
        // The slot at root holds a GCHandle as a 64-bit integer. It must have been filled by
        // InitializeTableDataPageProxy and not yet freed, because a zero slot makes
        // GCHandle.FromIntPtr throw. The target is null until SetTableDataPageProxy stores a
        // proxy.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (TableDataPage.delegate_proxy_type)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe TableDataPage.delegate_proxy_type DereferenceTableDataPageProxy(tw* root)
    {
        // Reads the same slot in the same way as GetTableDataPageProxy.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (TableDataPage.delegate_proxy_type)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe tw* SetTableDataPageProxy(tw* root, TableDataPage.delegate_proxy_type proxy)
    {
        // Replaces the handle's target in place, so the slot value stays the same and any earlier
        // target is no longer held by it.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Target = proxy;
        return root;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeTableDataPageProxy(tw* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        // After freeing, the slot is zeroed so that a later Get or Set fails in FromIntPtr instead
        // of using a freed handle; calling Free a second time also fails for that reason.
        handle.Free();
        *(long*)root = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe tw* InitializeTableDataPageProxy(tw* root)
    {
        *(long*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        // The slot now holds a fresh normal handle whose target is null; returning root lets the
        // caller chain this with a Set.
        return root;
    }

    internal static unsafe int CreateTableDataPropertyPage(Microsoft.VisualC.MFC.afc* d, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, int nID)
    {
        // amic receives the managed property page type together with the native window style,
        // rectangle, parent and id, and its int result is passed straight back.
        return amic(d, typeof(BarTender.Managed.TableDataPropertyPage), dwStyle, rect, pParentWnd, nID);
    }

    internal static unsafe void delete(void* memory, void* place, aa.__clr_placement_new_t placement)
    {
    }

    // Licensing service

    internal static bool IsLicensingServiceAvailable(bool canStartService, int waitStartTimeoutMs)
    {
        // Declared outside the try so the catch block can abort a client that was created but then
        // failed.
        LicensingInfoServiceClient client = null;
        try
        {
            // Each probe uses its own fixed 3-second timeout; waitStartTimeoutMs only limits how
            // long the polling loop below runs.
            client = new LicensingInfoServiceClient(TimeSpan.FromMilliseconds(3000d));
            // Any failure of Ping or Close ends up in the catch block; success means the service
            // answered within the probe timeout.
            client.Ping();
            ((ClientBase<ILicensingInfoService>)client).Close();
            return true;
        }
        catch (Exception)
        {
            // Abort rather than Close, because closing a faulted WCF channel can throw again.
            if (client != null)
            {
                ((ClientBase<ILicensingInfoService>)client).Abort();
            }
            if (!canStartService)
            {
                return false;
            }
            // Starts the local service and then polls it. Each poll is a recursive call with
            // canStartService false, so it never starts the service again and never recurses
            // further.
            ClientUtility.StartLocalBLS();
            Stopwatch stopwatch = Stopwatch.StartNew();
            // The first probe runs at once, even when waitStartTimeoutMs is 0, so a call with a
            // zero timeout still checks once after starting.
            bool available = IsLicensingServiceAvailable(false, 15000);
            long timeout = waitStartTimeoutMs;
            // Polling stops once a probe succeeds or the elapsed time reaches the timeout. With
            // 5000 ms and probes that fail at once, that is about 25 probes 200 ms apart. A slow
            // probe can take up to its 3-second timeout, so the total can run past
            // waitStartTimeoutMs by one probe.
            while (!available && stopwatch.ElapsedMilliseconds < timeout)
            {
                Sleep(200u);
                available = IsLicensingServiceAvailable(false, 15000);
            }
            return available;
        }
    }

    internal static void StartLicensingServiceDiscovery(int timeoutMs)
    {
        // ClientInfo is set before Start so the collector has the current user's identity from the
        // first query.
        LicensingServiceInfoCollector.ClientInfo = CreateClientInfo();
        LicensingServiceInfoCollector.Instance.Start();
        // Refreshes the list of known services and passes timeoutMs on to the collector;
        // StopLicensingServiceDiscovery ends this activity.
        LicensingServiceInfoCollector.Instance.UpdateKnownServices(timeoutMs);
    }

    internal static bool IsLicenseUnusable(LicenseInfo licenseInfo)
    {
        if (!licenseInfo.IsValid)
        {
            return true;
        }
        // Unusable when the license is invalid, or when both bits 2 and 4 of KeyStatus are set.
        // For example, a status of 7 gives 7 & 6 = 6, which is unusable, while a status of 2 gives
        // 2, which is not.
        return ((int)licenseInfo.KeyStatus & 6) == 6;
    }

    internal static LicensingServiceInfoEx FindLocalLicensingService()
    {
        // Returns the first known service marked local, in the collector's order, or null if none
        // is local or none is known.
        foreach (LicensingServiceInfoEx service in LicensingServiceInfoCollector.Instance.GetKnownLicensingServices())
        {
            if (service.ServiceInfo.IsLocal)
            {
                return service;
            }
        }
        return null;
    }

    internal static void StopLicensingServiceDiscovery()
    {
        LicensingServiceInfoCollector.Instance.Stop();
    }

    internal static void SetActiveDirectoryCacheUpdateEnabled(bool isEnabled)
    {
        ActiveDirCache.Instance.UpdateEnabled = isEnabled;
    }

    internal static unsafe bool ShouldGetProxyCredentials(ClrLSManagementClient* d)
    {
        return ClientUtility.ShouldGetCredentialsForProxyAuthentication(amjs(d));
    }

    internal static unsafe string GetProductKeyCodeWithoutDashes(ATL.cn* productKeyCode)
    {
        // Copies the native string into a managed one and drops every dash, so "AB-12-CD" becomes
        // "AB12CD".
        return new string(anjt((ATL.eu*)productKeyCode)).Replace("-", string.Empty);
    }

    internal static void UpdateKnownLicensingService(string serverName)
    {
        LicensingServiceInfoCollector.Instance.UpdateKnownService(serverName);
    }

    internal static void FindLicenseOwners(string productKeyCode, bool findMain, out LicensingServiceInfoEx mainOwner, out LicenseInfo mainLicense, bool findProvisional, out LicensingServiceInfoEx provisionalOwner, out LicenseInfo provisionalLicense, bool checkLicensePermission)
    {
        mainOwner = null;
        mainLicense = null;
        provisionalOwner = null;
        provisionalLicense = null;
        // With neither kind requested there is nothing to search for, so all four outputs stay
        // null.
        if (!findMain && !findProvisional)
        {
            return;
        }
        // The search runs up to three passes over the known services and refreshes the collector
        // after each pass. Results found in an earlier pass are kept and not reset, so a later
        // pass only has to supply the kind still missing.
        for (int attempt = 0; attempt < 3; attempt++)
        {
            foreach (LicensingServiceInfoEx service in LicensingServiceInfoCollector.Instance.GetKnownLicensingServices())
            {
                // Services whose settings have not been read yet are skipped; a later refresh may
                // fill them in.
                if (service.SettingInfo == null)
                {
                    continue;
                }
                // When checkLicensePermission is set, only LicenseInfos is searched; otherwise
                // AllLicenseInfos is used.
                List<LicenseInfo> licenses = checkLicensePermission ? service.SettingInfo.LicenseInfos : service.SettingInfo.AllLicenseInfos;
                foreach (LicenseInfo license in licenses)
                {
                    if (license.ProductKeyCode != productKeyCode)
                    {
                        continue;
                    }
                    if (license.IsProvisional)
                    {
                        provisionalOwner = service;
                        provisionalLicense = license;
                        // Returns as soon as every requested kind has been found. Until then, a
                        // later matching license of the same kind overwrites the earlier owner and
                        // license.
                        if (!findMain || mainOwner != null)
                        {
                            return;
                        }
                    }
                    else
                    {
                        mainOwner = service;
                        mainLicense = license;
                        // The mirror of the provisional case: this returns once a main license is
                        // found and the provisional one is either not needed or already found.
                        if (!findProvisional || provisionalOwner != null)
                        {
                            return;
                        }
                    }
                }
            }
            // The refresh allows one second for services to answer before the next pass. If
            // nothing is found after three passes, the outputs keep whatever was matched, possibly
            // null.
            LicensingServiceInfoCollector.Instance.UpdateKnownServices(1000);
        }
    }

    internal static ClientInfo CreateClientInfo()
    {
        // The user name and SID come from the Windows identity of the running process.
        WindowsIdentity identity = WindowsIdentity.GetCurrent();
        ClientInfo clientInfo = new ClientInfo();
        clientInfo.UserName = identity.Name;
        clientInfo.UserSid = identity.User.ToString();
        clientInfo.ApplicationID = (SecurityApplication)1;
        return clientInfo;
    }

    [SecuritySafeCritical]
    internal static unsafe LicensingServiceDescription GetLicensingServiceDescription(afd* root)
    {
        // Same handle-in-a-slot scheme as the table data page proxy. The slot must be initialized
        // before this is read, and it is zero after Free.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (LicensingServiceDescription)handle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe afd* SetLicensingServiceDescription(afd* root, LicensingServiceDescription description)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Target = description;
        return root;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeLicensingServiceDescription(afd* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        // Freed handles are zeroed in the slot, so using the slot again requires a new Initialize
        // call.
        handle.Free();
        *(long*)root = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe afd* InitializeLicensingServiceDescription(afd* root)
    {
        // A normal handle with a null target; SetLicensingServiceDescription later fills it in
        // without changing the slot.
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(long*)root = handle.ToInt64();
        return root;
    }

    [SecuritySafeCritical]
    internal static unsafe LicensingManagementServiceClient GetLicensingManagementClient(afe* root)
    {
        // Follows the same slot rules as the other handle accessors: initialize first, set or read
        // while live, free once.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (LicensingManagementServiceClient)handle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe afe* SetLicensingManagementClient(afe* root, LicensingManagementServiceClient client)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Target = client;
        return root;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeLicensingManagementClient(afe* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Free();
        *(long*)root = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe afe* InitializeLicensingManagementClient(afe* root)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(long*)root = handle.ToInt64();
        return root;
    }

    [SecuritySafeCritical]
    internal static unsafe IPAddress GetIPAddress(aff* root)
    {
        // The IPAddress accessors share the same slot layout and lifetime rules;
        // DereferenceIPAddress reads it exactly as GetIPAddress does.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (IPAddress)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe IPAddress DereferenceIPAddress(aff* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (IPAddress)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe aff* SetIPAddress(aff* root, IPAddress address)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Target = address;
        return root;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeIPAddress(aff* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Free();
        *(long*)root = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe aff* InitializeIPAddress(aff* root)
    {
        *(long*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return root;
    }

    internal static unsafe void delete(void* memory, void* place, k.__clr_placement_new_t placement)
    {
    }

    // Registration page

    internal static unsafe AFX_MSGMAP* GetRegistrationInfo1PageMessageMap(RegistrationInfo1Page* d)
    {
        return amlw();
    }

    internal static unsafe bool RegistrationInfo1PageCanSkip(RegistrationInfo1Page* d)
    {
        return false;
    }

    internal static unsafe void RefreshRegistrationInfo1Page(RegistrationInfo1Page* d)
    {
        ammk(d);
    }

    // Native helpers

    internal static unsafe void ReleaseAtlHandle(ATL.afl* d)
    {
        // Passes the stored 64-bit value to anjn, then zeroes the slot so the same value cannot be
        // passed twice.
        anjn(*(long*)d);
        *(long*)d = 0L;
    }

    internal static unsafe void ReleaseAtlHandle(ATL.afm* d)
    {
        anjn(*(long*)d);
        *(long*)d = 0L;
    }

    internal static unsafe void FreeAtlHeapPointer(ATL.afn* d)
    {
        // A null pointer in the slot is skipped; anything else is handed to free.
        void* memory = *(void**)d;
        if (memory != null)
        {
            free(memory);
        }
    }

    internal static unsafe void FreeAtlHeapPointer(ATL.afo* d)
    {
        void* memory = *(void**)d;
        if (memory != null)
        {
            free(memory);
        }
    }

    internal static unsafe void DeleteGeoNamesDataBridge(GeoNamesDataBridge** p)
    {
        // The caller's pointer is cleared before amra and delete run, so the slot no longer refers
        // to the object while it is being released. A null pointer does nothing.
        GeoNamesDataBridge* bridge = *p;
        if (bridge != null)
        {
            *p = null;
            amra(bridge);
            delete(bridge, 1ul);
        }
    }

    internal static unsafe void CopyInstructions(ATL.afj.INSTRUCTION* pDest, ATL.afj.INSTRUCTION* pSrc, ulong nElements)
    {
        // Each INSTRUCTION is counted as 16 bytes, and the same size is used for destination and
        // source. For example, 3 elements gives 48 bytes on both sides, so the size check never
        // fails here; a null pointer with a nonzero count makes MoveMemoryChecked return 22, which
        // leads to AfxThrowInvalidArgException.
        ulong size = nElements * 16ul;
        int error = MoveMemoryChecked(pDest, size, pSrc, size);
        switch (error)
        {
            // 0 and 80 count as success; 12 raises a memory exception and any other code raises an
            // invalid-argument exception.
            case 0:
            case 80:
                return;
            case 12:
                AfxThrowMemoryException();
                break;
            default:
                AfxThrowInvalidArgException();
                break;
        }
    }

    internal static unsafe void CopyPointers(void** pDest, void** pSrc, ulong nElements)
    {
        // Same as CopyInstructions but with 8-byte pointer elements, so 4 elements move 32 bytes.
        ulong size = nElements * 8ul;
        int error = MoveMemoryChecked(pDest, size, pSrc, size);
        switch (error)
        {
            case 0:
            case 80:
                return;
            case 12:
                AfxThrowMemoryException();
                break;
            default:
                AfxThrowInvalidArgException();
                break;
        }
    }

    internal static unsafe int MoveMemoryChecked(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
    {
        // A zero-byte copy succeeds before any pointer is checked, so null pointers with a zero
        // size are accepted.
        if (_SourceSize == 0ul)
        {
            return 0;
        }
        // Null destination or source sets errno to EINVAL (22), reports through
        // _invalid_parameter_noinfo, and returns the same code.
        if (_Destination == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (_Source == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        // A destination smaller than the source gives ERANGE (34), and nothing is copied.
        if (_DestinationSize < _SourceSize)
        {
            *_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }
        // memmove is used so overlapping source and destination ranges still copy correctly.
        memmove(_Destination, _Source, _SourceSize);
        return 0;
    }

    internal static unsafe void ToLowerInPlace(char* _Str, ulong _SizeInChars)
    {
        // Lowercases the buffer in place; _SizeInChars bounds the buffer and the result code maps
        // to MFC exceptions the same way as in the copy helpers.
        int error = _wcslwr_s(_Str, _SizeInChars);
        switch (error)
        {
            case 0:
            case 80:
                return;
            case 12:
                AfxThrowMemoryException();
                break;
            default:
                AfxThrowInvalidArgException();
                break;
        }
    }

    // Licensing service selection page

    internal static unsafe AFX_MSGMAP* GetSelectLicensingServicePageMessageMap(SelectLicensingServicePage* d)
    {
        return amos();
    }

    internal static bool HasNonPrinterBasedLicense(LicensingServiceInfoEx serviceInfo)
    {
        // Returns true at the first license that is not printer-based. A service with no settings,
        // or with an empty LicenseInfos list, gives false.
        if (serviceInfo.SettingInfo != null)
        {
            foreach (LicenseInfo license in serviceInfo.SettingInfo.LicenseInfos)
            {
                if (!license.IsPrinterBasedLicense)
                {
                    return true;
                }
            }
        }
        return false;
    }

    internal static unsafe int ValidateSelectLicensingServicePage(SelectLicensingServicePage* d, bool onOK)
    {
        // A nonzero result from ampf lets the page pass (1). Otherwise message 1207 is shown and 0
        // keeps the page from advancing.
        if (ampf(d) != 0)
        {
            return 1;
        }
        AWMessageBoxEx(1207, 0u, 0L, 0L, 0L);
        return 0;
    }

    internal static unsafe bool SelectLicensingServicePageHasSelection(SelectLicensingServicePage* d)
    {
        // A selection exists when ampi returns a non-null pointer.
        return ampi(d) != null;
    }

    internal static unsafe void RefreshSelectLicensingServicePage(SelectLicensingServicePage* d)
    {
        // The page is updated first, then auxb runs for the wizard page; searching follows the
        // same order.
        ampk(d);
        auxb((ActivationWizardPage*)d);
    }

    internal static unsafe void SearchSelectLicensingServicePage(SelectLicensingServicePage* d)
    {
        ampm(d);
        auxb((ActivationWizardPage*)d);
    }

    internal static unsafe bool ActivationWizardNeedsLicensingService(ActivationWizardDialog* ppActivationWizardDialog)
    {
        // When auwy is true, a licensing service is needed without further checks; otherwise the
        // answer is the negation of amit applied to the result of auvx.
        if (auwy(ppActivationWizardDialog))
        {
            return true;
        }
        return !amit(auvx(ppActivationWizardDialog));
    }

    [SecuritySafeCritical]
    internal static unsafe LicensingServiceInfoEx GetSelectedLicensingService(afq* root)
    {
        // The selected service is kept in a handle slot with the same initialize, set, get and
        // free order as the other accessors here.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (LicensingServiceInfoEx)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe afq* SetSelectedLicensingService(afq* root, LicensingServiceInfoEx service)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Target = service;
        return root;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeSelectedLicensingService(afq* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Free();
        *(long*)root = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe afq* InitializeSelectedLicensingService(afq* root)
    {
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(long*)root = handle.ToInt64();
        return root;
    }

    [SecuritySafeCritical]
    internal static unsafe List<LicensingServiceInfoEx> GetLicensingServiceList(afr* root)
    {
        // Like the other readers, this needs an initialized slot; it returns null until a list has
        // been stored in the handle.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (List<LicensingServiceInfoEx>)handle.Target;
    }
}
