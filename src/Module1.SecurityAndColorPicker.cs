/*
 * Bridges native structures to managed objects for security settings, printer redirection, color
 * picking, and a few allocation and string helpers. Managed objects are held from native memory by
 * storing a GCHandle as a 64-bit value in the first eight bytes of a native struct. For each such
 * struct, an allocate helper creates a handle targeting null, setters replace its target, getters
 * read it back, and a free helper releases it and zeroes the slot; allocation must therefore come
 * first and freeing once and last. The security helpers fetch the settings XML from
 * SecurityManager.Instance and test or change flags on the parsed document. After amxh grants
 * permission, they write the original XML and the new serialization back together. The malloc and
 * overflow-checked multiply helpers report failure through xxq, which turns an HRESULT into an MFC
 * exception.
 */
#nullable disable
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.VisualC;

internal unsafe partial class Module1
{
    internal static void xfm(global::dd* d) { aniw((global::CObList*)d); }
    internal static void xfn(global::de* d) { aniw((global::CObList*)d); }
    internal static void xgb(void* p) { delete(p); }
    internal static void xgi(CObject* d) { }
    internal static void xgo(global::AppData* d) { ankw((global::SObject*)d); }
    internal static void xgt(global::PerformanceSeagullPTFData* d) { ankw((global::SObject*)d); }
    internal static void xgu(global::PerformanceSeagullData* d) { ankw((global::SObject*)d); }
    /// <summary>
    /// Zeroes the first eight bytes of d and records d in the static ard, so ard refers to the
    /// dialog most recently passed here until xhj runs.
    /// </summary>
    internal static AddPhraseDialog* xhi(AddPhraseDialog* d) { *((global::System.Int64*)d) = 0L; ard = d; return d; }
    /// <summary>
    /// Clears ard without looking at d, so after any xhj call ard is null even if a different
    /// dialog was registered after the one passed.
    /// </summary>
    internal static void xhj(AddPhraseDialog* d) { ard = null; }
    internal static void* xhv(ulong nSize) { return @new(nSize); }
    internal static void xhw() { global::BarTender.Managed.CrashDump.UnhandledException.InstallUnhandledExceptionHandler(); }
    /// <summary>
    /// Builds a client description from the current Windows identity: the account name, the SID as
    /// a string, and an ApplicationID of 2 cast to SecurityApplication.
    /// </summary>
    internal static global::Seagull.Services.Licensing.Contracts.ClientInfo xif()
    {
        global::Seagull.Services.Licensing.Contracts.ClientInfo result; global::System.Security.Principal.WindowsIdentity user = global::System.Security.Principal.WindowsIdentity.GetCurrent(); result = new global::Seagull.Services.Licensing.Contracts.ClientInfo(); result.UserName = user.Name; result.UserSid = user.User.ToString(); result.ApplicationID = (global::Seagull.Services.SecuritySettings.Contracts.SecurityApplication)2; return result;
    }
    internal static void xiq(global::std.ia* d) { xiu((global::std.ib*)d); }
    /// <summary>
    /// Walks anlx, adoj, anle and anld in turn, and a null at any link gives false. True needs anld
    /// to report exactly 1, so counts of 0 or 2 also give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool xir()
    {
        global::ObjectEditorView* pObjectEditorView = anlx(); if (pObjectEditorView != null) { global::SelectionManager* pManager = adoj(pObjectEditorView); if (pManager != null) { global::ObjectDataList* pList = anle(pManager); if ((pList != null) && (anld(pList) == 1)) { return true; } } }
        return false;
    }
    internal static void xis(global::std.ib* d) { xiu(d); }
    internal static void xji(global::iq* d) { aniw((global::CObList*)d); }
    internal static void xjj(global::ir* d) { aniw((global::CObList*)d); }
    /// <summary>
    /// Runs xke, xkf and xkg in that order with the same string and stops at the first false. Later
    /// checks are skipped once one fails, and true means all three passed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool xkd(global::DocumentFormsManager* d, global::ATL.cn* featureNotCompatibleString)
    {
        if (!xke(d, featureNotCompatibleString))
        { return false; }
        if (!xkf(d, featureNotCompatibleString))
        { return false; }
        return xkg(d, featureNotCompatibleString);
    }
    /// <summary>
    /// True only when xjs reports a positive count; zero or a negative value gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool xkv(global::DocumentFormsManager* d) { return xjs(d) > 0; }
    /// <summary>
    /// Reads the GCHandle stored as a 64-bit value at the start of d and returns its target cast to
    /// the helper type. The slot must already hold a handle from an allocate call, and a null
    /// target comes back as null.
    /// </summary>
    [SecuritySafeCritical]
    internal static global::Microsoft.VisualC.MFC.CWinFormsEventsHelper xle(global::fg* d)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; return (global::Microsoft.VisualC.MFC.CWinFormsEventsHelper)handle.Target;
    }
    /// <summary>
    /// Same lookup as xle over the same slot, returning the same object.
    /// </summary>
    [SecuritySafeCritical]
    internal static global::Microsoft.VisualC.MFC.CWinFormsEventsHelper xlf(global::fg* d)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; return (global::Microsoft.VisualC.MFC.CWinFormsEventsHelper)handle.Target;
    }
    /// <summary>
    /// Reads the handle at the start of d and returns its target as a DataSet. xmo must have run
    /// first so the slot holds a live handle.
    /// </summary>
    [SecuritySafeCritical]
    internal static global::System.Data.DataSet xmj(global::iz* d)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; return (global::System.Data.DataSet)handle.Target;
    }
    /// <summary>
    /// Same lookup as xmj over the same slot.
    /// </summary>
    [SecuritySafeCritical]
    internal static global::System.Data.DataSet xmk(global::iz* d)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; return (global::System.Data.DataSet)handle.Target;
    }
    /// <summary>
    /// Replaces the target of the existing handle in place instead of allocating a new one, so the
    /// slot value stays the same; returns d for chaining.
    /// </summary>
    [SecurityCritical][DebuggerStepThrough]
    internal static global::iz* xmm(global::iz* d, global::System.Data.DataSet t)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; handle.Target = t; return d;
    }
    /// <summary>
    /// Frees the handle so the DataSet is no longer held, then writes 0 to the slot so the freed
    /// handle value is not read back as live. Call it once, after xmo.
    /// </summary>
    [SecurityCritical][DebuggerStepThrough]
    internal static void xmn(global::iz* d)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; handle.Free(); *((global::System.Int64*)d) = 0;
    }
    /// <summary>
    /// Allocates a GCHandle targeting null and stores its value in the slot. This must run before
    /// xmj, xmk or xmm, which all read the slot as a handle.
    /// </summary>
    [SecuritySafeCritical][DebuggerStepThrough]
    internal static global::iz* xmo(global::iz* d) { var handlePtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(null); *((global::System.Int64*)d) = (long)handlePtr.ToPointer(); return d; }
    /// <summary>
    /// Fetches the XML on every call and keeps the raw text beside the parsed document. The
    /// write-back helpers pass both the original text and the new serialization to
    /// WriteUpdatedSecurityXmlDocument.
    /// </summary>
    internal static global::Doc LoadSecurityDoc2() { global::Doc result; string xml = global::Seagull.Services.SecuritySettings.Client.SecurityManager.Instance.GetSecurityXmlDocument(); var doc = new global::Seagull.Services.SecuritySettings.Contracts.SecurityXmlDoc(); doc.Load(xml); result = new global::Doc(); result.xml = xml; result.doc = doc; return result; }
    /// <summary>
    /// Parses the same XML as LoadSecurityDoc2 but drops the raw text, which is enough for
    /// read-only checks such as xmx and xmz.
    /// </summary>
    internal static global::Seagull.Services.SecuritySettings.Contracts.SecurityXmlDoc LoadSecurityDoc() { global::Seagull.Services.SecuritySettings.Contracts.SecurityXmlDoc result; string xml = global::Seagull.Services.SecuritySettings.Client.SecurityManager.Instance.GetSecurityXmlDocument(); result = new global::Seagull.Services.SecuritySettings.Contracts.SecurityXmlDoc(); result.Load(xml); return result; }
    /// <summary>
    /// Checks IsSecurityEnabled first, so the document is fetched only when security is on. With
    /// security off the result is false whatever EncryptWhenSaving holds.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool xmx() { if (!global::Seagull.Services.SecuritySettings.Client.SecurityManager.Instance.IsSecurityEnabled()) { return false; } return LoadSecurityDoc().EncryptWhenSaving; }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool xmy() { return global::Seagull.Services.SecuritySettings.Client.SecurityManager.Instance.IsSecurityEnabled(); }
    /// <summary>
    /// True when security is on and at least one digital-signature or logging entry has nonzero
    /// Actions. Signatures are scanned first and the first hit returns; empty collections or
    /// all-zero Actions give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool xmz()
    {
        if (!global::Seagull.Services.SecuritySettings.Client.SecurityManager.Instance.IsSecurityEnabled()) { return false; }
        global::Seagull.Services.SecuritySettings.Contracts.SecurityXmlDoc doc = LoadSecurityDoc();
        foreach (global::Seagull.Services.SecuritySettings.Contracts.ApplicationActionElement signature in doc.DigitalSignatures.Values)
        { if (signature.Actions != 0u) { return true; } }
        foreach (global::Seagull.Services.SecuritySettings.Contracts.ApplicationActionElement log in doc.Logging.Values)
        { if (log.Actions != 0u) { return true; } }
        return false;
    }
    /// <summary>
    /// Reloads the printing features database before reading it, so the answer reflects the stored
    /// settings. True only if PrinterSettings exists, UsePrinterRedirection is on, and some printer
    /// has any of the three redirect flags set; one printer with only RedirectOnPrinterOffline set
    /// is enough.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool xna()
    {
        global::Seagull.PrinterSetup.PrinterSettingsConfiguration.PrintingFeaturesDatabase.Reload();
        if ((global::Seagull.PrinterSetup.PrinterSettingsConfiguration.PrintingFeaturesDatabase.PrinterSettings != null) && global::Seagull.PrinterSetup.PrinterSettingsConfiguration.PrintingFeaturesDatabase.PrinterSettings.UsePrinterRedirection)
        {
            foreach (global::Seagull.PrinterSetup.PrinterSettingsConfiguration.PrinterSettingsPrinter printer in global::Seagull.PrinterSetup.PrinterSettingsConfiguration.PrintingFeaturesDatabase.PrinterSettings.Printers)
            {
                if (printer.RedirectionSettings.RedirectOnPrinterInErrorState || printer.RedirectionSettings.RedirectOnPrinterOffline || printer.RedirectionSettings.RedirectOnPrinterQueuePaused)
                {
                    return true;
                }
            }
            return false;
        }
        return false;
    }
    /// <summary>
    /// Does nothing unless amxh grants the given permission. Then it turns SecurityEnabled off in a
    /// freshly loaded document and writes it back together with the text it was read from.
    /// </summary>
    internal static void xnb()
    {
        if (amxh((global::SSecurityCenterSupport.SecurityPermission)917505, (global::SSecurityCenterSupport.InteractiveType)1, false))
        { global::Doc securityDoc = LoadSecurityDoc2(); securityDoc.doc.Security.SecurityEnabled = false; global::Seagull.Services.SecuritySettings.Client.SecurityManager.Instance.WriteUpdatedSecurityXmlDocument(securityDoc.xml, securityDoc.doc.Serialize(true)); }
    }
    /// <summary>
    /// Zeroes Actions on every digital-signature and logging entry, exactly the values xmz tests.
    /// Everything else in the document is written back as loaded.
    /// </summary>
    internal static void xnc()
    {
        if (amxh((global::SSecurityCenterSupport.SecurityPermission)917505, (global::SSecurityCenterSupport.InteractiveType)1, false))
        {
            global::Doc securityDoc = LoadSecurityDoc2();
            foreach (global::Seagull.Services.SecuritySettings.Contracts.ApplicationActionElement signature in securityDoc.doc.DigitalSignatures.Values)
            { signature.Actions = 0u; }
            foreach (global::Seagull.Services.SecuritySettings.Contracts.ApplicationActionElement log in securityDoc.doc.Logging.Values)
            { log.Actions = 0u; }
            global::Seagull.Services.SecuritySettings.Client.SecurityManager.Instance.WriteUpdatedSecurityXmlDocument(securityDoc.xml, securityDoc.doc.Serialize(true));
        }
    }
    /// <summary>
    /// Asks amxh with a different permission value from the security helpers. It reloads the
    /// database, clears each redirect flag that is set on each printer, then saves;
    /// UsePrinterRedirection itself is left unchanged.
    /// </summary>
    internal static void xnd()
    {
        if (amxh((global::SSecurityCenterSupport.SecurityPermission)917504, (global::SSecurityCenterSupport.InteractiveType)1, false))
        {
            global::Seagull.PrinterSetup.PrinterSettingsConfiguration.PrintingFeaturesDatabase.Reload();
            foreach (global::Seagull.PrinterSetup.PrinterSettingsConfiguration.PrinterSettingsPrinter printer in global::Seagull.PrinterSetup.PrinterSettingsConfiguration.PrintingFeaturesDatabase.PrinterSettings.Printers)
            {
                if (printer.RedirectionSettings.RedirectOnPrinterInErrorState)
                {
                    printer.RedirectionSettings.RedirectOnPrinterInErrorState = false;
                    // The matching Specified property is set only when a flag actually changes, so
                    // flags that were already false keep their previous Specified state.
                    printer.RedirectionSettings.RedirectOnPrinterInErrorStateSpecified = true;
                }
                if (printer.RedirectionSettings.RedirectOnPrinterOffline)
                {
                    printer.RedirectionSettings.RedirectOnPrinterOffline = false;
                    printer.RedirectionSettings.RedirectOnPrinterOfflineSpecified = true;
                }
                if (printer.RedirectionSettings.RedirectOnPrinterQueuePaused)
                {
                    printer.RedirectionSettings.RedirectOnPrinterQueuePaused = false;
                    printer.RedirectionSettings.RedirectOnPrinterQueuePausedSpecified = true;
                }
            }
            // Save runs once, after all printers have been changed, and only when amxh allowed the
            // change.
            global::Seagull.PrinterSetup.PrinterSettingsConfiguration.PrintingFeaturesDatabase.Save();
        }
    }
    /// <summary>
    /// Counterpart of xmx: once amxh grants permission, it turns EncryptWhenSaving off and writes
    /// the document back with its original text.
    /// </summary>
    internal static void xne()
    {
        if (amxh((global::SSecurityCenterSupport.SecurityPermission)917505, (global::SSecurityCenterSupport.InteractiveType)1, false))
        { global::Doc nonEncryptedDoc = LoadSecurityDoc2(); nonEncryptedDoc.doc.EncryptWhenSaving = false; global::Seagull.Services.SecuritySettings.Client.SecurityManager.Instance.WriteUpdatedSecurityXmlDocument(nonEncryptedDoc.xml, nonEncryptedDoc.doc.Serialize(true)); }
    }
    /// <summary>
    /// Picks the field-name part from the configuration of the record's connection. If ansd is true
    /// the result is 1; otherwise ansc false gives 3 and ansc true gives 2, so ansd false with ansc
    /// true yields 2.
    /// </summary>
    internal static global::DbFieldName.RelevantFieldNamePart xno(global::TableRecordData* pTableRecordData)
    {
        global::DbConfigurationInfo* configInfo = anse((global::DatabaseConnectionManagerBase*)alxb((global::ListItemData*)pTableRecordData));
        return (global::DbFieldName.RelevantFieldNamePart)(ansd(configInfo) ? 1 : (!ansc(configInfo) ? 3 : 2));
    }
    internal static global::__POSITION* xny(global::jd* d, global::DbFieldName* newElement) { return anlz((global::CPtrList*)d, (void*)newElement); }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool xov() { return Seagull.License.Edition.OemData.Instance.IsValid; }
    internal static void xoz(global::PrinterCodeTemplateSetting* d) { anjs((global::ATL.cn*)d); }
    internal static void xpa(global::std.jg* d) { xpc(d); }
    internal static global::std.ji* xpd(global::std.jh* d, ulong _Count)
    {
        if (_Count > 576460752303423487UL)
        {
            xfy();
        }
        var size = _Count * 32;
        void* buf = (size >= 4096) ? xfz(size) : ((size != 0) ? @new(size) : null);
        return (global::std.ji*)buf;
    }
    internal static void xpp(global::SubStringDataFromXML* d) { anjs((global::ATL.cn*)d); }
    /// <summary>
    /// Returns the TablePaginator held by the handle stored at the start of d; the slot must hold a
    /// live handle.
    /// </summary>
    [SecuritySafeCritical]
    internal static global::BarTender.Managed.Layout.TablePaginator xqm(global::jo* d)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; return (global::BarTender.Managed.Layout.TablePaginator)handle.Target;
    }
    /// <summary>
    /// Points the existing handle at t without changing the slot value, and returns d.
    /// </summary>
    [SecurityCritical][DebuggerStepThrough]
    internal static global::jo* xqn(global::jo* d, global::BarTender.Managed.Layout.TablePaginator t)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; handle.Target = t; return d;
    }
    /// <summary>
    /// Frees the paginator handle and zeroes the slot so it is not read again.
    /// </summary>
    [SecurityCritical][DebuggerStepThrough]
    internal static void xqo(global::jo* d)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; handle.Free(); *((global::System.Int64*)d) = 0;
    }
    [SecuritySafeCritical][DebuggerStepThrough]
    internal static global::jo* xqp(global::jo* d) { var handlePtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(null); *((global::System.Int64*)d) = (long)handlePtr.ToPointer(); return d; }
    /// <summary>
    /// Empty, because there is no storage of its own to release here.
    /// </summary>
    internal static void delete(void* p, void* place, global::z.__clr_placement_new_t _Placement) { }
    /// <summary>
    /// Returns the fixed value 220 regardless of d.
    /// </summary>
    internal static int xrf(global::ColorPickerControlBridge* d) { return 220; }
    internal static void xrh(global::std.ho* d) { xrv((global::std.fi*)d); }
    internal static void xri(global::std.kf* d) { xry((global::std.kg*)d); }
    internal static void xrj(global::std.ke* d) { xsb((global::std.kh*)d); }
    /// <summary>
    /// Copies the native color into a new managed color object through ybv, then passes that copy
    /// to RecentColors.AddColor.
    /// </summary>
    internal static void xrq(global::ColorPickerControlBridge* d, global::ColorData* color)
    {
        var bridgeData = new global::Seagull.ColorUtility.ManagedColorData(); ybv(color, bridgeData); global::Seagull.ColorUtility.RecentColors.AddColor(bridgeData);
    }
    internal static void xrs(global::std.fi* d) { xrv(d); }
    internal static void xrt(global::std.kg* d) { xry(d); }
    internal static void xru(global::std.kh* d) { xsb(d); }
    /// <summary>
    /// Forwards to the xse overload that takes a control type, supplying the color picker control
    /// type and passing the other arguments unchanged.
    /// </summary>
    internal static int xse(global::Microsoft.VisualC.MFC.km* d, uint dwStyle, global::tagRECT* rect, global::CWnd* pParentWnd, int nID) { return xse(d, typeof(global::Seagull.ColorPicker.ColorPickerControl), dwStyle, rect, pParentWnd, nID); }
    internal static void xsh(global::Microsoft.VisualC.MFC.km* d) { anpq((global::CWnd*)d); }
    /// <summary>
    /// Subscribes or unsubscribes the same handler on control and, recursively, on every descendant
    /// in its Controls tree. Removal needs the same handler instance, and enabling twice subscribes
    /// twice, so two disables are then needed.
    /// </summary>
    internal static void xsm(global::ColorPickerEventToCallbackHelper* d, global::System.Windows.Forms.Control control, global::System.Windows.Forms.PreviewKeyDownEventHandler handler, [MarshalAs(UnmanagedType.U1)] bool bEnable)
    {
        if (bEnable)
        {
            control.PreviewKeyDown += handler;
        }
        else
        {
            control.PreviewKeyDown -= handler;
        }
        // Walks depth first over the children present at call time; controls added later are not
        // covered.
        foreach (global::System.Windows.Forms.Control controlSub in control.Controls)
        {
            xsm(d, controlSub, handler, bEnable);
        }
    }
    /// <summary>
    /// Same walk as xsm for MouseDown and MouseMove, so on each control both handlers are added or
    /// removed together.
    /// </summary>
    internal static void xsn(global::ColorPickerEventToCallbackHelper* d, global::System.Windows.Forms.Control control, global::System.Windows.Forms.MouseEventHandler down, global::System.Windows.Forms.MouseEventHandler move, [MarshalAs(UnmanagedType.U1)] bool bEnable)
    {
        if (bEnable)
        {
            control.MouseDown += down;
            control.MouseMove += move;
        }
        else
        {
            control.MouseDown -= down;
            control.MouseMove -= move;
        }
        foreach (global::System.Windows.Forms.Control controlSub in control.Controls)
        {
            xsn(d, controlSub, down, move, bEnable);
        }
    }
    /// <summary>
    /// Frees the handle held in d and zeroes the slot; xta is its allocating counterpart.
    /// </summary>
    [SecurityCritical][DebuggerStepThrough]
    internal static void xsz(global::ko* d)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; handle.Free(); *((global::System.Int64*)d) = 0;
    }
    [SecuritySafeCritical][DebuggerStepThrough]
    internal static global::ko* xta(global::ko* d) { var handlePtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(null); *((global::System.Int64*)d) = (long)handlePtr.ToPointer(); return d; }
    /// <summary>
    /// Returns the ColorPickerControl held by the handle at the start of d; xtc performs the same
    /// lookup.
    /// </summary>
    [SecuritySafeCritical]
    internal static global::Seagull.ColorPicker.ColorPickerControl xtb(global::kp* d)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; return (global::Seagull.ColorPicker.ColorPickerControl)handle.Target;
    }
    [SecuritySafeCritical]
    internal static global::Seagull.ColorPicker.ColorPickerControl xtc(global::kp* d)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; return (global::Seagull.ColorPicker.ColorPickerControl)handle.Target;
    }
    /// <summary>
    /// Retargets the existing handle to t in place and returns d.
    /// </summary>
    [SecurityCritical][DebuggerStepThrough]
    internal static global::kp* xtd(global::kp* d, global::Seagull.ColorPicker.ColorPickerControl t)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; handle.Target = t; return d;
    }
    /// <summary>
    /// Frees the control handle and zeroes the slot; call it once, after xtf.
    /// </summary>
    [SecurityCritical][DebuggerStepThrough]
    internal static void xte(global::kp* d)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; handle.Free(); *((global::System.Int64*)d) = 0;
    }
    /// <summary>
    /// Allocates a handle targeting null and stores it in the slot; it must run before xtb, xtc or
    /// xtd.
    /// </summary>
    [SecuritySafeCritical][DebuggerStepThrough]
    internal static global::kp* xtf(global::kp* d) { var handlePtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(null); *((global::System.Int64*)d) = (long)handlePtr.ToPointer(); return d; }
    /// <summary>
    /// Returns the delegate proxy held by the handle. A normal GCHandle keeps its target reachable,
    /// so the delegate survives while this slot holds it.
    /// </summary>
    [SecuritySafeCritical]
    internal static ColorPickerEventToCallbackHelper.delegate_proxy_type xtn(global::kj* d)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; return (ColorPickerEventToCallbackHelper.delegate_proxy_type)handle.Target;
    }
    [SecuritySafeCritical]
    internal static ColorPickerEventToCallbackHelper.delegate_proxy_type xto(global::kj* d)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; return (ColorPickerEventToCallbackHelper.delegate_proxy_type)handle.Target;
    }
    /// <summary>
    /// Retargets the delegate handle in place and returns d.
    /// </summary>
    [SecurityCritical][DebuggerStepThrough]
    internal static global::kj* xtp(global::kj* d, ColorPickerEventToCallbackHelper.delegate_proxy_type t)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; handle.Target = t; return d;
    }
    /// <summary>
    /// Releases the delegate handle, after which the delegate is no longer kept alive through this
    /// slot, then zeroes the slot.
    /// </summary>
    [SecurityCritical][DebuggerStepThrough]
    internal static void xtq(global::kj* d)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; handle.Free(); *((global::System.Int64*)d) = 0;
    }
    [SecuritySafeCritical][DebuggerStepThrough]
    internal static global::kj* xtr(global::kj* d) { var handlePtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(null); *((global::System.Int64*)d) = (long)handlePtr.ToPointer(); return d; }
    internal static void delete(void* p, void* place, global::q.__clr_placement_new_t _Placement) { }
    /// <summary>
    /// Registers xuo with _atexit_m so it runs at exit; xup does the same for xuq.
    /// </summary>
    internal static void xun() { _atexit_m(&xuo); }
    internal static void xup() { _atexit_m(&xuq); }
    internal static void xuw(global::SString* d) { anjs((global::ATL.cn*)d); }
    /// <summary>
    /// Throws through AfxThrowInvalidArgException when either argument is null. Returns 1 when anly
    /// reports 0 and 0 for any other result, turning a three-way comparison into a match flag.
    /// </summary>
    internal static global::System.Int32 xvu(global::ATL.cn* pElement1, char** pElement2)
    {
        if ((pElement1 == null) || (pElement2 == null))
        {
            AfxThrowInvalidArgException();
        }
        // pElement2 points at a pointer, so one dereference yields the characters to compare.
        var pchCompare = *((global::System.Int64*)pElement2);
        return (anly(pElement1, (char*)pchCompare) == 0) ? 1 : 0;
    }
    /// <summary>
    /// Equality through xwd; xwb returns its exact negation, so the two always disagree.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool xwa(global::ColorData* d, global::ColorData* that) { return xwd(d, that); }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool xwb(global::ColorData* d, global::ColorData* that) { return !xwd(d, that); }
    /// <summary>
    /// Allocates nBytes with malloc and stores the pointer in the first eight bytes of d. A null
    /// result goes to xxq with E_OUTOFMEMORY, which raises a memory exception. xxg frees that same
    /// stored pointer.
    /// </summary>
    internal static void xxf(global::ATL.kx* d, ulong nBytes)
    {
        var pv = (sbyte*)malloc(nBytes); if (pv == null)
        {
            xxq(-2147024882/* E_OUTOFMEMORY */);
        }
        *((global::System.Int64*)d) = (long)pv;
    }
    internal static void xxg(global::ATL.kx* d) { free(*((global::System.Int64*)d)); }
    /// <summary>
    /// Same as xxf for a char buffer, and xxk releases it.
    /// </summary>
    internal static void xxi(global::ATL.ky* d, ulong nBytes)
    {
        var pv = (char*)malloc(nBytes); if (pv == null)
        {
            xxq(-2147024882/* E_OUTOFMEMORY */);
        }
        *((global::System.Int64*)d) = (long)pv;
    }
    /// <summary>
    /// Multiplies with an overflow check. A tLeft of 0 returns 0 before the division, which would
    /// otherwise divide by zero. Otherwise the product is taken only if SIZE_MAX / tLeft is at
    /// least tRight: 8 and 16 gives 128, while tLeft 2 with tRight 2^63 fails the test and reaches
    /// xxq.
    /// </summary>
    internal static ulong xxj(ulong tLeft, ulong tRight)
    {
        ulong result = default; if (tLeft == 0)
        {
            result = 0;
        }
        else if ((18446744073709551615UL /* SIZE_MAX */ / tLeft) >= tRight)
        {
            result = tLeft * tRight;
        }
        else
        {
            xxq(-2147024362/* HRESULT_FROM_WIN32(ERROR_ARITHMETIC_OVERFLOW) */);
        }
        return result;
    }
    internal static void xxk(global::ATL.ky* d) { free(*((global::System.Int64*)d)); }
    /// <summary>
    /// Writes the length from anjr through AfxWriteStringLength, then twice that many bytes
    /// starting at anjt, so a length of 5 writes 10 bytes. Returns d so writes can be chained.
    /// </summary>
    internal static global::CArchive* xxo(global::CArchive* d, global::ATL.cn* str)
    {
        AfxWriteStringLength(d, (ulong)anjr((global::ATL.eu*)str), 1);
        // The byte count is cast to uint, so the length times two must fit in 32 bits.
        global::System.UInt32 nBytesWritten = (uint)(anjr((global::ATL.eu*)str) * 2); anjj(d, (void*)anjt((global::ATL.eu*)str), nBytesWritten);
        return d;
    }
    /// <summary>
    /// Maps an HRESULT to an MFC exception: E_OUTOFMEMORY becomes a memory exception, and any other
    /// code becomes an OLE exception carrying hr.
    /// </summary>
    internal static void xxq(int hr)
    {
        if (hr == -2147024882/* E_OUTOFMEMORY */)
        {
            AfxThrowMemoryException();
        }
        else
        {
            AfxThrowOleException(hr);
        }
    }
    /// <summary>
    /// Leaves pDX untouched, so data exchange for this page does nothing.
    /// </summary>
    internal static void xyl(global::FormatOptionsLanguagesPage* d, global::CDataExchange* pDX)
    {
    }
    internal static void xyu(global::Microsoft.VisualC.MFC.kz* d) { anpq((global::CWnd*)d); }
    internal static void xzn(void* pButtonPtr)
    {
        var pColorButton = new global::System.IntPtr(pButtonPtr); var colorButton = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(pColorButton); var callback = (global::BarTender.Managed.IManagedColorPickerCallback)colorButton.Target;
        var pControl = (global::ManagedColorPickerMenu*)@new(16); try
        {
            if (pControl != null)
            {
                xzo(pControl, callback);
            }
        }
        catch
        {
            delete(pControl, 16);
            throw;
        }
    }
    internal static void xzp(global::std.lh* d) { yah((global::std.ln*)d); }
    /// <summary>
    /// Does nothing for null. Otherwise it frees the callback handle through yab before releasing
    /// the 16 bytes, matching the size xzn allocates.
    /// </summary>
    internal static void xzq(global::ManagedColorPickerMenu* d)
    {
        if (d != null)
        {
            yab((global::lm*)d);
            delete(d, 16);
        }
    }
    /// <summary>
    /// Converts the chosen native color through ybv and assigns the managed copy to ColorSelection
    /// on the callback held in the menu's handle.
    /// </summary>
    internal static void xzr(global::ManagedColorPickerMenu* d, global::ColorData* color)
    {
        var bridgeData = new global::Seagull.ColorUtility.ManagedColorData(); ybv(color, bridgeData); global::BarTender.Managed.IManagedColorPickerCallback callback = xzz((global::lm*)d); callback.ColorSelection = bridgeData;
    }
    internal static void xzu(global::std.lk* d) { yaf((global::std.ll*)d); }
    /// <summary>
    /// Reports IsVisible from the callback held in the menu's handle.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool xzw(global::ManagedColorPickerMenu* d) { return xzz((global::lm*)d).IsVisible; }
    internal static void xzy(global::std.ll* d) { yaf(d); }
    /// <summary>
    /// Returns the callback held by the handle at the start of d; the slot must hold a live handle
    /// from yac.
    /// </summary>
    [SecuritySafeCritical]
    internal static global::BarTender.Managed.IManagedColorPickerCallback xzz(global::lm* d)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; return (global::BarTender.Managed.IManagedColorPickerCallback)handle.Target;
    }
    /// <summary>
    /// Retargets the callback handle in place and returns d.
    /// </summary>
    [SecurityCritical][DebuggerStepThrough]
    internal static global::lm* yaa(global::lm* d, global::BarTender.Managed.IManagedColorPickerCallback t)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; handle.Target = t; return d;
    }
    /// <summary>
    /// Frees the callback handle and zeroes the slot; xzq calls it before releasing the menu
    /// memory.
    /// </summary>
    [SecurityCritical][DebuggerStepThrough]
    internal static void yab(global::lm* d)
    {
        var handlePtr = new global::System.IntPtr(*((global::System.Int64*)d)); var handle = (global::System.Runtime.InteropServices.GCHandle)handlePtr; handle.Free(); *((global::System.Int64*)d) = 0;
    }
    /// <summary>
    /// Allocates a null-target handle into the slot; it must precede xzz and yaa.
    /// </summary>
    [SecuritySafeCritical][DebuggerStepThrough]
    internal static global::lm* yac(global::lm* d) { var handlePtr = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(null); *((global::System.Int64*)d) = (long)handlePtr.ToPointer(); return d; }
    internal static void yae(global::std.ln* d) { yah(d); }
    /// <summary>
    /// Releases 24 bytes at d only when _Dealloc is true; with false it does nothing.
    /// </summary>
    internal static void yao(global::std.lw* d, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        { delete((void*)d, 24); }
    }
}
/// <summary>
/// Pairs the raw security XML with its parsed form, so a modified document can be written back
/// alongside the text it came from.
/// </summary>
internal class Doc { public string xml; public global::Seagull.Services.SecuritySettings.Contracts.SecurityXmlDoc doc; }
