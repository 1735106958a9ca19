/*
 * Connects native property pages, dialogs and printing code to managed libraries by converting
 * wide-character strings, GUIDs and integers at each boundary and forwarding to managed calls.
 * Managed delegates and forms are kept in native holder structs whose first 8 bytes hold a
 * GCHandle value. A holder is set up by the allocating helper, filled by the setter, read by the
 * getters and released by the freeing helper, which also zeroes the slot. Print jobs are sent,
 * streamed, waited on and marked complete through a client-printing API keyed by a job GUID, and
 * job progress comes from a static job-events monitor. Separate helpers map enum values to stable
 * integer codes and back, and allocate raw element arrays with overflow checks.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Principal;

using Seagull.ColorUtility;
using Seagull.Framework.Utility;
using Seagull.Security;
using Seagull.Printing.PrintRouter.Client;

using BarTender.Managed;
using BarTender.Managed.Libraries;

internal unsafe partial class Module1
{
    /// <summary>
    /// Releases 24 bytes at d only when _Dealloc is true; with false the memory is left alone and
    /// the caller keeps ownership of it.
    /// </summary>
    internal static void
    yau(
        std.lx *d,
        [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc) {
            delete(d, 24uL);
        }
    }

    /// <summary>
    /// Same as yau, but releases 32 bytes when _Dealloc is true.
    /// </summary>
    internal static void
    yba(
        std.ly *d,
        [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc) {
            delete(d, 32uL);
        }
    }

    /// <summary>
    /// Copies the 8-byte pointer stored at _This_arg into the first 8 bytes of d and returns d so
    /// the caller can chain the call; nothing past the first word of d is written.
    /// </summary>
    internal static std.li *
    ybh(
        std.li *d,
        std._Exact_args_t __unnamed000,
        ManagedColorPickerMenu **_This_arg)
    {
        *(long*)d = *(long*)_This_arg;
        return d;
    }

    /// <summary>
    /// Each native color is copied into its own new managed color object through ybv, and the value
    /// returned by ColorDistance for that pair is returned unchanged.
    /// </summary>
    internal static int
    ybt(
        ColorData *colorDataOne,
        ColorData *colorDataTwo)
    {
        ManagedColorData managedColorOne;
        ManagedColorData managedColorTwo;

        managedColorOne = new ManagedColorData();
        ybv(colorDataOne, managedColorOne);
        managedColorTwo = new ManagedColorData();
        ybv(colorDataTwo, managedColorTwo);
        return Seagull.ColorUtility.ColorUtility.ColorDistance(managedColorOne, managedColorTwo);
    }

    /// <summary>
    /// Returns the message map from yci; d is not read.
    /// </summary>
    internal static AFX_MSGMAP *
    ych(
        ModifyWatermarkPage *d)
    {
        return yci();
    }

    /// <summary>
    /// Treats d as a window and passes it to anpq.
    /// </summary>
    internal static void
    ycm(
        Microsoft.VisualC.MFC.mg *d)
    {
        anpq((CWnd*)d);
    }

    /// <summary>
    /// Reads the handle value stored in the first 8 bytes of d and returns its target cast to the
    /// delegate type. The holder must have been set up by ydg: a zeroed slot, such as one left by
    /// ydf, makes the GCHandle conversion throw InvalidOperationException.
    /// </summary>
    [SecuritySafeCritical]
    internal static ModifyWatermarkPage.delegate_proxy_type
    ydc(
        mi *d)
    {
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        return (ModifyWatermarkPage.delegate_proxy_type)h.Target;
    }

    /// <summary>
    /// Same lookup as ydc: it reads the same slot and returns the same target.
    /// </summary>
    [SecuritySafeCritical]
    internal static ModifyWatermarkPage.delegate_proxy_type
    ydd(
        mi *d)
    {
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        return (ModifyWatermarkPage.delegate_proxy_type)h.Target;
    }

    /// <summary>
    /// Replaces the target of the handle already stored in d without changing the handle value, so
    /// native code that keeps d sees the new delegate. Requires a slot allocated by ydg.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static mi *
    yde(
        mi *d,
        ModifyWatermarkPage.delegate_proxy_type t)
    {
        mi *__result = d;
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        h.Target = t;
        return __result;
    }

    /// <summary>
    /// Frees the handle and then zeroes the slot, which marks the holder empty. Any later get or
    /// set on it fails until ydg allocates a new handle.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void
    ydf(
        mi *d)
    {
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        h.Free();
        *(long*)(d) = 0;
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores its pointer value in the first 8
    /// bytes of d. Each call allocates a new handle and overwrites whatever value the slot held.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static mi *
    ydg(
        mi *d)
    {
        mi *__result = d;
        IntPtr convert_to_native;

        convert_to_native = (IntPtr)GCHandle.Alloc(null);  // make a GCHandle and get its associated IntPtr
        *(long*)d = (long)convert_to_native.ToPointer();
        return __result;
    }

    /// <summary>
    /// Performs no data exchange; neither d nor pDX is read.
    /// </summary>
    internal static void
    yeb(
        PrintLanguagesPage *d,
        CDataExchange *pDX)
    {
    }

    /// <summary>
    /// Passes bwu to yef.
    /// </summary>
    internal static void
    yee()
    {
        yef(bwu);
    }

    /// <summary>
    /// Forwards to the yei overload that takes a Type, supplying the managed print-languages
    /// property page type along with the caller's style, rectangle, parent window and control ID.
    /// </summary>
    internal static int
    yei(
        Microsoft.VisualC.MFC.mp *d,
        uint dwStyle,
        tagRECT *rect,
        CWnd *pParentWnd,
        int nID)
    {
        return yei(d, typeof(BarTender.Managed.Libraries.PrintLanguagesPropertyPage), dwStyle, rect, pParentWnd, nID);
    }

    /// <summary>
    /// Treats d as a window and passes it to anpq.
    /// </summary>
    internal static void
    yel(Microsoft.VisualC.MFC.mp *d)
    {
        anpq((CWnd*)d);
    }

    /// <summary>
    /// new string(char*) copies characters up to the first null, so printerName must be
    /// null-terminated. Returns whether the client-printing API treats that printer as a
    /// print-router client printer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool
    yeq(
        char *printerName)
    {
        string printerName2;

        printerName2 = new string(printerName);
        return ClientPrinting.IsPrintRouterClientPrinter(printerName2);
    }

    /// <summary>
    /// Converts the native GUID with aaer and copies the three null-terminated strings, then sends
    /// the whole output file in a single call. The API's boolean is returned as-is.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool
    yeu(
        char *printerName,
        char *outputFileName,
        char *printJobName,
        _GUID printJobId)
    {
        bool __result;
        Guid printJobId2;
        string printJobName2;
        string outputFileName2;
        string printerName2;

        printJobId2 = aaer(printJobId);
        printJobName2 = new string(printJobName);
        outputFileName2 = new string(outputFileName);
        printerName2 = new string(printerName);
        __result = ClientPrinting.SendClientPrintPrintCode(printerName2, outputFileName2, printJobName2, printJobId2);
        return __result;
    }

    /// <summary>
    /// Same conversions as yeu, but streams the print code and also passes currentPage, so the call
    /// can be made once per page.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool
    yev(
        char *printerName,
        char *outputFileName,
        char *printJobName,
        _GUID printJobId,
        int currentPage)
    {
        bool __result;
        Guid printJobId2;
        string printJobName2;
        string outputFileName2;
        string printerName2;

        printJobId2 = aaer(printJobId);
        printJobName2 = new string(printJobName);
        outputFileName2 = new string(outputFileName);
        printerName2 = new string(printerName);
        __result = ClientPrinting.StreamClientPrintPrintCode(printerName2, outputFileName2, printJobName2, printJobId2, currentPage);
        return __result;
    }

    /// <summary>
    /// printJobId is passed by pointer and dereferenced before aaer converts it. Returns the API's
    /// result for waiting on that job.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool
    yew(
        _GUID *printJobId)
    {
        return ClientPrinting.WaitForPrintJobCompletion(aaer(*printJobId));
    }

    /// <summary>
    /// Converts the GUID and tells the client-printing API that the job is complete.
    /// </summary>
    internal static void
    yex(
        _GUID printJobId)
    {
        ClientPrinting.SetPrintJobComplete(aaer(printJobId));
    }

    /// <summary>
    /// Copies the printer name and returns the paper-source count reported by the client-printing
    /// API.
    /// </summary>
    internal static int
    yez(
        char *printerName)
    {
        string printerName2;

        printerName2 = new string(printerName);
        return ClientPrinting.GetPaperSourceCount(printerName2);
    }

    /// <summary>
    /// Copies the printer name and returns the paper count reported by the client-printing API.
    /// </summary>
    internal static int
    yfd(
        char *printerName)
    {
        string printerName2;

        printerName2 = new string(printerName);
        return ClientPrinting.GetPaperCount(printerName2);
    }

    /// <summary>
    /// Forwards d to yfn.
    /// </summary>
    internal static void
    yfh(std.mu *d)
    {
        yfn(d);
    }

    /// <summary>
    /// Forwards d to yfo.
    /// </summary>
    internal static void
    yfj(std.mt *d)
    {
        yfo(d);
    }

    /// <summary>
    /// Forwards d to yfp.
    /// </summary>
    internal static void
    yfm(std.ms *d)
    {
        yfp(d);
    }

    /// <summary>
    /// Does nothing with the range from _First to _Last.
    /// </summary>
    internal static void
    yfq(std.mu *d, tagPOINT *_First, tagPOINT *_Last)
    {
    }

    /// <summary>
    /// Does nothing with the range from _First to _Last.
    /// </summary>
    internal static void
    yfs(
        std.mt *d,
        short *_First,
        short *_Last)
    {
    }

    internal static tagPOINT *
    ygc(
        std.mv *d,
        ulong _Count)
    {
        tagPOINT *__result;
        void *_Ptr;
        ulong _Size;

        if (_Count > 0x1FFFFFFFFFFFFFFFuL) { xfy(); }
        _Size = 8uL * _Count;
        if (_Size >= 4096uL) 
        {
            _Ptr = xfz(_Size);
        }
        else {
            if (_Size != 0uL) {
                _Ptr = @new(_Size);
            }
            else {
                _Ptr = null;
            }
        }
        __result = (tagPOINT*)_Ptr;
        return __result;
    }

    internal static short *
    ygg(
        std.mw *d,
        ulong _Count)
    {
        short *__result;
        void *_Ptr;
        ulong _Size;

        if (_Count > 0x7FFFFFFFFFFFFFFFuL) { xfy(); }
        _Size = 2uL * _Count;
        if (_Size >= 4096uL) {
            _Ptr = xfz(_Size);
        }
        else {
            if (_Size != 0uL) {
                _Ptr = @new(_Size);
            }
            else {
                _Ptr = null;
            }
        }
        __result = (short*)_Ptr;
        return __result;
    }

    /// <summary>
    /// Same size rules as ygc: 8-byte elements, the same count limit, the same 4096-byte threshold,
    /// and null for a zero count.
    /// </summary>
    internal static ATL.cn *
    ygk(
        std.mx *d,
        ulong _Count)
    {
        ATL.cn *__result;
        void *_Ptr;
        ulong _Size;

        if (_Count > 0x1FFFFFFFFFFFFFFFuL) { xfy(); }
        _Size = 8uL * _Count;
        if (_Size >= 4096uL) {
            _Ptr = xfz(_Size);
        }
        else {
            if (_Size != 0uL) {
                _Ptr = @new(_Size);
            }
            else {
                _Ptr = null;
            }
        }
        __result = (ATL.cn*)_Ptr;
        return __result;
    }

    /// <summary>
    /// Passes the same address to yik twice, viewed as two different types.
    /// </summary>
    internal static void
    yhb(
        std.nb *d
        )
    {
        yik((std.ni*)d, (std.nk*)d);
    }

    /// <summary>
    /// Passes d, reinterpreted as a string object, to anjs.
    /// </summary>
    internal static void
    yhq(std.nc *d)
    {
        anjs((ATL.cn*)d);
    }

    /// <summary>
    /// Returns the same address reinterpreted as another type; no data is read or copied.
    /// </summary>
    internal static std.nk*
    yic(
        std.na *d)
    {
        return (std.nk*)d;
    }

    internal static std.nh*
    yir(
        std.nk *d,
        ulong _Count)
    {
        std.nh *__result;
        void *_Ptr;
        ulong _Size;

        if (_Count > 384307168202282325uL) { xfy(); }
        _Size = 48uL * _Count;
        if (_Size >= 4096uL) {
            _Ptr = xfz(_Size);
        }
        else {
            if (_Size != 0uL) {
                _Ptr = @new(_Size);
            }
            else {
                _Ptr = null;
            }
        }
        __result = (std.nh*)_Ptr;
        return __result;
    }

    /// <summary>
    /// Forwards d, viewed as another type, to yit.
    /// </summary>
    internal static void
    yis(std.np *d)
    {
        yit((std.no*)d);
    }

    /// <summary>
    /// Returns the message map from yjo; d is not read.
    /// </summary>
    internal static AFX_MSGMAP *
    yjn(
        BordersAndShadingPage *d)
    {
        return yjo();
    }

    /// <summary>
    /// Treats the checkbox as a button and passes it to anzi; yjs does the same for radio buttons.
    /// </summary>
    internal static void
    yjr(SCheckBox *d)
    {
        anzi((CButton*)d);
    }

    internal static void
    yjs(SRadioButton *d)
    {
        anzi((CButton*)d);
    }

    /// <summary>
    /// Returns the message map from yls; d is not read.
    /// </summary>
    internal static AFX_MSGMAP *
    ylr(
        AlignmentPage *d)
    {
        return yls();
    }

    /// <summary>
    /// Treats the integer edit as an edit control and passes it to ylx.
    /// </summary>
    internal static void
    ylw(SIntEdit *d)
    {
        ylx((SEdit*)d);
    }

    /// <summary>
    /// Returns false if there is no object editor view, or if the view has no selection manager.
    /// Otherwise returns anzd's answer for that selection manager.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool
    ymy(
        AlignmentPage *d)
    {
        bool __result;
        ObjectEditorView *objectEditorView;
        SelectionManager *selectionManager;

        objectEditorView = anlx();
        if (objectEditorView == null) {
            __result = false;
        }
        else {
            selectionManager = adoj(objectEditorView);
            if (selectionManager != null) {
                __result = anzd(selectionManager);
            }
            else {
                __result = false;
            }
        }
        return __result;
    }

    /// <summary>
    /// Maps integer codes 0 to 5 onto grid view types. Any other code, such as 7 or -1, becomes
    /// Object, the same as 0, so ynp(yno(7)) returns 0 rather than 7.
    /// </summary>
    internal static Seagull.Forms.Controls.GridViewType
    yno(int type)
    {
        switch (type)
        {
            case 0:
                return Seagull.Forms.Controls.GridViewType.Object;
            case 1:
                return Seagull.Forms.Controls.GridViewType.ObjectDuplex;
            case 2:
                return Seagull.Forms.Controls.GridViewType.Row;
            case 3:
                return Seagull.Forms.Controls.GridViewType.Column;
            case 4:
                return Seagull.Forms.Controls.GridViewType.DuplexColumn;
            case 5:
                return Seagull.Forms.Controls.GridViewType.CachedFilePage;
            default:
                return Seagull.Forms.Controls.GridViewType.Object;
        }
    }

    /// <summary>
    /// Inverse of yno. Any enum value not listed returns 0, which yno maps back to Object.
    /// </summary>
    internal static int
    ynp(
        Seagull.Forms.Controls.GridViewType type)
    {
        switch (type)
        {
            case Seagull.Forms.Controls.GridViewType.Object:
                return 0;
            case Seagull.Forms.Controls.GridViewType.ObjectDuplex:
                return 1;
            case Seagull.Forms.Controls.GridViewType.Row:
                return 2;
            case Seagull.Forms.Controls.GridViewType.Column:
                return 3;
            case Seagull.Forms.Controls.GridViewType.DuplexColumn:
                return 4;
            case Seagull.Forms.Controls.GridViewType.CachedFilePage:
                return 5;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Maps the default-data option to codes 0 to 4. An unlisted value returns 2, the PromptUser
    /// code, unlike the grid mapping, which falls back to its first entry.
    /// </summary>
    internal static int
    ynr(
        Seagull.Forms.Controls.DefaultDataSelectionOptionEnum defaultOption)
    {
        switch(defaultOption)
        {
        
            case Seagull.Forms.Controls.DefaultDataSelectionOptionEnum.UseRecordOne:
                return 0;
            case Seagull.Forms.Controls.DefaultDataSelectionOptionEnum.UseDefaultParameter:
                return 1;
            case Seagull.Forms.Controls.DefaultDataSelectionOptionEnum.PromptUser:
                return 2;
            case Seagull.Forms.Controls.DefaultDataSelectionOptionEnum.UseValue:
                return 3;
            case Seagull.Forms.Controls.DefaultDataSelectionOptionEnum.UseBlankValue:
                return 4;
            default:
                return 2;
        }
    }

    /// <summary>
    /// Inverse of ynr. Code 2 and every unknown code return PromptUser, so ynr(yns(9)) yields 2.
    /// </summary>
    internal static Seagull.Forms.Controls.DefaultDataSelectionOptionEnum
    yns(int defaultOption)
    {
        switch (defaultOption)
        {

            case 0:
                return Seagull.Forms.Controls.DefaultDataSelectionOptionEnum.UseRecordOne;
            case 1:
                return Seagull.Forms.Controls.DefaultDataSelectionOptionEnum.UseDefaultParameter;
            case 3:
                return Seagull.Forms.Controls.DefaultDataSelectionOptionEnum.UseValue;
            case 4:
                return Seagull.Forms.Controls.DefaultDataSelectionOptionEnum.UseBlankValue;
            case 2:
            default:
                return Seagull.Forms.Controls.DefaultDataSelectionOptionEnum.PromptUser;
        }
    }

    internal static CObject *
    ynt()
    {
        CObject *__result;
        ColumnInfo *to_construct;
        ColumnInfo *constructed;
        bool completed;

        to_construct = (ColumnInfo*)@new(0x100uL);
        completed = false;
        try
        {
            if (to_construct != null) {
                // If ynx throws, completed stays false.
                constructed = ynx(to_construct);
            }
            else {
                constructed = null;
            }
            completed = true;
        }
        finally
        {
            // Only on the exception path: the raw block is released through xgb, and the exception
            // then propagates to the caller.
            if (!completed) {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&xgb), to_construct);
            }
        }
        __result = (CObject*)constructed;
        return __result;
    }

    /// <summary>
    /// Returns the runtime class from aofp.
    /// </summary>
    internal static CRuntimeClass *
    ynu()
    {
        CRuntimeClass *__result;

        __result = aofp();
        return __result;
    }

    /// <summary>
    /// Treats d as a window and passes it to anpq.
    /// </summary>
    internal static void
    ypt(Microsoft.VisualC.MFC.oj *d)
    {
        anpq((CWnd*)d);
    }

    /// <summary>
    /// A null pObjectData returns false without calling the base-page step aogd. When aogd
    /// succeeds, yqa runs before true is returned; when aogd fails, yqa is skipped.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool
    ypv(
        DropdownListBoxPage *d,
        ObjectData *pObjectData)
    {
        bool __result;

        if (pObjectData == null) {
            __result = false;
        }
        else {
            if (aogd((DataEntryControlPage*)d, pObjectData)) {

                yqa(d);
                __result = true;
            }
            else {
                __result = false;
            }
        }
        return __result;
    }

    /// <summary>
    /// Does nothing with d.
    /// </summary>
    internal static void
    yqb(DropdownListBoxPage *d)
    {
    }

    /// <summary>
    /// Reads the dropdown page's delegate from the handle slot in d. This is the same slot protocol
    /// as ydc, so it needs a handle allocated by yqj.
    /// </summary>
    [SecuritySafeCritical]
    internal static DropdownListBoxPage.delegate_proxy_type
    yqf(ol *d)
    {
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        return (DropdownListBoxPage.delegate_proxy_type)h.Target;
    }

    /// <summary>
    /// Same read as yqf.
    /// </summary>
    [SecuritySafeCritical]
    internal static DropdownListBoxPage.delegate_proxy_type
    yqg(ol *d)
    {
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        return (DropdownListBoxPage.delegate_proxy_type)h.Target;
    }

    /// <summary>
    /// Replaces the target of the existing handle; the handle value in d does not change.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static ol *
    yqh(
        ol *d,
        DropdownListBoxPage.delegate_proxy_type t)
    {
        ol *__result = d;
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        h.Target = t;
        return __result;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot; a later read throws until yqj runs again.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void
    yqi(ol *d)
    {
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        h.Free();
        *(long*)(d) = 0;
    }

    /// <summary>
    /// Stores a new handle with a null target in d; a target is added later through yqh.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static ol *
    yqj(ol *d)
    {
        ol *__result = d;
        IntPtr convert_to_native;

        convert_to_native = (IntPtr)GCHandle.Alloc(null);  // make a GCHandle and get its associated IntPtr
        *(long*)d = (long)convert_to_native.ToPointer();
        return __result;
    }

    /// <summary>
    /// Forwards to the yqk overload that takes a Type, supplying the managed list-box property page
    /// type.
    /// </summary>
    internal static int
    yqk(
        Microsoft.VisualC.MFC.oj *d,
        uint dwStyle,
        tagRECT *rect,
        CWnd *pParentWnd,
        int nID)
    {
        return yqk(d, typeof(BarTender.Managed.ListBoxPropertyPage), dwStyle, rect, pParentWnd, nID);
    }

    /// <summary>
    /// Treats d as a window and passes it to anpq.
    /// </summary>
    internal static void
    yqp(Microsoft.VisualC.MFC.op *d)
    {
        anpq((CWnd*)d);
    }

    /// <summary>
    /// Reads the layout-columns page delegate from the handle slot in d, which must have been
    /// allocated by yrh.
    /// </summary>
    [SecuritySafeCritical]
    internal static LayoutColumnsPage.delegate_proxy_type
    yrd(os *d)
    {
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        return (LayoutColumnsPage.delegate_proxy_type)h.Target;
    }

    /// <summary>
    /// Same read as yrd.
    /// </summary>
    [SecuritySafeCritical]
    internal static LayoutColumnsPage.delegate_proxy_type
    yre(os *d)
    {
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        return (LayoutColumnsPage.delegate_proxy_type)h.Target;
    }

    /// <summary>
    /// Replaces the delegate in place; the handle value in d does not change.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static os *
    yrf(
        os *d,
        LayoutColumnsPage.delegate_proxy_type t)
    {
        os *__result = d;
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        h.Target = t;
        return __result;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void
    yrg(os *d)
    {
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        h.Free();
        *(long*)(d) = 0;
    }

    /// <summary>
    /// Allocates a handle with a null target into d, overwriting the slot.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static os *
    yrh(os *d)
    {
        os *__result = d;
        IntPtr convert_to_native;

        convert_to_native = (IntPtr)GCHandle.Alloc(null);  // make a GCHandle and get its associated IntPtr
        *(long*)d = (long)convert_to_native.ToPointer();
        return __result;
    }

    /// <summary>
    /// Treats d as a window and passes it to anpq.
    /// </summary>
    internal static void
    yrn(Microsoft.VisualC.MFC.oy *d)
    {
        anpq((CWnd*)d);
    }

    /// <summary>
    /// Reads the layout-rows page delegate from the handle slot in d, which must have been
    /// allocated by ysf.
    /// </summary>
    [SecuritySafeCritical]
    internal static LayoutRowsPage.delegate_proxy_type
    ysb(pa *d)
    {
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        return (LayoutRowsPage.delegate_proxy_type)h.Target;
    }

    /// <summary>
    /// Same read as ysb.
    /// </summary>
    [SecuritySafeCritical]
    internal static LayoutRowsPage.delegate_proxy_type
    ysc(pa *d)
    {
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        return (LayoutRowsPage.delegate_proxy_type)h.Target;
    }

    /// <summary>
    /// Replaces the delegate target; d keeps the same handle value.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static pa *
    ysd(
        pa *d,
        LayoutRowsPage.delegate_proxy_type t)
    {
        pa *__result = d;
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        h.Target = t;
        return __result;
    }

    /// <summary>
    /// Frees the handle and writes zero into the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void
    yse(pa *d)
    {
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        h.Free();
        *(long*)(d) = 0;
    }

    /// <summary>
    /// Allocates a handle with a null target into d, overwriting the slot.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static pa *
    ysf(pa *d)
    {
        pa *__result = d;
        IntPtr convert_to_native;

        convert_to_native = (IntPtr)GCHandle.Alloc(null);  // make a GCHandle and get its associated IntPtr
        *(long*)d = (long)convert_to_native.ToPointer();
        return __result;
    }

    /// <summary>
    /// Treats the decimal as a base object and passes it to ankw.
    /// </summary>
    internal static void
    yth(SDecimal *d)
    {
        ankw((SObject*)d);
    }

    /// <summary>
    /// Reads the data-type form delegate from the handle slot in d, which must have been allocated
    /// by ytr.
    /// </summary>
    [SecuritySafeCritical]
    internal static DataSourceDataTypeForm.delegate_proxy_type
    ytn(pd *d)
    {
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        return (DataSourceDataTypeForm.delegate_proxy_type)h.Target;
    }

    /// <summary>
    /// Same read as ytn.
    /// </summary>
    [SecuritySafeCritical]
    internal static DataSourceDataTypeForm.delegate_proxy_type
    yto(pd *d)
    {
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        return (DataSourceDataTypeForm.delegate_proxy_type)h.Target;
    }

    /// <summary>
    /// Replaces the delegate target; d keeps the same handle value.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static pd *
    ytp(
        pd *d,
        DataSourceDataTypeForm.delegate_proxy_type t)
    {
        pd *__result = d;
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        h.Target = t;
        return __result;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void
    ytq(pd *d)
    {
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        h.Free();
        *(long*)(d) = 0;
    }

    /// <summary>
    /// Allocates a handle with a null target into d, overwriting the slot.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static pd *
    ytr(
        pd *d)
    {
        pd *__result = d;
        IntPtr convert_to_native;

        convert_to_native = (IntPtr)GCHandle.Alloc(null);  // make a GCHandle and get its associated IntPtr
        *(long*)d = (long)convert_to_native.ToPointer();
        return __result;
    }

    /// <summary>
    /// VariantClear releases what the variant holds and leaves it empty.
    /// </summary>
    internal static void
    ytu(_variant_t *d)
    {
        VariantClear((tagVARIANT*)d);
    }

    /// <summary>
    /// Calls aojg on the string array with 0 and -1.
    /// </summary>
    internal static void
    ytv(CStringArray *d)
    {
        aojg(d, 0L, -1L);
    }

    /// <summary>
    /// Returns the result of DeleteFileW unchanged: nonzero on success, zero on failure.
    /// </summary>
    internal static int
    DeleteFile(char *lpFileName)
    {
        return DeleteFileW(lpFileName);
    }

    /// <summary>
    /// Treats d as a window and passes it to anpq.
    /// </summary>
    internal static void
    yty(Microsoft.VisualC.MFC.pg *d)
    {
        anpq((CWnd*)d);
    }

    /// <summary>
    /// Returns false whatever the state of d.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool
    yuh(DynamicLayoutPage *d)
    {
        return false;
    }

    /// <summary>
    /// Reads the dynamic-layout page delegate from the handle slot in d, which must have been
    /// allocated by yup.
    /// </summary>
    [SecuritySafeCritical]
    internal static DynamicLayoutPage.delegate_proxy_type
    yul(pi *d)
    {
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        return (DynamicLayoutPage.delegate_proxy_type)h.Target;
    }

    /// <summary>
    /// Same read as yul.
    /// </summary>
    [SecuritySafeCritical]
    internal static DynamicLayoutPage.delegate_proxy_type
    yum(pi *d)
    {
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        return (DynamicLayoutPage.delegate_proxy_type)h.Target;
    }

    /// <summary>
    /// Replaces the delegate target; d keeps the same handle value.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static pi *
    yun(
        pi *d,
        DynamicLayoutPage.delegate_proxy_type t)
    {
        pi *__result = d;
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        h.Target = t;
        return __result;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void
    yuo(pi *d)
    {
        IntPtr hset_fromUnmanaged;
        GCHandle h;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        h = (GCHandle)hset_fromUnmanaged;
        h.Free();
        *(long*)(d) = 0;
    }

    /// <summary>
    /// Allocates a handle with a null target into d, overwriting the slot.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static pi *
    yup(
        pi *d)
    {
        pi *__result = d;
        IntPtr convert_to_native;

        convert_to_native = (IntPtr)GCHandle.Alloc(null);  // make a GCHandle and get its associated IntPtr
        *(long *)d = (long)convert_to_native.ToPointer();
        return __result;
    }

    /// <summary>
    /// Returns the message map from yuw; d is not read.
    /// </summary>
    internal static AFX_MSGMAP*
    yuv(
        AutoFitPage* d)
    {
        return yuw();
    }

    /// <summary>
    /// Reduces aoko's result to 0 or 1: any nonzero result, for example 5, becomes 1.
    /// </summary>
    internal static int
    yvj(
        AutoFitPage *d,
        [MarshalAs(UnmanagedType.U1)] bool onOK)
    {
        int __result;

        if (aoko((ModifyPropertyPage*)d, onOK) != 0) {
            __result = 1;
        }
        else {
            __result = 0;
        }
        return __result;
    }

    /// <summary>
    /// A null pTextData returns 0. When aomp reports false, the result is 1 without looking at
    /// auto-fit data. Otherwise the result is 1 only if the auto-fit data exists and aomr accepts
    /// it.
    /// </summary>
    internal static int
    yvk(
        AutoFitPage *d,
        TextData *pTextData)
    {
        int __result;
        AutoFitData *autoFitData;

        if (pTextData == null) {
            __result = 0;
        }
        else {
            if (!aomp(pTextData)) {
                __result = 1;
            }
            else {
                autoFitData = aokj(pTextData);
                if (autoFitData == null) {
                    __result = 0;
                }
                else {
                    if (!aomr(autoFitData)) {
                        __result = 0;
                    }
                    else {
                        __result = 1;
                    }
                }
            }
        }
        return __result;
    }

    /// <summary>
    /// Returns the message map from yxc; d is not read.
    /// </summary>
    internal static AFX_MSGMAP *
    yxb(
        BackgroundColorPage *d)
    {
        return yxc();
    }

    /// <summary>
    /// Calls yxo with true.
    /// </summary>
    internal static void
    yxn(
        BackgroundColorPage *d)
    {
        yxo(d, true);
    }

    /// <summary>
    /// Returns the message map from yyk; d is not read.
    /// </summary>
    internal static AFX_MSGMAP *
    yyj(
        BackgroundDesignTemplatePage *d)
    {
        return yyk();
    }

    /// <summary>
    /// Calls the base picture-page step zdj with true; zch makes the same call with false.
    /// </summary>
    internal static void
    yyw(
        BackgroundDesignTemplatePage *d)
    {
        zdj((BackgroundPicturePageBase*)d, true);
    }

    /// <summary>
    /// Returns the message map from yzb; d is not read.
    /// </summary>
    internal static AFX_MSGMAP *
    yza(
        BackgroundImageProcessingDialog *d)
    {
        return yzb();
    }

    /// <summary>
    /// Returns false whatever the state of d.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool
    yzp(
        PageSetupPage *d)
    {
        return false;
    }

    /// <summary>
    /// Returns the message map from zac; d is not read.
    /// </summary>
    internal static AFX_MSGMAP *
     zab(BackgroundPage* d)
    {
        return zac();
    }

    /// <summary>
    /// Returns the message map from zbm; d is not read.
    /// </summary>
    internal static AFX_MSGMAP *
    zbl(
        BackgroundPicturePage *d)
    {
        return zbm();
    }

    /// <summary>
    /// Treats the file-name edit as a path edit and passes it to aorj.
    /// </summary>
    internal static void
    zbp(
        SEditFileName *d)
    {
        aorj((SEditPath*)d);
    }

    /// <summary>
    /// Calls the base picture-page step zdj with false.
    /// </summary>
    internal static void
    zch(BackgroundPicturePage *d)
    {
        zdj((BackgroundPicturePageBase*)d, false);
    }

    /// <summary>
    /// Runs the page's own zcj step before the base-class zdl step.
    /// </summary>
    internal static void
    zcl(BackgroundPicturePage *d)
    {
        zcj(d);
        zdl((BackgroundPicturePageBase*)d);
    }

    /// <summary>
    /// Stores the parent window pointer in the first 8 bytes of the browser.
    /// </summary>
    internal static void
    zec(
        BarcodeBrowser *d,
        CWnd *pParentWnd)
    {
        *(long*)d = (long)pParentWnd;
    }

    /// <summary>
    /// Forwards to the regular barcode page's ageh.
    /// </summary>
    internal static void
    zeh(BCFullASCIIPage *d)
    {
        ageh((BCRegularPage*)d);
    }

    /// <summary>
    /// Forwards to the data-matrix page's zei.
    /// </summary>
    internal static void
    zej(BCGS1DatamatrixPage *d)
    {
        zei((BCDatamatrixPage*)d);
    }

    /// <summary>
    /// Forwards to the postal page's ahma.
    /// </summary>
    internal static void
    zep(BCUSPSPlanetPage *d)
    {
        ahma((BCPostalPage*)d);
    }

    /// <summary>
    /// Forwards to the postal page's ahma.
    /// </summary>
    internal static void
    zeq(BCCEPNetPage *d)
    {
        ahma((BCPostalPage*)d);
    }

    /// <summary>
    /// Forwards to the QR-code page's zem.
    /// </summary>
    internal static void
    zet(BCGS1QrcodePage *d)
    {
        zem((BCQrcodePage*)d);
    }

    /// <summary>
    /// Looks up the child control with ID 6248 and passes 0 to anpi for it. If the control does not
    /// exist, nothing happens.
    /// </summary>
    internal static void
    zfw(BCSingaporePostPage *d)
    {
        CWnd *dlgItem;

        dlgItem = anpk((CWnd*)d, 6248);
        if (dlgItem != null) {
            anpi(dlgItem, 0);
        }
    }

    /// <summary>
    /// Returns d unchanged.
    /// </summary>
    internal static CharacterFilterTransformFormBridge *
    zgg(
        CharacterFilterTransformFormBridge *d)
    {
        return d;
    }

    /// <summary>
    /// Does nothing with d.
    /// </summary>
    internal static void
    zgh(
        CharacterFilterTransformFormBridge *d)
    {
    }

    /// <summary>
    /// Reads the character-filter form from the handle slot in d; a zeroed slot makes the GCHandle
    /// conversion throw.
    /// </summary>
    [SecuritySafeCritical]
    internal static Seagull.Transforms.Configuration.CharacterFilterTransformForm
    zgj(
        qh *d)
    {
        GCHandle f;
        IntPtr hset_fromUnmanaged;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        f = (GCHandle)hset_fromUnmanaged;
        return (Seagull.Transforms.Configuration.CharacterFilterTransformForm)f.Target;
    }

    /// <summary>
    /// Frees the form's handle and zeroes the slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void
    zgk(qh *d)
    {
        GCHandle f;
        IntPtr hset_fromUnmanaged;

        hset_fromUnmanaged = new IntPtr(*(long*)d);
        f = (GCHandle)hset_fromUnmanaged;
        f.Free();
        *(long*)(d) = 0;
    }

    /// <summary>
    /// Returns the message map from zgo; d is not read.
    /// </summary>
    internal static AFX_MSGMAP *
    zgn(
        BorderPage *d)
    {
        return zgo();
    }

    /// <summary>
    /// Returns d unchanged.
    /// </summary>
    internal static ClipArtBrowser *
    zho(
        ClipArtBrowser *d)
    {
        return d;
    }

    /// <summary>
    /// Does nothing with d.
    /// </summary>
    internal static void
    zhp(
        ClipArtBrowser *d)
    {
    }

    /// <summary>
    /// When zmz returns a singleton, the value that apaf points to is passed to CompleteLogging,
    /// and aozu then runs on the singleton. When zmz returns null, nothing happens.
    /// </summary>
    internal static void
    zig()
    {
        XMLReturnPrintDataSingleton *xMLReturnPrintDataSingleton;

        xMLReturnPrintDataSingleton = zmz();
        if (xMLReturnPrintDataSingleton != null) {
            SMsgDataServices.CompleteLogging(*apaf(xMLReturnPrintDataSingleton));
            aozu(xMLReturnPrintDataSingleton);
        }
    }

    /// <summary>
    /// Gives the same help path string to both help utilities, the managed one through its
    /// initializer and the framework one through its property.
    /// </summary>
    internal static void
    zik(char *helpPath)
    {
        string helpPath2;

        helpPath2 = new string(helpPath);
        BarTender.Managed.HelpUtility.InitializeHelpPath(helpPath2);
        Seagull.Framework.Utility.HelpUtility.HelpPath = helpPath2;
    }

    /// <summary>
    /// Updates the UI culture before configuring text rendering.
    /// </summary>
    internal static void
    zil()
    {
        CultureSupport.UpdateCurrentUICulture();
        try
        {
            // SetCompatibleTextRenderingDefault throws InvalidOperationException once any window
            // has been created. Swallowing the exception lets this run after windows already
            // exist.
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
        }
        catch (Exception)
        {
        };
    }

    /// <summary>
    /// Returns the current Windows identity. WindowsIdentity is IDisposable, so the caller owns the
    /// returned object.
    /// </summary>
    internal static WindowsIdentity
    zim()
    {
        WindowsIdentity __result;

        __result = WindowsIdentity.GetCurrent();
        return __result;
    }

    /// <summary>
    /// Sets up binding redirects for the current application domain.
    /// </summary>
    internal static void
    zis()
    {
        DllBindingRedirectsHelper.InitializeForAppDomain();
    }

    /// <summary>
    /// Calls ReleaseResource on the security utility.
    /// </summary>
    internal static void
    ziu()
    {
        Seagull.Security.Utility.ReleaseResource();
    }

    /// <summary>
    /// Passes the raw printer-name pointer and the spooler ID on to the job-events monitor.
    /// </summary>
    internal static void
    ziv(
        char *printerName,
        uint spoolerId)
    {
        JobEventsMonitor.Initialize(printerName, spoolerId);
    }

    /// <summary>
    /// Resets the job-events monitor.
    /// </summary>
    internal static void
    ziw()
    {
        JobEventsMonitor.Reset();
    }

    /// <summary>
    /// Reports whether the monitor is initialized now; ziy reports whether it was initialized at
    /// some point.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool
    zix()
    {
        return JobEventsMonitor.IsInitialized();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool
    ziy()
    {
        return JobEventsMonitor.WasInitialized();
    }

    /// <summary>
    /// Reports whether the monitored job has completed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool
    ziz()
    {
        return JobEventsMonitor.IsCompleted();
    }

    /// <summary>
    /// Returns the raw OS handle of the monitor's completion event. DangerousGetHandle adds no
    /// reference, so the handle stays valid only while the monitor's wait handle is alive.
    /// </summary>
    internal static void *
    zja()
    {
        void *__result;
        IntPtr completedEvent;

        completedEvent = JobEventsMonitor.CompletedEvent.SafeWaitHandle.DangerousGetHandle();
        __result = completedEvent.ToPointer();
        return __result;
    }

    /// <summary>
    /// Each status string is copied into unmanaged memory, passed to anjc, and then freed.
    /// StringToHGlobalUni returns IntPtr.Zero for a null string, which is why each free is guarded.
    /// </summary>
    internal static void
    zjb(
        ATL.cn *sJobStatus,
        ATL.cn *sJobDescription)
    {
        IntPtr convert_to_native;
        IntPtr convert_to_native2;

        convert_to_native = Marshal.StringToHGlobalUni(JobEventsMonitor.LastStatus);
        anjc(sJobStatus, (char*)convert_to_native.ToPointer());
        if (convert_to_native != IntPtr.Zero) {

            Marshal.FreeHGlobal(convert_to_native);
        }
        convert_to_native2 = Marshal.StringToHGlobalUni(JobEventsMonitor.LastStatusDescription);
        anjc(sJobDescription, (char*)convert_to_native2.ToPointer());
        if (convert_to_native2 != IntPtr.Zero) {

            Marshal.FreeHGlobal(convert_to_native2);
        }
    }

    /// <summary>
    /// Reports whether message-data services are enabled.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool
    zjc()
    {
        return SMsgDataServices.IsEnabled();
    }
}
