/*
 * Static helpers that let native dialog and window code reach managed services. Many methods
 * manage a 64-bit slot in native memory holding a GCHandle value: Alloc creates a handle with no
 * target, Set and Get replace or read the managed object it keeps alive, and Free releases it and
 * zeroes the slot, so Alloc must come first and Free last. Printer licenses are gathered from the
 * running licensing services and collapsed to one entry per product key. Security, repository and
 * location calls forward to singleton managers. Dialog item helpers look a child window up by id
 * and quietly do nothing when it is missing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

using Seagull.BtSystem;
using Seagull.Editors.Script;
using Seagull.Framework.MapiMail;
using Seagull.Librarian;
using Seagull.Librarian.LocationSetup;
using Seagull.License;
using Seagull.Services.Licensing.ClientExtensions;
using Seagull.Services.Licensing.Contracts;
using Seagull.Services.SecuritySettings.Client;
using Seagull.Services.SecuritySettings.Contracts;
using Seagull.Text.Symbols;

using ContractPermission = Seagull.Services.SecuritySettings.Contracts.SecurityPermission;
using LicenseEntry = System.Tuple<Seagull.Services.Licensing.Contracts.LicenseInfo, Seagull.Services.Licensing.ClientExtensions.LicensingServiceInfoEx>;
using SecurityContext = Seagull.Services.SecuritySettings.Client.SecurityContext;
using SecurityManager = Seagull.Services.SecuritySettings.Client.SecurityManager;

internal partial class Module1
{
    /// <summary>
    /// File-system permission that HasFilePermission passes to every file check it makes.
    /// </summary>
    private const FileSystemPermission RequiredFilePermission = (FileSystemPermission)8;

    /// <summary>
    /// Reads the slot's 64-bit value back as a GCHandle and points it at the list, which keeps the
    /// list alive until the slot is freed. The slot must come from AllocLicensingServicesRoot and
    /// must not have been freed; a zeroed slot makes GCHandle.FromIntPtr throw
    /// InvalidOperationException.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe afr* SetLicensingServicesRoot(afr* root, List<LicensingServiceInfoEx> target)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Target = target;
        return root;
    }

    /// <summary>
    /// Frees the handle and then writes zero into the slot, so the object it held can be collected.
    /// A second Free, or a Get or Set on this slot afterwards, reaches FromIntPtr with zero and
    /// throws.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeLicensingServicesRoot(afr* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Free();
        *(long*)root = 0L;
    }

    /// <summary>
    /// Allocates a normal GCHandle whose target is null and stores its IntPtr as a long. Until a
    /// Set call, readers of the slot get null.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe afr* AllocLicensingServicesRoot(afr* root)
    {
        *(long*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return root;
    }

    /// <summary>
    /// Builds a managed string from the pointer that anjt returns for the source.
    /// </summary>
    internal static unsafe string ConvertToSystemString(ATL.cn* source)
    {
        return new string(anjt((ATL.eu*)source));
    }

    /// <summary>
    /// Subject is cleared and then set to mailTitle, leaving the title as the final subject. A
    /// recipient is added only when the string is non-empty; otherwise the recipient list stays as
    /// the helper created it.
    /// </summary>
    internal static MapiMessageHelper CreateMapiMessageHelper(string recipient, string filePath, string mailTitle, string mailBody)
    {
        MapiMessageHelper message = new MapiMessageHelper();
        message.Subject = null;
        message.Body = mailBody;
        message.Subject = mailTitle;
        if (!string.IsNullOrEmpty(recipient))
        {
            message.Recipients.Add(recipient);
        }
        // The file path is attached without any check.
        message.Files.Add(filePath);
        return message;
    }

    /// <summary>
    /// Counts entries after CollectPrinterLicenses has removed duplicate product keys, so two
    /// services sharing one key count once.
    /// </summary>
    internal static int GetPrinterLicenseCount()
    {
        return CollectPrinterLicenses(LicensingServiceInfoCollector.Instance.GetKnownLicensingServices()).Count;
    }

    /// <summary>
    /// A license passes only when its edition converts to a supported edition, it is valid, its
    /// version is not older by major step and it is printer based. The converted edition is stored
    /// in a local and not used afterwards.
    /// </summary>
    internal static bool IsUsablePrinterLicense(LicenseInfo licenseInfo, bool licenseOwnerIsLocal)
    {
        int edition = licenseInfo.Edition;
        if (LicenseConstants.TryConvertToSupportedEdition(ref edition) && licenseInfo.IsValid)
        {
            // Integer division by 10 compares only the tens part. For example, license version 75
            // against auxi() returning 80 gives 7 < 8 and is rejected; 79 against 75 gives 7 and 7
            // and passes.
            if (licenseInfo.Version / 10 < auxi() / 10)
            {
                return false;
            }
            return licenseInfo.IsPrinterBasedLicense;
        }
        return false;
    }

    /// <summary>
    /// Returns one (license, service) pair per product key from every running service that has
    /// settings. When the same key appears again, the first entry stays unless it is provisional
    /// and the new one is not. In that case the new pair replaces it and moves to the end of the
    /// list. The duplicate search is linear, so the cost grows with the square of the license
    /// count.
    /// </summary>
    internal static List<LicenseEntry> CollectPrinterLicenses(List<LicensingServiceInfoEx> serviceInfoExList)
    {
        List<LicenseEntry> licenses = new List<LicenseEntry>();

        foreach (LicensingServiceInfoEx serviceInfoEx in serviceInfoExList)
        {
            // Stopped services and services without settings add nothing. Their licenses are never
            // read.
            if (!serviceInfoEx.ServiceInfo.Running || serviceInfoEx.SettingInfo == null)
            {
                continue;
            }

            foreach (LicenseInfo licenseInfo in serviceInfoEx.SettingInfo.LicenseInfos)
            {
                if (!IsUsablePrinterLicense(licenseInfo, serviceInfoEx.ServiceInfo.IsLocal))
                {
                    continue;
                }

                // Linear search for an entry that already has this product key.
                LicenseEntry existing = null;
                foreach (LicenseEntry entry in licenses)
                {
                    if (entry.Item1.ProductKeyCode == licenseInfo.ProductKeyCode)
                    {
                        existing = entry;
                        break;
                    }
                }

                if (existing != null)
                {
                    // Only a non-provisional license can displace a provisional one. For example,
                    // key K seen first as provisional from service A and then as full from service
                    // B ends as B's pair. Seen in the opposite order, A's full entry is kept.
                    if (existing.Item1.IsProvisional && !licenseInfo.IsProvisional)
                    {
                        licenses.Remove(existing);
                        existing = null;
                    }
                    if (existing != null)
                    {
                        continue;
                    }
                }

                licenses.Add(Tuple.Create(licenseInfo, serviceInfoEx));
            }
        }

        return licenses;
    }

    /// <summary>
    /// Returns the list stored by SetLicenseEntriesRoot, or null if nothing was set since Alloc.
    /// Throws InvalidCastException if the slot holds another type.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe List<LicenseEntry> GetLicenseEntriesRoot(afs* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (List<LicenseEntry>)handle.Target;
    }

    /// <summary>
    /// Same slot protocol as SetLicensingServicesRoot, used here for the list of license entries.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe afs* SetLicenseEntriesRoot(afs* root, List<LicenseEntry> target)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Target = target;
        return root;
    }

    /// <summary>
    /// Releases the handle and zeroes the slot. Later reads through this slot throw.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeLicenseEntriesRoot(afs* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Free();
        *(long*)root = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe afs* AllocLicenseEntriesRoot(afs* root)
    {
        *(long*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return root;
    }

    /// <summary>
    /// Stores the id that RegisterWindowMessageW returns for the name in the static field. Windows
    /// returns the same id to every caller that registers the same name, and zero on failure.
    /// </summary>
    internal static unsafe void InitializeLicensingMessage()
    {
        wep = RegisterWindowMessageW(weh);
    }

    /// <summary>
    /// Returns the bridge pointer unchanged; nothing in it is initialized here.
    /// </summary>
    internal static unsafe GeoNamesDataBridge* ConstructGeoNamesDataBridge(GeoNamesDataBridge* bridge)
    {
        return bridge;
    }

    internal static unsafe void DestructGeoNamesDataBridge(GeoNamesDataBridge* bridge)
    {
    }

    internal static unsafe CRuntimeClass* GetDialogRuntimeClass()
    {
        return auya();
    }

    internal static unsafe AFX_MSGMAP* GetDialogMessageMap(SDialog* dialog)
    {
        return amru();
    }

    /// <summary>
    /// Both overloads cast to CPtrList and forward to the same anvg call.
    /// </summary>
    internal static unsafe void DestroyPtrList(aft* list)
    {
        anvg((CPtrList*)list);
    }

    internal static unsafe void DestroyPtrList(afu* list)
    {
        anvg((CPtrList*)list);
    }

    internal static int GetSharedValue()
    {
        return wfz;
    }

    /// <summary>
    /// Calls amsk on the dialog and reports 0 whatever wParam and lParam hold.
    /// </summary>
    internal static unsafe long OnDialogMessage(SDialog* dialog, ulong wParam, long lParam)
    {
        amsk(dialog);
        return 0L;
    }

    /// <summary>
    /// Returns the caller's buffer in both cases. If the control id is not found, the buffer comes
    /// back untouched, so callers cannot tell a missing control from its unchanged text.
    /// </summary>
    internal static unsafe ATL.cn* GetItemText(SDialog* dialog, int id, ATL.cn* sText)
    {
        CWnd* item = anpk((CWnd*)dialog, id);
        if (item == null)
        {
            return sText;
        }
        aqbo(item, sText);
        return sText;
    }

    /// <summary>
    /// Missing controls are skipped without error. The same pattern holds in EnableItem,
    /// SetItemText and ShowItem.
    /// </summary>
    internal static unsafe void ShowEnableItem(SDialog* dialog, int resourceId, bool enable)
    {
        CWnd* item = anpk((CWnd*)dialog, resourceId);
        if (item != null)
        {
            ShowEnableWindow(item, enable);
        }
    }

    internal static unsafe void EnableItem(SDialog* dialog, int id, bool bEnable)
    {
        CWnd* item = anpk((CWnd*)dialog, id);
        if (item != null)
        {
            // The bool is turned into the 1 or 0 that anzr takes.
            anzr(item, bEnable ? 1 : 0);
        }
    }

    internal static unsafe void SetItemText(SDialog* dialog, int id, char* pText)
    {
        CWnd* item = anpk((CWnd*)dialog, id);
        if (item != null)
        {
            anzq(item, pText);
        }
    }

    internal static unsafe void ShowItem(SDialog* dialog, int id, int show)
    {
        CWnd* item = anpk((CWnd*)dialog, id);
        if (item != null)
        {
            anpi(item, show);
        }
    }

    /// <summary>
    /// Only the window is passed on to anxq; nID and lParam are not used.
    /// </summary>
    internal static unsafe void HandleItemCommand(CWnd* window, uint nID, long lParam)
    {
        anxq(window);
    }

    internal static unsafe void OnLayoutClient(CLayoutMgr* layout, CRect* rcClient)
    {
    }

    internal static unsafe void DestroyGroupBoxPane(CLayoutMgr.CPaneGroupBox* pane)
    {
        amui((CLayoutMgr.CPane*)pane);
    }

    internal static unsafe int GetGroupBoxPaneMetric(CLayoutMgr.CPaneGroupBox* pane)
    {
        return amur((CLayoutMgr.CPane*)pane);
    }

    internal static unsafe int GetGroupBoxPaneIndex(CLayoutMgr.CPaneGroupBox* pane)
    {
        int value = amup((CLayoutMgr.CPane*)pane);
        return value != -1 ? value : -1;
    }

    internal static unsafe AFX_MSGMAP* GetDialogMgrMessageMap(SDialogMgr* manager)
    {
        return amvb();
    }

    /// <summary>
    /// Convert.FromBase64String throws FormatException on text that is not Base64, so the method
    /// returns null only when amvr returns null. The decoded bytes are read as UTF-8.
    /// </summary>
    internal static string DecryptString(string cipherText, int keyNumber)
    {
        byte[] plainBytes = amvr(Convert.FromBase64String(cipherText), keyNumber);
        if (plainBytes != null)
        {
            return Encoding.UTF8.GetString(plainBytes);
        }
        return null;
    }

    internal static unsafe void InitializeDataServicesMessage()
    {
        wmd = RegisterWindowMessageW(wlw);
    }

    internal static unsafe CObject* CreateDataServicesObject()
    {
        SMsgTargetDataServices* memory = (SMsgTargetDataServices*)@new(40ul);
        return (CObject*)(memory != null ? amwc(memory) : null);
    }

    internal static unsafe CRuntimeClass* GetDataServicesRuntimeClass()
    {
        return auyz();
    }

    /// <summary>
    /// Skips the copy when an object is assigned to itself, then returns the target.
    /// </summary>
    internal static unsafe SMsgTargetDataServices* AssignDataServices(SMsgTargetDataServices* target, SMsgTargetDataServices* rhObj)
    {
        if (target != rhObj)
        {
            ankv((SObject*)target, (SObject*)rhObj);
        }
        return target;
    }

    /// <summary>
    /// Returns the constant 32 whatever services points to.
    /// </summary>
    internal static unsafe uint GetDataServicesFlags(SMsgTargetDataServices* services)
    {
        return 32u;
    }

    /// <summary>
    /// Any exception, or missing server properties, counts as "not set up", so callers get false
    /// and not an error.
    /// </summary>
    internal static bool IsSystemDatabaseSetup()
    {
        try
        {
            XmlDataService serverProperties = SMsgDataServices.GetServerProperties();
            if (serverProperties == null)
            {
                return false;
            }
            return serverProperties.Settings.SystemDbIsSetup;
        }
        catch (Exception)
        {
            return false;
        }
    }

    internal static unsafe void InitializeSecurityMessage()
    {
        wox = RegisterWindowMessageW(woq);
    }

    internal static bool GetEncryptLabelFormats()
    {
        return SecurityManager.Instance.GetEncryptLabelFormats();
    }

    /// <summary>
    /// A null collection and an empty one both yield false.
    /// </summary>
    internal static bool HasFormatEncryptionKeys()
    {
        ReadOnlyCollection<EncryptionKey> keys = SecurityManager.Instance.GetFormatEncryptionKeys();
        if (keys == null)
        {
            return false;
        }
        return keys.Count != 0;
    }

    /// <summary>
    /// Grants only when both the file check and the general permission check pass. The &amp;&amp;
    /// skips the second check, with its logging or prompt, once the file check fails. The casts
    /// assume the numeric values of SSecurityCenterSupport.SecurityPermission line up with the
    /// contract enum.
    /// </summary>
    internal static unsafe bool HasFilePermission(char* path, SSecurityCenterSupport.SecurityPermission permission, SSecurityCenterSupport.InteractiveType bAllowInteractive, bool bSuppressLogging)
    {
        // Only AllowInteractive enables prompting; every other value of the enum means
        // non-interactive.
        bool interactive = bAllowInteractive == SSecurityCenterSupport.InteractiveType.AllowInteractive;
        string filePath = new string(path);

        if (SecurityContext.Instance.HasFilePermissions(filePath, RequiredFilePermission, null, bSuppressLogging, interactive, null)
            && SecurityContext.Instance.HasPermissions((ContractPermission)permission, null, null, bSuppressLogging, interactive, null))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same interactive mapping and cast as HasFilePermission, with no file check.
    /// </summary>
    internal static bool HasPermission(SSecurityCenterSupport.SecurityPermission permission, SSecurityCenterSupport.InteractiveType bAllowInteractive, bool bSuppressLogging)
    {
        bool interactive = bAllowInteractive == SSecurityCenterSupport.InteractiveType.AllowInteractive;
        return SecurityContext.Instance.HasPermissions((ContractPermission)permission, null, null, bSuppressLogging, interactive, null);
    }

    internal static bool HasPotentialPermission(SSecurityCenterSupport.SecurityPermission permission, bool bIgnoreLoginOverride)
    {
        return SecurityManager.Instance.HasPotentialPermission((ContractPermission)permission, bIgnoreLoginOverride);
    }

    internal static void RefreshEditionInformation()
    {
        SecurityManager.Instance.RefreshEditionInformation();
    }

    internal static bool AllowLoginOverride()
    {
        return SecurityManager.Instance.AllowLoginOverride();
    }

    internal static void EnableRimageMode()
    {
        SecurityManagerMode.SetRimageMode();
    }

    /// <summary>
    /// Pushes the native window handle onto the security manager's parent stack. Each push should
    /// be matched by RemoveSecurityParentWindow with the same handle.
    /// </summary>
    internal static unsafe void PushSecurityParentWindow(HWND__* parentWindow)
    {
        SecurityManager.Instance.AddParentWindowToStack(new IntPtr(parentWindow));
    }

    internal static unsafe void RemoveSecurityParentWindow(HWND__* parentWindow)
    {
        SecurityManager.Instance.RemoveParentWindow(new IntPtr(parentWindow));
    }

    internal static unsafe bool IsRepositoryPath(char* path)
    {
        return amyd(path) == SRepositorySupport.PathType.Repository;
    }

    /// <summary>
    /// Returns false when amxw yields no client support object, so a missing repository client
    /// reads as "no draft".
    /// </summary>
    internal static unsafe bool DraftExists(char* path)
    {
        UnmanagedClientSupport support = amxw();
        if (support != null)
        {
            return support.DraftExists(new string(path));
        }
        return false;
    }

    /// <summary>
    /// Disposes the object amxw returns, if any.
    /// </summary>
    internal static void DisposeRepositoryClientSupport()
    {
        UnmanagedClientSupport support = amxw();
        if (support != null)
        {
            ((IDisposable)support).Dispose();
        }
    }

    internal static void DisableSecurityCaching()
    {
        SecurityContext.DisableSecurityCaching();
    }

    /// <summary>
    /// The static re-read runs only when amxw returns an object.
    /// </summary>
    internal static void ReReadDraftDirectory()
    {
        if (amxw() != null)
        {
            RepositoryClientSupport.ReReadDraftDirectory();
        }
    }

    /// <summary>
    /// Same slot protocol as the license slots; the cast throws if the slot holds another type.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe UnmanagedClientSupport GetClientSupportRoot(afv* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (UnmanagedClientSupport)handle.Target;
    }

    /// <summary>
    /// Same slot protocol as the license slots, used here for the repository client support object.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe afv* SetClientSupportRoot(afv* root, UnmanagedClientSupport target)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Target = target;
        return root;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeClientSupportRoot(afv* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Free();
        *(long*)root = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe afv* AllocClientSupportRoot(afv* root)
    {
        *(long*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return root;
    }

    /// <summary>
    /// Starts a transaction on the shared security context and returns the scope pointer unchanged.
    /// Each call should be paired with EndSecurityTransaction.
    /// </summary>
    internal static unsafe ScopedSecurityContext* BeginSecurityTransaction(ScopedSecurityContext* scope)
    {
        SecurityContext.Instance.BeginTransaction();
        return scope;
    }

    /// <summary>
    /// Ends the transaction on the shared context; the scope argument is not read.
    /// </summary>
    internal static unsafe void EndSecurityTransaction(ScopedSecurityContext* scope)
    {
        SecurityContext.Instance.EndTransaction();
    }

    [SecuritySafeCritical]
    internal static unsafe LocationResolution GetLocationResolutionRoot(afy* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (LocationResolution)handle.Target;
    }

    /// <summary>
    /// Same body as GetLocationResolutionRoot; the two differ only in name.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe LocationResolution GetConstLocationResolutionRoot(afy* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (LocationResolution)handle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe afy* SetLocationResolutionRoot(afy* root, LocationResolution target)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Target = target;
        return root;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeLocationResolutionRoot(afy* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Free();
        *(long*)root = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe afy* AllocLocationResolutionRoot(afy* root)
    {
        *(long*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return root;
    }

    /// <summary>
    /// Does nothing with the dialog.
    /// </summary>
    internal static unsafe void ReleaseSymbolDialog(SSymbolDialog* dialog)
    {
    }

    /// <summary>
    /// Same slot protocol as the license slots, holding the symbol form.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe SymbolForm GetSymbolFormRoot(aca* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (SymbolForm)handle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe aca* SetSymbolFormRoot(aca* root, SymbolForm target)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Target = target;
        return root;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeSymbolFormRoot(aca* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Free();
        *(long*)root = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe aca* AllocSymbolFormRoot(aca* root)
    {
        *(long*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return root;
    }

    /// <summary>
    /// Reads the delegate proxy kept alive by this slot, or null if none has been set.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe SSymbolDialog.delegate_proxy_type GetSymbolDialogProxyRoot(abz* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (SSymbolDialog.delegate_proxy_type)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe SSymbolDialog.delegate_proxy_type GetConstSymbolDialogProxyRoot(abz* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (SSymbolDialog.delegate_proxy_type)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe abz* SetSymbolDialogProxyRoot(abz* root, SSymbolDialog.delegate_proxy_type target)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Target = target;
        return root;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeSymbolDialogProxyRoot(abz* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Free();
        *(long*)root = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe abz* AllocSymbolDialogProxyRoot(abz* root)
    {
        *(long*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return root;
    }

    /// <summary>
    /// Both location change handlers have empty bodies, so notifications through them have no
    /// effect.
    /// </summary>
    internal static unsafe void OnLocationSettingChanged(SLocationManager* manager, int settingId)
    {
    }

    internal static unsafe void OnLocationPathChanged(SLocationManager* manager, int settingId, char* path)
    {
    }

    /// <summary>
    /// Allocates a second, independent handle to the source's target and writes it into the target
    /// slot. Both slots then own a handle and each must be freed on its own. Whatever the target
    /// slot held before is overwritten without being freed.
    /// </summary>
    internal static unsafe xm* CopyRoot(xm* target, xm* source)
    {
        GCHandle sourceHandle = GCHandle.FromIntPtr(new IntPtr(*(long*)source));
        *(long*)target = GCHandle.ToIntPtr(GCHandle.Alloc(sourceHandle.Target)).ToInt64();
        return target;
    }

    /// <summary>
    /// Free and Alloc for this slot type follow the same protocol as the others.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeRoot(aed* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Free();
        *(long*)root = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe aed* AllocRoot(aed* root)
    {
        *(long*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return root;
    }

    /// <summary>
    /// Same slot protocol as the license slots, holding the location manager. The Const variant
    /// below has the same body.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe LocationManager GetLocationManagerRoot(aga* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (LocationManager)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe LocationManager GetConstLocationManagerRoot(aga* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (LocationManager)handle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe aga* SetLocationManagerRoot(aga* root, LocationManager target)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Target = target;
        return root;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeLocationManagerRoot(aga* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Free();
        *(long*)root = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe aga* AllocLocationManagerRoot(aga* root)
    {
        *(long*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return root;
    }

    /// <summary>
    /// Read-only access to the location manager's delegate proxy slot. This type has Alloc, Get and
    /// Free but no setter in this file.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe SLocationManager.delegate_proxy_type GetLocationManagerProxyRoot(aef* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (SLocationManager.delegate_proxy_type)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe SLocationManager.delegate_proxy_type GetConstLocationManagerProxyRoot(aef* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        return (SLocationManager.delegate_proxy_type)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeLocationManagerProxyRoot(aef* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Free();
        *(long*)root = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe aef* AllocLocationManagerProxyRoot(aef* root)
    {
        *(long*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return root;
    }

    /// <summary>
    /// Registers this message name the same way as InitializeLicensingMessage.
    /// </summary>
    internal static unsafe void InitializeLocationMessage()
    {
        wyq = RegisterWindowMessageW(wyi);
    }

    /// <summary>
    /// The item counts as valid whenever it is non-null; the dialog is not examined.
    /// </summary>
    internal static unsafe bool IsDocumentItemValid(ScriptEditorDialog* dialog, ScriptDocumentItem item)
    {
        return item != null;
    }

    /// <summary>
    /// Same slot protocol as the license slots, used here for the script editor. A slot that was
    /// freed and zeroed throws on Set.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe adr* SetScriptEditorRoot(adr* root, ScriptEditor target)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Target = target;
        return root;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeScriptEditorRoot(adr* root)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)root));
        handle.Free();
        *(long*)root = 0L;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe adr* AllocScriptEditorRoot(adr* root)
    {
        *(long*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return root;
    }
}
