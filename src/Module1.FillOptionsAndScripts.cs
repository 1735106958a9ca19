/*
 * Bridges native MFC pages and controls to managed objects, mostly through thin wrappers that pass
 * the native pointer on to another helper. Managed objects are reached through a pointer-sized
 * slot that holds a GCHandle value. The slot is used in a fixed order: allocate it with a null
 * target, set the target, read it as often as needed, then free it and zero it. The fill options
 * bridge keeps its managed form in such a slot at the start of a 560-byte block, and
 * BtFillOptionsForm stores the address of that block in its first field. The remaining helpers
 * create, destroy and query color picker buttons, script editor pieces, scale and RFID pages, and
 * rich text views.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC.MFC;

internal partial class Module1
{
    /// <summary>
    /// Passes the page straight to ajpv and does no work of its own.
    /// </summary>
    internal static unsafe void ajpu(PositionPage* d)
    {
        ajpv(d);
    }

    /// <summary>
    /// The U1 marshalling sends the bool across the native boundary as a single byte, and onOK is
    /// passed to ajqb unchanged.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ajrc(PositionPage* d, [MarshalAs(UnmanagedType.U1)] bool onOK )
    {
        return ajqb(d, onOK);
    }

    /// <summary>
    /// The page pointer is never read, so ajrl returns the same map for every BoxOptionsPage
    /// instance.
    /// </summary>
    internal static unsafe AFX_MSGMAP* ajrk(BoxOptionsPage* d)
    {
        return ajrl();
    }

    /// <summary>
    /// Wraps the raw window handle in a WindowWrapper so the managed form can use it as its parent
    /// control.
    /// </summary>
    internal static unsafe void ajsh(BtFillOptionsPageManaged* d, HWND__* parentControl )
    {
        var fillOptionsForm = ajsp((FillOptionsFormHandle*)d);
        fillOptionsForm.ParentControl = new Seagull.Framework.Utility.WindowWrapper((IntPtr)parentControl);
    }

    /// <summary>
    /// new string(char*) copies the native text, so later changes to the CString do not reach the
    /// form's NoColorText.
    /// </summary>
    internal static unsafe void ajsi(BtFillOptionsPageManaged* d, ATL.CString* text )
    {
        var fillOptionsForm = ajsp((FillOptionsFormHandle*)d);
        fillOptionsForm.NoColorText = new string(anjt((ATL.CSimpleString*)text));
    }

    /// <summary>
    /// Shows the form modally, owned by the wrapped parent window. It returns true only for
    /// DialogResult.OK, so Cancel or any other result gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ajsj(BtFillOptionsPageManaged* d, HWND__* parent )
    {
        var fillOptionsForm = ajsp((FillOptionsFormHandle*)d);
        return ((System.Windows.Forms.Form)fillOptionsForm).ShowDialog(new Seagull.Framework.Utility.WindowWrapper((IntPtr)parent)) == System.Windows.Forms.DialogResult.OK;
    }

    /// <summary>
    /// The form keeps the delegate reference it is given here, which also keeps the delegate alive
    /// while the form holds it.
    /// </summary>
    internal static unsafe void ajsk(BtFillOptionsPageManaged* d, BarTender.Managed.FillOptions.DelegateShowColorDropDown callback )
    {
        ajsp((FillOptionsFormHandle*)d).ShowColorDropDownCallback = callback;
    }

    internal static unsafe void ajsl(BtFillOptionsPageManaged* d, [MarshalAs(UnmanagedType.U1)] bool bShowDatasourceHyperlink )
    {
        ajsp((FillOptionsFormHandle*)d).ShowDataSourceHyperlink = bShowDatasourceHyperlink;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ajso(BtFillOptionsPageManaged* d)
    {
        // True only when Mode equals the FillMode value numbered 0. Any other mode returns false.
        return ajsp((FillOptionsFormHandle*)d).Mode == (BarTender.Managed.FillOptions.FillOptionsForm.FillMode)0;
    }

    /// <summary>
    /// Reads the slot's long as a GCHandle and casts its target to FillOptionsForm. A zeroed slot
    /// makes GCHandle throw InvalidOperationException. After ajss and before ajsq, the target is
    /// null, so this returns null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe BarTender.Managed.FillOptions.FillOptionsForm ajsp(FillOptionsFormHandle* d)
    {
        return (BarTender.Managed.FillOptions.FillOptionsForm)((GCHandle)(IntPtr)(*(long*)d)).Target;
    }

    /// <summary>
    /// GCHandle is a struct copy, but setting Target writes into the runtime handle table, so every
    /// later read of the same slot sees t. Returns d so the call can be chained.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe FillOptionsFormHandle* ajsq(FillOptionsFormHandle* d, BarTender.Managed.FillOptions.FillOptionsForm t )
    {
        GCHandle handle = (GCHandle)(IntPtr)(*(long*)d);
        handle.Target = t;
        return d;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot, which ends the managed object's rooting. Any later
    /// read or free of the slot throws instead of reaching a released handle, so this must run once
    /// for each ajss.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ajsr(FillOptionsFormHandle* d)
    {
        GCHandle handle = (GCHandle)(IntPtr)(*(long*)d);

        handle.Free();
        *(long*)d = 0L;
    }

    /// <summary>
    /// Stores a new normal handle with a null target. Whatever the slot held before is overwritten
    /// without being freed, so this belongs on an empty slot only.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe FillOptionsFormHandle* ajss(FillOptionsFormHandle* d)
    {
       (*(long*)d) = (long)(IntPtr)GCHandle.Alloc(null);
        return d;
    }

    internal static unsafe AFX_MSGMAP* ajtc(CircleOptionsPage* d)
    {
        return ajtd();
    }

    /// <summary>
    /// Both list types are cast to CPtrList and passed to anvg, which relies on each one starting
    /// with a CPtrList layout.
    /// </summary>
    internal static unsafe void ajum(PointXYArrayCollection* d)
    {
        anvg((CPtrList*)d);
    }

    internal static unsafe void ajun(PointXYArrayStack* d)
    {
        anvg((CPtrList*)d);
    }

    internal static unsafe AFX_MSGMAP* ajvm(LineOptionsPage* d)
    {
        return ajvn();
    }

    internal static unsafe void ajvq(LineCapComboBox* d)
    {
        ycl((SComboBox*)d);
    }

    /// <summary>
    /// Asks anlx for the current object editor view. When there is none, nothing happens and
    /// pObjectData is ignored.
    /// </summary>
    internal static unsafe void ajvs(LineOptionsPage* d, ObjectData* pObjectData )
    {
        var pObjectEditorView = anlx();
        if (pObjectEditorView != null) {
            ajvt(d, pObjectEditorView, pObjectData);
        }
    }

    internal static unsafe AFX_MSGMAP* ajww(ModifyRFIDPage* d)
    {
        return ajwx();
    }

    internal static unsafe void ajxa(RFIDEncoderPageControl* d)
    {
        anpq((CWnd*)d);
    }

    /// <summary>
    /// Works like ajsp, but on a slot whose target is the RFID encoder properties object.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe BarTender.Managed.RFID.RFIDEncoderProperties ajye(RFIDEncoderPropertiesHandle* d)
    {
        return (BarTender.Managed.RFID.RFIDEncoderProperties)((GCHandle)(IntPtr)(*(long*)d)).Target;
    }

    /// <summary>
    /// Performs exactly the same read as ajye.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe BarTender.Managed.RFID.RFIDEncoderProperties ajyf(RFIDEncoderPropertiesHandle* d)
    {
        return (BarTender.Managed.RFID.RFIDEncoderProperties)((GCHandle)(IntPtr)(*(long*)d)).Target;
    }

    /// <summary>
    /// Replaces the RFID slot's target in the shared handle table and returns d.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe RFIDEncoderPropertiesHandle* ajyg(RFIDEncoderPropertiesHandle* d, BarTender.Managed.RFID.RFIDEncoderProperties t )
    {
        GCHandle handle = (GCHandle)(IntPtr)(*(long*)d);
        handle.Target = t;
        return d;
    }

    /// <summary>
    /// Frees and zeroes the RFID slot. It pairs with one call to ajyi.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void ajyh(RFIDEncoderPropertiesHandle* d)
    {
        GCHandle handle = (GCHandle)(IntPtr)(*(long*)d);

        handle.Free();
        *(long*)d = 0L;
    }

    /// <summary>
    /// Allocates the RFID slot with a null target. A previous handle in the slot is overwritten,
    /// not freed.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe RFIDEncoderPropertiesHandle* ajyi(RFIDEncoderPropertiesHandle* d)
    {
       (*(long*)d) = (long)(IntPtr)GCHandle.Alloc(null);
        return d;
    }

    /// <summary>
    /// Supplies the managed RFIDEncoderPropertyPage type to the longer overload and returns that
    /// overload's result unchanged.
    /// </summary>
    internal static unsafe int ajyl(RFIDEncoderPageControl* d, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, int nID )
    {
        return ajyl(d, typeof(BarTender.Managed.RFID.RFIDEncoderPropertyPage), dwStyle, rect, pParentWnd, nID);
    }

    internal static unsafe AFX_MSGMAP* ajyr(ShapeOptionsPage* d)
    {
        return ajys();
    }

    internal static unsafe AFX_MSGMAP* akaf(BarcodePage* d)
    {
        return akag();
    }

    /// <summary>
    /// Looks up the child control with id 5320. If the page has no such child, enable is dropped
    /// and nothing fails.
    /// </summary>
    internal static unsafe void akbp(BarcodePage* d, int enable )
    {
        var radioButton = anpk((CWnd*)d, 5320);
        if (radioButton != null)
        {
            anzr(radioButton, enable);
        }
    }

    /// <summary>
    /// Ignores wParam and lParam, calls anxj on the page with true, and always returns 1.
    /// </summary>
    internal static unsafe long akbw(BarcodePage* d, ulong wParam, long lParam )
    {
        anxj((ModifyPropertyPage*)d, true);
        return 1L;
    }

    internal static unsafe AFX_MSGMAP* akdg(DialogPage* d)
    {
        return akdh();
    }

    internal static unsafe void akeb(DialogPage* d)
    {
        aopj((CPropertyPage*)d);
    }

    /// <summary>
    /// akfb runs only after aogd accepts pObjectData. If aogd returns false, the method returns
    /// false before akfb is called.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool akey(ListBoxPage* d, ObjectData* pObjectData )
    {
        if (!aogd((DataEntryControlPage*)d, pObjectData))
        {
            return false;
        }
        akfb(d);
        return true;
    }

    /// <summary>
    /// Reads the slot as a GCHandle and returns its target as the ListBoxPage delegate proxy, or
    /// null while no target is set.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe ListBoxPage.delegate_proxy_type akfi(ListBoxDelegateHandle* d)
    {
        return (ListBoxPage.delegate_proxy_type)((GCHandle)(IntPtr)(*(long*)d)).Target;
    }

    /// <summary>
    /// Performs exactly the same read as akfi.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe ListBoxPage.delegate_proxy_type akfj(ListBoxDelegateHandle* d)
    {
        return (ListBoxPage.delegate_proxy_type)((GCHandle)(IntPtr)(*(long*)d)).Target;
    }

    /// <summary>
    /// Sets the delegate proxy as the slot's target and returns d.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ListBoxDelegateHandle* akfk(ListBoxDelegateHandle* d, ListBoxPage.delegate_proxy_type t )
    {
        GCHandle handle = (GCHandle)(IntPtr)(*(long*)d);
        handle.Target = t;
        return d;
    }

    /// <summary>
    /// Frees and zeroes the delegate slot, so the proxy is no longer rooted by it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void akfl(ListBoxDelegateHandle* d)
    {
        GCHandle handle = (GCHandle)(IntPtr)(*(long*)d);

        handle.Free();
        *(long*)d = 0L;
    }

    /// <summary>
    /// Creates the delegate slot with a null target, overwriting any prior handle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ListBoxDelegateHandle* akfm(ListBoxDelegateHandle* d)
    {
       (*(long*)d) = (long)(IntPtr)GCHandle.Alloc(null);
        return d;
    }

    internal static unsafe AFX_MSGMAP* akga(ScalePage* d)
    {
        return akgb();
    }

    internal static unsafe void akge(ScalePageControl* d)
    {
        anpq((CWnd*)d);
    }

    /// <summary>
    /// The trial feature check runs only when aoyy succeeds. If aoyy returns false, the method
    /// returns false without calling anka. Otherwise the result is anka's answer for the Scales
    /// feature, called with 1U and 0U.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool akgy()
    {
        var result = aoyy(false, SSecurityCenterSupport.InteractiveType.ApiDefault, true);
        if (!result)
        {
            return false;
        }
        return anka(TrialFeaturesManager.FeatureId.Scales, 1U, 0U);
    }

    /// <summary>
    /// bShow and nStatus are not read. Every call runs akgn and then akgh, in that order.
    /// </summary>
    internal static unsafe void akhk(ScalePage* d, int bShow, uint nStatus )
    {
        akgn(d);
        akgh(d);
    }

    /// <summary>
    /// Returns the slot's target as a ScaleModelsDepot, or null while no target has been set.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Seagull.Scales.Configuration.ScaleModelsDepot akhl(ScaleModelsDepotHandle* d)
    {
        return (Seagull.Scales.Configuration.ScaleModelsDepot)((GCHandle)(IntPtr)(*(long*)d)).Target;
    }

    /// <summary>
    /// Performs exactly the same read as akhl.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Seagull.Scales.Configuration.ScaleModelsDepot akhm(ScaleModelsDepotHandle* d)
    {
        return (Seagull.Scales.Configuration.ScaleModelsDepot)((GCHandle)(IntPtr)(*(long*)d)).Target;
    }

    /// <summary>
    /// Sets the depot as the slot's target and returns d for chaining.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ScaleModelsDepotHandle* akhn(ScaleModelsDepotHandle* d, Seagull.Scales.Configuration.ScaleModelsDepot t )
    {
        GCHandle handle = (GCHandle)(IntPtr)(*(long*)d);
        handle.Target = t;
        return d;
    }

    /// <summary>
    /// Frees and zeroes the depot slot. It pairs with akhp.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void akho(ScaleModelsDepotHandle* d)
    {
        GCHandle handle = (GCHandle)(IntPtr)(*(long*)d);

        handle.Free();
        *(long*)d = 0L;
    }

    /// <summary>
    /// Allocates the depot slot with a null target and overwrites any existing value.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe ScaleModelsDepotHandle* akhp(ScaleModelsDepotHandle* d)
    {
       (*(long*)d) = (long)(IntPtr)GCHandle.Alloc(null);
        return d;
    }

    /// <summary>
    /// Returns the slot's target as a ScalesDepot. A zeroed slot makes GCHandle throw.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Seagull.Scales.Configuration.ScalesDepot akhq(ScalesDepotHandle* d)
    {
        return (Seagull.Scales.Configuration.ScalesDepot)((GCHandle)(IntPtr)(*(long*)d)).Target;
    }

    /// <summary>
    /// Performs exactly the same read as akhq.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Seagull.Scales.Configuration.ScalesDepot akhr(ScalesDepotHandle* d)
    {
        return (Seagull.Scales.Configuration.ScalesDepot)((GCHandle)(IntPtr)(*(long*)d)).Target;
    }

    /// <summary>
    /// Sets the ScalesDepot target and returns d.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ScalesDepotHandle* akhs(ScalesDepotHandle* d, Seagull.Scales.Configuration.ScalesDepot t )
    {
        GCHandle handle = (GCHandle)(IntPtr)(*(long*)d);
        handle.Target = t;
        return d;
    }

    /// <summary>
    /// Frees the ScalesDepot handle and clears the slot to zero.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void akht(ScalesDepotHandle* d)
    {
        GCHandle handle = (GCHandle)(IntPtr)(*(long*)d);

        handle.Free();
        *(long*)d = 0L;
    }

    /// <summary>
    /// Stores a fresh null-target handle in the ScalesDepot slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe ScalesDepotHandle* akhu(ScalesDepotHandle* d)
    {
       (*(long*)d) = (long)(IntPtr)GCHandle.Alloc(null);
        return d;
    }

    /// <summary>
    /// Returns the ScaleSettings target, or null before akhw sets one.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Seagull.Scales.Configuration.ScaleSettings akhv(ScaleSettingsHandle* d)
    {
        return (Seagull.Scales.Configuration.ScaleSettings)((GCHandle)(IntPtr)(*(long*)d)).Target;
    }

    /// <summary>
    /// Sets the ScaleSettings target through the shared handle table and returns d.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ScaleSettingsHandle* akhw(ScaleSettingsHandle* d, Seagull.Scales.Configuration.ScaleSettings t )
    {
        GCHandle handle = (GCHandle)(IntPtr)(*(long*)d);
        handle.Target = t;
        return d;
    }

    /// <summary>
    /// Frees and zeroes the ScaleSettings slot. It pairs with akhy.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void akhx(ScaleSettingsHandle* d)
    {
        GCHandle handle = (GCHandle)(IntPtr)(*(long*)d);

        handle.Free();
        *(long*)d = 0L;
    }

    /// <summary>
    /// Stores a fresh null-target handle in the ScaleSettings slot.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ScaleSettingsHandle* akhy(ScaleSettingsHandle* d)
    {
       (*(long*)d) = (long)(IntPtr)GCHandle.Alloc(null);
        return d;
    }

    /// <summary>
    /// Supplies the managed BtImageBox type to the longer overload and returns that overload's
    /// result.
    /// </summary>
    internal static unsafe int akir(ScaleSettingsPage* d, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, int nID )
    {
        return akir(d, typeof(BarTender.Managed.BtImageBox), dwStyle, rect, pParentWnd, nID);
    }

    internal static unsafe void akit(ScaleSettingsPage* d)
    {
        anpq((CWnd*)d);
    }

    /// <summary>
    /// Allocates 560 raw bytes and builds the managed page in them with ajsf. If ajsf throws,
    /// objectCreated stays false, so the finally block releases the raw block and the exception
    /// continues upward. If the allocation returns null, ajsf is skipped and d stores null. On
    /// success, the first eight bytes of d hold the address ajsf returned.
    /// </summary>
    internal static unsafe BtFillOptionsForm* akiv(BtFillOptionsForm* d)
    {
        var managedPageImpl = (BtFillOptionsPageManaged*)@new(560UL);
        BtFillOptionsPageManaged* result;
        bool objectCreated = false;
        try
        {
            if (managedPageImpl != null)
            {
                result = ajsf(managedPageImpl);
                objectCreated = true;
            }
            else 
            {
                result = null;
                objectCreated = true;
            }
        }
        finally
        {
            if (!objectCreated)
            {
                @delete(managedPageImpl, 560UL);
            }
        }
        (*(long*)d) = (long)result;
        return d;
    }

    /// <summary>
    /// Runs ajsg before releasing the 560 bytes, the same size akiv allocated. A null impl is
    /// skipped. The field in d is not cleared.
    /// </summary>
    internal static unsafe void akiw(BtFillOptionsForm* d)
    {
        var impl = *(BtFillOptionsPageManaged**)d;
        if (impl != null)
        {
            ajsg(impl);
            @delete(impl, 560UL);
        }
    }

    /// <summary>
    /// Steps run in order: the fill data, then the hyperlink flag, then the color drop-down
    /// callback. The native function pointer teu is wrapped as a managed delegate, which the form
    /// holds through ajsk.
    /// </summary>
    internal static unsafe void akix(BtFillOptionsForm* d, FillStyleData* fillStyleData, [MarshalAs(UnmanagedType.U1)] bool bShowDatasourceHyperlink )
    {
        ajsm(*(BtFillOptionsPageManaged**)d, fillStyleData);
        ajsl(*(BtFillOptionsPageManaged**)d, bShowDatasourceHyperlink);
        var showColorDropDown = (BarTender.Managed.FillOptions.DelegateShowColorDropDown)Marshal.GetDelegateForFunctionPointer(new IntPtr((void*)teu), typeof(BarTender.Managed.FillOptions.DelegateShowColorDropDown));
        ajsk(*(BtFillOptionsPageManaged**)d, showColorDropDown);
    }

    /// <summary>
    /// This and the following forwarders read the impl pointer that akiv stored, so they belong
    /// between a successful akiv and akiw.
    /// </summary>
    internal static unsafe void akiy(BtFillOptionsForm* d, HWND__* parentControl )
    {
        ajsh(*(BtFillOptionsPageManaged**)d, parentControl);
    }

    internal static unsafe void akiz(BtFillOptionsForm* d, ATL.CString* text )
    {
        ajsi(*(BtFillOptionsPageManaged**)d, text);
    }

    /// <summary>
    /// Returns the FillStyleData pointer produced by ajsn for the managed page.
    /// </summary>
    internal static unsafe FillStyleData* akja(BtFillOptionsForm* d)
    {
        return ajsn(*(BtFillOptionsPageManaged**)d);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool akjb(BtFillOptionsForm* d, HWND__* parent )
    {
        return ajsj(*(BtFillOptionsPageManaged**)d, parent);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool akjc(BtFillOptionsForm* d)
    {
        return ajso(*(BtFillOptionsPageManaged**)d);
    }

    /// <summary>
    /// Allocates 840 bytes and constructs a ColorPickerButton in them with akjr, passing false. If
    /// akjr throws, xgb releases the block. A null allocation returns null, and success returns the
    /// button as a CObject pointer.
    /// </summary>
    internal static unsafe CObject* akjm()
    {
        var colorPickerButton = (ColorPickerButton*)@new(840UL);
        ColorPickerButton* result;
        bool objectCreated = false;
        try
        {
            if (colorPickerButton != null)
            {
                result = akjr(colorPickerButton, false);
                objectCreated = true;
            }
            else 
            {
                result = null;
                objectCreated = true;
            }
        }
        finally
        {
            if (!objectCreated)
            {
                xgb(colorPickerButton);
            }
        }
        {
            return (CObject*)result;
        }
    }

    /// <summary>
    /// Returns the runtime class from aulm and takes no instance.
    /// </summary>
    internal static unsafe CRuntimeClass* akjn()
    {
        return aulm();
    }

    internal static unsafe AFX_MSGMAP* akjp(ColorPickerButton* d)
    {
        return akjq();
    }

    internal static unsafe void akjw(ColorPickerButton* d, ColorData* color )
    {
        akkx(d, color);
    }

    internal static unsafe void akjx(ColorPickerButton* d)
    {
        akkb(d);
    }

    internal static unsafe void akjy(ColorPickerButton* d)
    {
        akkc(d);
    }

    /// <summary>
    /// When anxq returns -1, this returns -1 without calling akkl, which fails creation. Otherwise
    /// akkl runs and 0 is returned.
    /// </summary>
    internal static unsafe int akkg(ColorPickerButton* d, tagCREATESTRUCTW* lpCreateStruct )
    {
        if ((int)anxq((CWnd*)d) == (-1))
        {
            return -1;
        }
        akkl(d);
        return 0;
    }

    /// <summary>
    /// Always runs asij, then aull, then akkl, in that order.
    /// </summary>
    internal static unsafe void akkk(ColorPickerButton* d)
    {
        asij((CWnd*)d, 0U, 11U, 0U);
        aull((CWnd*)d);
        akkl(d);
    }

    /// <summary>
    /// The editor view step is optional: adnj runs only when anlx finds a view. amsu and auli
    /// always run.
    /// </summary>
    internal static unsafe void akkm(ColorPickerButton* d)
    {
        var pObjectEditorView = anlx();
        if (pObjectEditorView != null) {
            adnj(pObjectEditorView);
        }
        amsu((CWnd*)d);
        auli((CWnd*)d);
    }

    /// <summary>
    /// Sets *p to null before tearing down the object, so the caller's pointer never refers to a
    /// form being destroyed. Then akiw releases the inner page and the 16-byte outer block is
    /// deleted.
    /// </summary>
    internal static unsafe void aklc(BtFillOptionsForm** p)
    {
        var ptr = *p;
        if (ptr != null)
        {
            *p = null;
            if (ptr != null)
            {
                akiw(ptr);
                @delete(ptr, 16UL);
            }
        }
    }

    /// <summary>
    /// Releases 32 bytes only when _Dealloc is true. With false, this body does nothing.
    /// </summary>
    internal static unsafe void aklh(std.ColorPickerButtonAllocator* d, [MarshalAs(UnmanagedType.U1)] bool _Dealloc )
    {
        if (_Dealloc)
        {
            {
                @delete(d, 32UL);
            }
        }
    }

    /// <summary>
    /// Releases a 24-byte block only when _Dealloc is true.
    /// </summary>
    internal static unsafe void akln(std.Allocator* d, [MarshalAs(UnmanagedType.U1)] bool _Dealloc )
    {
        if (_Dealloc)
        {
            {
                @delete(d, 24UL);
            }
        }
    }

    /// <summary>
    /// Releases a 32-byte block only when _Dealloc is true.
    /// </summary>
    internal static unsafe void aklt(std.AllocatorVector* d, [MarshalAs(UnmanagedType.U1)] bool _Dealloc )
    {
        if (_Dealloc)
        {
            {
                @delete(d, 32UL);
            }
        }
    }

    /// <summary>
    /// Copies the eight-byte button pointer from _This_arg into d. The tag argument is never read.
    /// </summary>
    internal static unsafe std.ColorPickerButtonPointer* aklz(std.ColorPickerButtonPointer* d, std._Exact_args_t __unnamed000, ColorPickerButton** _This_arg )
    {
        (*(long*)d) = (*(long*)_This_arg);
        return d;
    }

    internal static unsafe void akmf(ColorPickerButtonWindow* d)
    {
        anpq((CWnd*)d);
    }

    internal static unsafe void akmz(CColorPickerCustomCtrl* d)
    {
        anpq((CWnd*)d);
    }

    internal static unsafe AFX_MSGMAP* aknp(FontOutlinePage* d)
    {
        return aknq();
    }

    /// <summary>
    /// Tests bits in priority order: bit 6, then bit 10, then bit 9, then any of bits 11 to 13,
    /// then bit 4. For 0x50, bit 6 wins and the result is 64123. For 0x1010, bit 12 gives 64124.
    /// For 0x10, only bit 4 is set and the result is 64128. For 0, the result is 1741.
    /// </summary>
    internal static unsafe int akqe(BtScriptEditorDialog* d, Seagull.Editors.Script.ScriptDocumentItem.ScriptDocumentItemType itemType )
    {
        var hasFlag6 = ((int)itemType >> 6 & 1) != 0;
        var hasFlag10 = ((int)itemType >> 10 & 1) != 0;
        var hasFlag9 = ((int)itemType >> 9 & 1) != 0;
        var hasFlag11 = ((int)itemType >> 11 & 1) != 0;
        var hasFlag12 = ((int)itemType >> 12 & 1) != 0;
        var hasFlag13 = ((int)itemType >> 13 & 1) != 0;
        var hasFlag4 = ((int)itemType >> 4 & 1) != 0;
        if (hasFlag6)
        {
            return 64123;
        }
        if (hasFlag10)
        {
            return 64127;
        }
        if (hasFlag9)
        {
            return 64125;
        }
        if (!hasFlag11 && !hasFlag12 && !hasFlag13)
        {
            int result;
            if (!hasFlag4)
            {
                result = 1741;
            }
            else 
            {
                result = 64128;
            }
            return result;
        }
        return 64124;
    }

    /// <summary>
    /// Returns the slot's target as a ScriptEditor, or null when no target is set.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Seagull.Editors.Script.ScriptEditor akqg(ScriptEditorHandle* d)
    {
        return (Seagull.Editors.Script.ScriptEditor)((GCHandle)(IntPtr)(*(long*)d)).Target;
    }

    /// <summary>
    /// Performs exactly the same read as akqg.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Seagull.Editors.Script.ScriptEditor akqh(ScriptEditorHandle* d)
    {
        return (Seagull.Editors.Script.ScriptEditor)((GCHandle)(IntPtr)(*(long*)d)).Target;
    }

    /// <summary>
    /// Returns the ScriptDocumentFolder target held in the slot.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Seagull.Editors.Script.ScriptDocumentFolder akqi(ScriptDocumentFolderHandle* d)
    {
        return (Seagull.Editors.Script.ScriptDocumentFolder)((GCHandle)(IntPtr)(*(long*)d)).Target;
    }

    /// <summary>
    /// Performs exactly the same read as akqi.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Seagull.Editors.Script.ScriptDocumentFolder akqj(ScriptDocumentFolderHandle* d)
    {
        return (Seagull.Editors.Script.ScriptDocumentFolder)((GCHandle)(IntPtr)(*(long*)d)).Target;
    }

    /// <summary>
    /// Sets the folder target and returns d.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ScriptDocumentFolderHandle* akrx(ScriptDocumentFolderHandle* d, Seagull.Editors.Script.ScriptDocumentFolder t )
    {
        GCHandle handle = (GCHandle)(IntPtr)(*(long*)d);
        handle.Target = t;
        return d;
    }

    /// <summary>
    /// Frees the folder handle and zeroes the slot. It pairs with akrz.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void akry(ScriptDocumentFolderHandle* d)
    {
        GCHandle handle = (GCHandle)(IntPtr)(*(long*)d);

        handle.Free();
        *(long*)d = 0L;
    }

    /// <summary>
    /// Stores a fresh null-target handle in the folder slot, overwriting any prior value.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ScriptDocumentFolderHandle* akrz(ScriptDocumentFolderHandle* d)
    {
       (*(long*)d) = (long)(IntPtr)GCHandle.Alloc(null);
        return d;
    }

    /// <summary>
    /// Converts both strings before the call, then passes the method name ahead of the script code,
    /// with false as the first argument to aktr.
    /// </summary>
    internal static unsafe void aktp(ScriptEditorEngine_PCT* d, ATL.CString* methodName, ATL.CString* scriptCode )
    {
        var pszScriptCode = anjt((ATL.CSimpleString*)scriptCode);
        var pszMethodName = anjt((ATL.CSimpleString*)methodName);
        aktr(d, false, pszMethodName, pszScriptCode);
    }

    /// <summary>
    /// Makes the same aktr call with false, but with no method name and no script code.
    /// </summary>
    internal static unsafe void aktq(ScriptEditorEngine_PCT* d)
    {
        aktr(d, false, null, null);
    }

    /// <summary>
    /// Returns the ScriptDocumentItem target held in the slot.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Seagull.Editors.Script.ScriptDocumentItem akts(ScriptDocumentItemHandle* d)
    {
        return (Seagull.Editors.Script.ScriptDocumentItem)((GCHandle)(IntPtr)(*(long*)d)).Target;
    }

    /// <summary>
    /// Sets the item target and returns d.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ScriptDocumentItemHandle* aktt(ScriptDocumentItemHandle* d, Seagull.Editors.Script.ScriptDocumentItem t )
    {
        GCHandle handle = (GCHandle)(IntPtr)(*(long*)d);
        handle.Target = t;
        return d;
    }

    /// <summary>
    /// Frees the item handle and clears the slot to zero.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void aktu(ScriptDocumentItemHandle* d)
    {
        GCHandle handle = (GCHandle)(IntPtr)(*(long*)d);

        handle.Free();
        *(long*)d = 0L;
    }

    /// <summary>
    /// Stores a fresh null-target handle in the item slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe ScriptDocumentItemHandle* aktv(ScriptDocumentItemHandle* d)
    {
       (*(long*)d) = (long)(IntPtr)GCHandle.Alloc(null);
        return d;
    }

    /// <summary>
    /// The shorter overload passes null for the fourth argument and Database as the data source
    /// type.
    /// </summary>
    internal static unsafe void akue(FormatDoc* pFormatDoc, ATL.CString* objectName, _GUID dataSourceGuid, ATL.CString* eventName )
    {
        akue(pFormatDoc, objectName, dataSourceGuid, null, eventName, BtScriptEditor_AllObjectsBridge.DataSourceType.Database);
    }

    /// <summary>
    /// RegisterWindowMessageW gives the same message id to every caller that registers the same
    /// string in the session. The id is stored in tuv, which is zero if registration fails.
    /// </summary>
    internal static unsafe void akug()
    {
        tuv = RegisterWindowMessageW(tuc);
    }

    /// <summary>
    /// Only settingId 6 triggers zjz. Every other id is ignored.
    /// </summary>
    internal static unsafe void akvh(BTLocationManager* d, int settingId )
    {
        if (settingId == 6)
        {
            zjz();
        }
    }

    /// <summary>
    /// Returns the LocationSetup target held in the slot.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe Seagull.Librarian.LocationSetup.LocationSetup akvi(LocationSetupHandle* d)
    {
        return (Seagull.Librarian.LocationSetup.LocationSetup)((GCHandle)(IntPtr)(*(long*)d)).Target;
    }

    /// <summary>
    /// Registers twl and stores the resulting message id in twx, in the same way akug does.
    /// </summary>
    internal static unsafe void akvj()
    {
        twx = RegisterWindowMessageW(twl);
    }

    /// <summary>
    /// Sets the LocationSetup target and returns d.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe LocationSetupHandle* akwd(LocationSetupHandle* d, Seagull.Librarian.LocationSetup.LocationSetup t )
    {
        GCHandle handle = (GCHandle)(IntPtr)(*(long*)d);
        handle.Target = t;
        return d;
    }

    internal static unsafe void akwt(PageView* d)
    {
        anpq((CWnd*)d);
    }

    /// <summary>
    /// A record number of zero or less does nothing, and so does a missing document. Otherwise auoo
    /// receives the record and 0.
    /// </summary>
    internal static unsafe void akxj(int newRecord )
    {
        if (newRecord > 0) {
            var pFormatDoc = ankj(false);
            if (pFormatDoc != null) {
                auoo(pFormatDoc, newRecord, 0);
            }
        }
    }

    /// <summary>
    /// Each named level runs exactly one refresh helper. Any other value falls through the switch
    /// and does nothing.
    /// </summary>
    internal static unsafe void akxn(RichTextDotNetView* d, RichTextDotNetView.UpdateLevel updateLevel)
    {
        switch (updateLevel)
        {
            case RichTextDotNetView.UpdateLevel.Indexing:
            {
                akxs(d);
                break;
            }
            case RichTextDotNetView.UpdateLevel.Grid:
            {
                akxt(d);
                break;
            }
            case RichTextDotNetView.UpdateLevel.Results:
            {
                akxu(d);
                break;
            }
            case RichTextDotNetView.UpdateLevel.Thresholds:
            {
                akxv(d);
                break;
            }
        }
    }

    /// <summary>
    /// Uses d's text as the key for GetView. width is written even when the value is not positive,
    /// but the method returns true only for a width above 0, so 0 gives *width = 0 and false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool akyc(RichTextDotNetView* d, float* width )
    {
        var preferredWidth = BarTender.Managed.RichTextViewManager.GetView(new string(anjt((ATL.CSimpleString*)d))).PreferredWidth;
        *width = preferredWidth;
        return preferredWidth > 0f;
    }

    /// <summary>
    /// Returns the corrective zoom level from the view found under d's text.
    /// </summary>
    internal static unsafe float akyg(RichTextDotNetView* d)
    {
        return BarTender.Managed.RichTextViewManager.GetView(new string(anjt((ATL.CSimpleString*)d))).ViewInfo.CorrectiveZoomLevel;
    }

    /// <summary>
    /// Returns whether the view found under d's text has images.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool akyh(RichTextDotNetView* d)
    {
        return BarTender.Managed.RichTextViewManager.GetView(new string(anjt((ATL.CSimpleString*)d))).HasImages;
    }

    internal static unsafe void akzc(RichTextEditView* d)
    {
        anpq((CWnd*)d);
    }
}
