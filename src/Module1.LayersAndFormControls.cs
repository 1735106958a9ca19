/*
 * Connects native window and object-data code to managed UI components through static entry points
 * on a shared partial class. Native objects are made by requesting a fixed number of bytes with
 * @new and then running the matching _Construct inside try/finally. If that constructor throws,
 * the block goes to operatorDelete through ___CxxCallUnwindDelDtor before the exception carries
 * on. Each native Root struct keeps a managed object reachable by storing a GCHandle's pointer
 * value in its first eight bytes. A Root's New must run before its To_Unsafe, From_Unsafe or
 * To_Managed, and its Destroy frees the handle and zeroes the slot. The layer list commands act on
 * the single control in LayerListGlobals.gUserControl, and the control-data types answer property
 * queries with fixed values.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using BarTender.Managed;
using BarTender.Managed.Layers;

internal partial class Module1
{
    // ================================================================================
    #region                                                     Data navigator
    internal static unsafe BTDataNavigator* BTDataNavigator_CreateObject(BTDataNavigator* holder)
    {
        // Requests 312 bytes for a BTWinFormsDataNavigator. The caller passes a holder whose first
        // pointer-sized slot receives the new object, and the same holder pointer is returned.
        BTWinFormsDataNavigator* memory = (BTWinFormsDataNavigator*)@new(312ul);
        // This stays false only if the constructor throws. A null allocation skips construction
        // but still sets it true, so the finally block never tries to release a null block.
        bool constructed = false;
        BTWinFormsDataNavigator* ret;
        try
        {
            ret = memory != null ? BTWinFormsDataNavigator_Construct(memory) : null;
            constructed = true;
        }
        finally
        {
            // Runs only while an exception from the constructor is unwinding. The raw block is
            // handed back through operatorDelete and the exception continues, so no half-built
            // navigator is ever stored in the holder.
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&operatorDelete), memory);
        }

        *(BTWinFormsDataNavigator**)holder = ret;
        // The holder's slot is overwritten without reading it, so a navigator already stored there
        // is not released by this call.
        return holder;
    }

    internal static unsafe void BTDataNavigator_DestroyObject(BTDataNavigator* holder)
    {
        // Passes the holder's slot to DeleteWindowPointer as a CWnd**, so the stored navigator is
        // torn down as a window. Pair each call with a BTDataNavigator_CreateObject on the same
        // holder.
        DeleteWindowPointer((CWnd**)holder);
    }

    internal static int GetNavigatorRequiredWidth()
    {
        // Reads a static width from the managed navigation strip, so native layout can reserve
        // space without needing a navigator instance.
        return BarTender.Managed.DataNavigationStrip.RequiredWidth;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void NavigatorStripRoot_Destroy(NavigatorStripRoot* thisPtr)
    {
        // The root's first eight bytes hold the IntPtr form of the handle written by
        // NavigatorStripRoot_New. If they are already zero, GCHandle.FromIntPtr throws
        // InvalidOperationException, so Destroy must run exactly once per New.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)thisPtr));

        // Free lets the handle's target be collected. Zeroing the slot afterwards means a later
        // read sees no handle value rather than a stale one.
        handle.Free();
        *(long*)thisPtr = 0L;
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores its pointer value as a 64-bit
    /// integer in the root, overwriting whatever was there. The root owns that handle until the
    /// matching Destroy frees it.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe NavigatorStripRoot* NavigatorStripRoot_New(NavigatorStripRoot* thisPtr)
    {
        *(long*)thisPtr = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return thisPtr;
    }

    /// <summary>
    /// From_Unsafe and To_Managed do the same thing: each resolves the handle stored in the root
    /// and casts its target. The result is null if To_Unsafe has not set a delegate yet, and an
    /// InvalidCastException if the target is of another type.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe BTWinFormsDataNavigator.delegate_proxy_type NavigatorDelegateRoot_From_Unsafe(NavigatorDelegateRoot* thisPtr)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)thisPtr));

        return (BTWinFormsDataNavigator.delegate_proxy_type)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe BTWinFormsDataNavigator.delegate_proxy_type NavigatorDelegateRoot_To_Managed(NavigatorDelegateRoot* thisPtr)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)thisPtr));

        return (BTWinFormsDataNavigator.delegate_proxy_type)handle.Target;
    }

    /// <summary>
    /// Retargets the existing handle instead of allocating a new one, so NavigatorDelegateRoot_New
    /// must already have run on this root. Setting a new delegate drops the handle's hold on the
    /// previous one.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe NavigatorDelegateRoot* NavigatorDelegateRoot_To_Unsafe(NavigatorDelegateRoot* thisPtr, BTWinFormsDataNavigator.delegate_proxy_type t)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)thisPtr));
        handle.Target = t;

        return thisPtr;
    }

    /// <summary>
    /// Same teardown as the strip root. Afterwards the slot is zero, and any further From, To or
    /// Destroy call on this root fails inside GCHandle.FromIntPtr.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void NavigatorDelegateRoot_Destroy(NavigatorDelegateRoot* thisPtr)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)thisPtr));

        handle.Free();
        *(long*)thisPtr = 0L;
    }

    /// <summary>
    /// Each delegate root starts with an empty handle. The delegate itself is attached later
    /// through NavigatorDelegateRoot_To_Unsafe.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe NavigatorDelegateRoot* NavigatorDelegateRoot_New(NavigatorDelegateRoot* thisPtr)
    {
        *(long*)thisPtr = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return thisPtr;
    }
    #endregion

    // ================================================================================
    #region                                                     BackgroundMagneticStripePage
    internal static unsafe AFX_MSGMAP* CBackgroundMagneticStripePage_GetMessageMap(BackgroundMagneticStripePage* thisPtr)
    {
        // Both lookups ignore thisPtr and return shared descriptors: the message map comes from
        // CBackgroundMagneticStripePage_GetThisMessageMap and the runtime class from
        // CWnd_GetThisClass.
        return CBackgroundMagneticStripePage_GetThisMessageMap();
    }

    internal static unsafe CRuntimeClass* CBackgroundMagneticStripePage_GetRuntimeClass()
    {
        return CWnd_GetThisClass();
    }
    #endregion

    // ================================================================================
    #region                                                     LayerPropertiesForm
    internal static _GUID nullGuid;

    /// <summary>
    /// nullGuid is assigned only here, so this must run during startup before any code reads the
    /// field.
    /// </summary>
    internal static void InitializeNullGuid()
    {
        nullGuid = GUID_NULL;
    }

    /// <summary>
    /// Same handle pattern as the navigator roots, but holding a LayerPropertiesForm. To_Unsafe
    /// attaches the form, both readers return it cast back, and Destroy frees the handle and zeroes
    /// the slot.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe LayerPropertiesForm LayerPropertiesFormRoot_From_Unsafe(LayerPropertiesFormRoot* thisPtr)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)thisPtr));

        return (LayerPropertiesForm)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe LayerPropertiesForm LayerPropertiesFormRoot_To_Managed(LayerPropertiesFormRoot* thisPtr)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)thisPtr));

        return (LayerPropertiesForm)handle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe LayerPropertiesFormRoot* LayerPropertiesFormRoot_To_Unsafe(LayerPropertiesFormRoot* thisPtr, LayerPropertiesForm t)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)thisPtr));
        handle.Target = t;

        return thisPtr;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void LayerPropertiesFormRoot_Destroy(LayerPropertiesFormRoot* thisPtr)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)thisPtr));

        handle.Free();
        *(long*)thisPtr = 0L;
    }

    /// <summary>
    /// The form root must be created here before LayerPropertiesFormRoot_To_Unsafe can attach a
    /// form to it.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe LayerPropertiesFormRoot* LayerPropertiesFormRoot_New(LayerPropertiesFormRoot* thisPtr)
    {
        *(long*)thisPtr = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return thisPtr;
    }
    #endregion

    // ================================================================================
    #region                                                     Layer List control
    internal static uint WM_UPDATELAYERLIST;
    /// <summary>
    /// Base command ID for the new-layer range. CLayerListCtrl_OnEditNewLayerRange subtracts it
    /// from the incoming command ID to get an offset.
    /// </summary>
    internal static int ID_EDIT_NEW_LAYER_FIRST;

    internal static unsafe void RegisterUpdateLayerListMessage()
    {
        // RegisterWindowMessageW returns the same ID for the same name within a session, in the
        // range 0xC000 to 0xFFFF, or zero on failure. Users of WM_UPDATELAYERLIST only see the
        // registered value after this has run.
        WM_UPDATELAYERLIST = RegisterWindowMessageW(UpdateLayerListMessageName);
    }

    internal static unsafe CObject* CLayerListCtrl_CreateObject()
    {
        // Same allocate-then-construct pattern as the navigator, with 320 bytes. The result is
        // returned as a CObject*, and a failed allocation yields null.
        LayerListCtrl* memory = (LayerListCtrl*)@new(320ul);
        bool constructed = false;
        LayerListCtrl* ret;
        try
        {
            ret = memory != null ? CLayerListCtrl_Construct(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&operatorDelete), memory);
        }

        return (CObject*)ret;
    }

    internal static unsafe CRuntimeClass* CLayerListCtrl_GetRuntimeClass()
    {
        // Reports CWnd's class descriptor, so runtime class queries on this control answer as for
        // a CWnd.
        return CWnd_GetThisClass();
    }

    internal static unsafe AFX_MSGMAP* CLayerListCtrl_GetMessageMap(LayerListCtrl* thisPtr)
    {
        return CLayerListCtrl_GetThisMessageMap();
    }

    internal static unsafe void CLayerListCtrl_SetActiveLayer(LayerListCtrl* thisPtr, _GUID* id)
    {
        LayerListItem activeLayer;
        // Converts the native GUID to a System.Guid so it can index the managed layer collection.
        Guid activeTLID = GuidFromNative(*id);
        LayerListItemCollection layers = LayerListGlobals.gUserControl.Layers;
        activeLayer = layers[activeTLID];

        // When the collection's indexer returns null for this ID, the active layer is left
        // unchanged.
        if (activeLayer != null)
        {
            // The indexer finds the item by ID, but the control selects by position. So the item's
            // position is looked up before it is assigned to ActiveLayerIndex.
            int indexOfActiveDesignLayer = layers.IndexOf(activeLayer);
            LayerListGlobals.gUserControl.ActiveLayerIndex = indexOfActiveDesignLayer;
        }
    }

    internal static unsafe void CLayerListCtrl_SetActiveLayer(LayerListCtrl* thisPtr, int index)
    {
        // Passes the index straight to the control. No range check is done here.
        LayerListGlobals.gUserControl.ActiveLayerIndex = index;
    }

    internal static unsafe void CLayerListCtrl_GetActiveLayer(LayerListCtrl* thisPtr, DesignLayerData* pActiveLayer)
    {
        // Copies the managed control's current active layer into the caller-supplied native
        // DesignLayerData.
        Layer_From_LayerListItem(pActiveLayer, LayerListGlobals.gUserControl.ActiveLayer);
    }

    internal static unsafe void CLayerListCtrl_UpdateActiveLayer(LayerListCtrl* thisPtr, DesignLayerData* pDesignLayer)
    {
        // A null pointer makes the call a no-op.
        if (pDesignLayer != null)
        {
            // The native record's own ID selects the managed item, whose current values are then
            // written back into that same record, refreshing it in place.
            Guid tlid = GuidFromNative(*DesignLayerData_GetId(pDesignLayer));
            Layer_From_LayerListItem(pDesignLayer, LayerListGlobals.gUserControl.Layers[tlid]);
        }
    }

    internal static unsafe long CLayerListCtrl_OnMessage(LayerListCtrl* thisPtr, ulong wParam, long lParam)
    {
        // wParam carries a layer index and is narrowed to int. lParam is not read.
        LayerListCtrl_AfterParentalRelease_nIndexAsParam(thisPtr, (int)wParam);

        // Done
        return 1;
    }

    /// <summary>
    /// These wrappers ignore thisPtr and forward to the one control in
    /// LayerListGlobals.gUserControl, so they act on that control whichever native instance calls
    /// them.
    /// </summary>
    internal static unsafe void CLayerListCtrl_RefreshToolBar(LayerListCtrl* thisPtr)
    {
        LayerListGlobals.gUserControl.RefreshToolbar();
    }

    internal static unsafe void CLayerListCtrl_DispatcherInvoke(LayerListCtrl* thisPtr)
    {
        LayerListGlobals.gUserControl.DispatcherInvoke();
    }

    internal static unsafe int CLayerListCtrl_GetLayerCount(LayerListCtrl* thisPtr)
    {
        return LayerListGlobals.gUserControl.LayerCount;
    }

    internal static unsafe void CLayerListCtrl_OnEditNewLayer(LayerListCtrl* thisPtr)
    {
        // The core handler takes message-style wParam and lParam arguments. The plain command
        // passes zero for both.
        LayerListCtrl_OnEditNewLayerCore(thisPtr, 0ul, 0L);
    }

    internal static unsafe void CLayerListCtrl_OnEditNewLayerRange(LayerListCtrl* thisPtr, uint nID)
    {
        // Turns a command ID from the new-layer range into an offset passed as wParam. For
        // example, if ID_EDIT_NEW_LAYER_FIRST is 500, an nID of 503 becomes wParam 3.
        LayerListCtrl_OnEditNewLayerRangeCore(thisPtr, (ulong)((int)nID - ID_EDIT_NEW_LAYER_FIRST), 0L);
    }

    internal static unsafe void CLayerListCtrl_OnEditRenameLayer(LayerListCtrl* thisPtr)
    {
        // Uses the command-UI update handler, called with a null UI argument, as the enable test.
        // Rename mode starts only when that handler returns true.
        if (LayerListCtrl_OnUpdateCmdUI_EditRenameLayer(thisPtr, null))
        {
            LayerListGlobals.gUserControl.BeginRenameMode();
        }
    }

    internal static unsafe void CLayerListCtrl_OnEditDeleteLayer(LayerListCtrl* thisPtr)
    {
        int indexOfLayer;
        {
            // The active layer's position in the collection is computed in an inner block and sent
            // as wParam, so the core delete handler works on an index rather than on the item.
            LayerListItemCollection layers = LayerListGlobals.gUserControl.Layers;
            LayerListItem activeLayer = LayerListGlobals.gUserControl.ActiveLayer;
            indexOfLayer = layers.IndexOf(activeLayer);
        }
        LayerListCtrl_OnEditDeleteLayerCore(thisPtr, (ulong)indexOfLayer, 0L);
    }

    internal static unsafe void CLayerListCtrl_OnEditPrintCurrentLayer(LayerListCtrl* thisPtr)
    {
        // The three print commands share one convention: each passes zero wParam and lParam, and
        // the cases differ only in which core handler is called.
        LayerListCtrl_OnEditPrintCurrentLayerCore(thisPtr, 0ul, 0L);
    }

    internal static unsafe void CLayerListCtrl_OnEditPrintAllLayers(LayerListCtrl* thisPtr)
    {
        LayerListCtrl_OnEditPrintAllLayersCore(thisPtr, 0ul, 0L);
    }

    internal static unsafe void CLayerListCtrl_OnEditPrintAllExceptCurrentLayer(LayerListCtrl* thisPtr)
    {
        LayerListCtrl_OnEditPrintAllExceptCurrentLayerCore(thisPtr, 0ul, 0L);
    }

    internal static unsafe void LayerListCtrl_ScrollIntoView(LayerListCtrl* thisPtr, int index)
    {
        LayerListGlobals.gUserControl.ScrollIntoView(index);
    }

    internal static unsafe void CLayerListCtrl_UpdateLayerHeadersShown(LayerListCtrl* thisPtr)
    {
        LayerListGlobals.gUserControl.UpdateLayerHeadersShown();
    }

    // ===========================================================
    // Theming

    internal static unsafe void CLayerListCtrl_SetThemeColors(LayerListCtrl* thisPtr)
    {
        // Applies the current theme to the managed layer list control itself. thisPtr is not
        // consulted.
        Seagull.Wpf.ThemeApplicator.ApplyTheme(LayerListGlobals.gUserControl);
    }
    #endregion

    // ================================================================================
    internal static uint controlDataMessageId;

    internal static unsafe void RegisterControlDataMessage()
    {
        // controlDataMessageId is assigned only here, and the same RegisterWindowMessageW rules
        // apply as for WM_UPDATELAYERLIST.
        controlDataMessageId = RegisterWindowMessageW(controlDataMessageName);
    }

    // ================================================================================
    #region                                    CalendarControlData
    internal static unsafe bool CalendarControlData_CanAssignCustomObjectID(CalendarControlData* thisPtr)
    {
        // Control-data types answer most property queries with constants and ignore thisPtr, so
        // each answer holds for every instance of the type. Here every calendar may take a custom
        // object ID.
        return true;
    }

    internal static unsafe CObject* CalendarControlData_CreateObject()
    {
        // 2424 bytes for a calendar record. CreateObject and CreateObjectData run the same
        // allocation and constructor, and differ only in whether the result is typed as CObject*
        // or ObjectData*.
        CalendarControlData* memory = (CalendarControlData*)@new(2424ul);
        bool constructed = false;
        CalendarControlData* ret;
        try
        {
            ret = memory != null ? CalendarControlData_Construct(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&operatorDelete), memory);
        }

        return (CObject*)ret;
    }

    internal static unsafe CRuntimeClass* CalendarControlData_GetRuntimeClass()
    {
        // Reports the ControlObjectData descriptor, which the checkbox, date picker and number
        // types also return.
        return ControlObjectData_GetThisClass();
    }

    internal static unsafe ObjectData* CalendarControlData_CreateObjectData(CalendarControlData* thisPtr)
    {
        CalendarControlData* memory = (CalendarControlData*)@new(2424ul);
        bool constructed = false;
        CalendarControlData* ret;
        try
        {
            ret = memory != null ? CalendarControlData_Construct(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&operatorDelete), memory);
        }

        return (ObjectData*)ret;
    }

    internal static unsafe void CalendarControlData_GetDisplayProperties(CalendarControlData* thisPtr, ObjectDisplayProperties* displayProperties)
    {
        ObjectData_GetDisplayProperties((ObjectData*)thisPtr, displayProperties);
        // The base ObjectData routine fills the properties first. Only when that leaves the
        // default name is the name ID replaced with 33221, so a name already chosen is kept.
        if (ObjectDisplayProperties_UsesDefaultName(displayProperties))
        {
            ObjectDisplayProperties_SetNameId(displayProperties, 33221);
        }
    }

    internal static unsafe void CalendarControlData_CreateControl(CalendarControlData* thisPtr, CWnd* pParent)
    { }

    internal static unsafe int CalendarControlData_GetApplicableFieldDescriptors(CalendarControlData* thisPtr)
    {
        // Returned as a fixed value regardless of instance state, so changing it changes the
        // answer for every calendar.
        return 52;
    }

    internal static unsafe bool CalendarControlData_GetApplyBoilerplate(CalendarControlData* thisPtr)
    {
        return true;
    }

    internal static unsafe bool CalendarControlData_GetAutoResize(CalendarControlData* thisPtr)
    {
        return false;
    }

    internal static unsafe bool CalendarControlData_GetCanChangeText(CalendarControlData* thisPtr)
    {
        return true;
    }
    // ===========================

    internal static unsafe void CalendarControlData_GetEffectiveConstantValues(CalendarControlData* thisPtr, ColorDataList* colorDataList)
    {
        return;
    }

    internal static unsafe int CalendarControlData_GetEffectiveOBJAttrMask(CalendarControlData* thisPtr)
    {
        return 5808;
    }

    internal static unsafe int CalendarControlData_GetEffectiveOBJFontAttrMask(CalendarControlData* thisPtr)
    {
        return 524291;
    }

    internal static unsafe int CalendarControlData_GetEffectiveInputDataAttrMask(CalendarControlData* thisPtr)
    {
        return 16041;
    }

    internal static unsafe bool CalendarControlData_GetHasBackcolorChanged(CalendarControlData* thisPtr)
    {
        return false;
    }
    internal static unsafe bool CalendarControlData_GetHasBackground(CalendarControlData* thisPtr)
    {
        return false;
    }

    internal static unsafe ObjectData.BackgroundMode CalendarControlData_GetBackgroundMode(CalendarControlData* thisPtr)
    {
        // Calendars report no background and no back-color change of their own, and use the global
        // background mode.
        return ObjectData.BackgroundMode.BackgroundMode_Global;
    }

    internal static unsafe int CalendarControlData_GetMedia(CalendarControlData* thisPtr, bool bCheckLock)
    {
        // bCheckLock is ignored. The checkbox, date picker and dialog types return the same
        // constant 2.
        return 2;
    }

    internal static unsafe int CalendarControlData_GetSettableInputDataAttrMask(CalendarControlData* thisPtr)
    {
        return 88616;
    }

    internal static unsafe ObjectData.SizeSupport CalendarControlData_GetSizeSupport(CalendarControlData* thisPtr)
    {
        return ObjectData.SizeSupport.SizeSupport_ResizableObject;
    }

    internal static unsafe ObjectData.SizeMode CalendarControlData_GetSizeMode(CalendarControlData* thisPtr)
    {
        return ObjectData.SizeMode.SizeMode_AspectLocked;
    }

    internal static unsafe uint CalendarControlData_GetType(CalendarControlData* thisPtr)
    {
        return 0x100;
    }
    #endregion

    // ================================================================================
    #region                                    CheckboxControlData
    internal static unsafe bool CheckboxControlData_CanAssignCustomObjectID(CheckboxControlData* thisPtr)
    {
        // Same construction and class lookup as the calendar type, with a 2448-byte record.
        return true;
    }

    internal static unsafe CObject* CheckboxControlData_CreateObject()
    {
        CheckboxControlData* memory = (CheckboxControlData*)@new(2448ul);
        bool constructed = false;
        CheckboxControlData* ret;
        try
        {
            ret = memory != null ? CheckboxControlData_Construct(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&operatorDelete), memory);
        }

        return (CObject*)ret;
    }

    internal static unsafe CRuntimeClass* CheckboxControlData_GetRuntimeClass()
    {
        return ControlObjectData_GetThisClass();
    }

    internal static unsafe ObjectData* CheckboxControlData_CreateObjectData(CheckboxControlData* thisPtr)
    {
        CheckboxControlData* memory = (CheckboxControlData*)@new(2448ul);
        bool constructed = false;
        CheckboxControlData* ret;
        try
        {
            ret = memory != null ? CheckboxControlData_Construct(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&operatorDelete), memory);
        }

        return (ObjectData*)ret;
    }

    internal static unsafe void CheckboxControlData_GetDisplayProperties(CheckboxControlData* thisPtr, ObjectDisplayProperties* displayProperties)
    {
        ObjectData_GetDisplayProperties((ObjectData*)thisPtr, displayProperties);
        if (ObjectDisplayProperties_UsesDefaultName(displayProperties))
        {
            ObjectDisplayProperties_SetNameId(displayProperties, 33211);
        }
    }

    /// <summary>
    /// Checkbox answers differ from the calendar's: the text cannot be changed but the font can,
    /// boilerplate is not applied, and the object reports its own background and changed back
    /// color.
    /// </summary>
    internal static unsafe int CheckboxControlData_GetApplicableFieldDescriptors(CheckboxControlData* thisPtr)
    {
        return 7;
    }

    internal static unsafe bool CheckboxControlData_GetApplyBoilerplate(CheckboxControlData* thisPtr)
    {
        return false;
    }

    internal static unsafe bool CheckboxControlData_GetAutoResize(CheckboxControlData* thisPtr)
    {
        return false;
    }

    internal static unsafe bool CheckboxControlData_GetCanChangeFont(CheckboxControlData* thisPtr)
    {
        return true;
    }

    internal static unsafe bool CheckboxControlData_GetCanChangeText(CheckboxControlData* thisPtr)
    {
        return false;
    }
    // ===========================

    internal static unsafe int CheckboxControlData_GetEffectiveOBJAttrMask(CheckboxControlData* thisPtr)
    {
        return 5799;
    }

    internal static unsafe int CheckboxControlData_GetEffectiveOBJFontAttrMask(CheckboxControlData* thisPtr)
    {
        return 524288;
    }

    internal static unsafe int CheckboxControlData_GetEffectiveInputDataAttrMask(CheckboxControlData* thisPtr)
    {
        return 16031;
    }

    internal static unsafe bool CheckboxControlData_GetHasBackcolorChanged(CheckboxControlData* thisPtr)
    {
        return true;
    }
    internal static unsafe bool CheckboxControlData_GetHasBackground(CheckboxControlData* thisPtr)
    {
        return true;
    }

    internal static unsafe int CheckboxControlData_GetMedia(CheckboxControlData* thisPtr, bool bCheckLock)
    {
        return 2;
    }

    internal static unsafe int CheckboxControlData_GetSettableInputDataAttrMask(CheckboxControlData* thisPtr)
    {
        return 88300;
    }

    internal static unsafe ObjectData.SizeSupport CheckboxControlData_GetSizeSupport(CheckboxControlData* thisPtr)
    {
        return ObjectData.SizeSupport.SizeSupport_ResizableObject;
    }

    internal static unsafe bool CheckboxControlData_GetSupportsFindAndReplace(CheckboxControlData* thisPtr)
    {
        return true;
    }
    #endregion

    // ================================================================================
    #region                                    DataValuesPage
    internal static unsafe AFX_MSGMAP* CDataValuesPage_GetMessageMap(DataValuesPage* thisPtr)
    {
        return CDataValuesPage_GetThisMessageMap();
    }

    internal static unsafe void DataValuesPageWnd_Destruct(Microsoft.VisualC.MFC.DataValuesPageWnd* thisPtr)
    {
        // Passes the window wrapper to anpq as a CWnd*. ControlHostWnd_Destruct does the same.
        anpq((CWnd*)thisPtr);
    }

    internal static unsafe void CDataValuesPage_UpdateFormForClass(DataValuesPage* thisPtr)
    { }

    [SecuritySafeCritical]
    internal static unsafe Seagull.Forms.Controls.RecordPickerColumnInfo RecordPickerColumnInfoRoot_To_Managed(RecordPickerColumnInfoRoot* thisPtr)
    {
        // Reads the RecordPickerColumnInfo held by the root's handle.
        // RecordPickerColumnInfoRoot_New must have stored a handle first.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)thisPtr));

        return (Seagull.Forms.Controls.RecordPickerColumnInfo)handle.Target;
    }

    /// <summary>
    /// Creates the column-info root with an empty handle, as the other root types do.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe RecordPickerColumnInfoRoot* RecordPickerColumnInfoRoot_New(RecordPickerColumnInfoRoot* thisPtr)
    {
        *(long*)thisPtr = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return thisPtr;
    }

    // -------------------------------------------------------

    [SecuritySafeCritical]
    internal static unsafe DataValuesPage.delegate_proxy_type DataValuesPageDelegateRoot_From_Unsafe(DataValuesPageDelegateRoot* thisPtr)
    {
        // Data values page delegate roots follow the navigator delegate pattern: New allocates an
        // empty handle, To_Unsafe sets the delegate, the two readers return it cast back, and
        // Destroy frees the handle.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)thisPtr));

        return (DataValuesPage.delegate_proxy_type)handle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe DataValuesPage.delegate_proxy_type DataValuesPageDelegateRoot_To_Managed(DataValuesPageDelegateRoot* thisPtr)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)thisPtr));

        return (DataValuesPage.delegate_proxy_type)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe DataValuesPageDelegateRoot* DataValuesPageDelegateRoot_To_Unsafe(DataValuesPageDelegateRoot* thisPtr, DataValuesPage.delegate_proxy_type t)
    {
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)thisPtr));
        handle.Target = t;

        return thisPtr;
    }
    // ----------------------------------------------

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void DataValuesPageDelegateRoot_Destroy(DataValuesPageDelegateRoot* thisPtr)
    {
        // Because the slot is zeroed after Free, a repeated Destroy fails in GCHandle.FromIntPtr
        // instead of freeing the handle a second time.
        GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(long*)thisPtr));

        handle.Free();
        *(long*)thisPtr = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe DataValuesPageDelegateRoot* DataValuesPageDelegateRoot_New(DataValuesPageDelegateRoot* thisPtr)
    {
        *(long*)thisPtr = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return thisPtr;
    }
    #endregion

    // ================================================================================
    #region                                    DatePickerControlData
    internal static unsafe bool DatePickerControlData_CanAssignCustomObjectID(DatePickerControlData* thisPtr)
    {
        return true;
    }

    internal static unsafe CObject* DatePickerControlData_CreateObject()
    {
        // Date picker records are 2440 bytes, the same size as number records.
        DatePickerControlData* memory = (DatePickerControlData*)@new(2440ul);
        bool constructed = false;
        DatePickerControlData* ret;
        try
        {
            ret = memory != null ? DatePickerControlData_Construct(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&operatorDelete), memory);
        }

        return (CObject*)ret;
    }

    internal static unsafe CRuntimeClass* DatePickerControlData_GetRuntimeClass()
    {
        return ControlObjectData_GetThisClass();
    }

    internal static unsafe ObjectData* DatePickerControlData_CreateObjectData(DatePickerControlData* thisPtr)
    {
        DatePickerControlData* memory = (DatePickerControlData*)@new(2440ul);
        bool constructed = false;
        DatePickerControlData* ret;
        try
        {
            ret = memory != null ? DatePickerControlData_Construct(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&operatorDelete), memory);
        }

        return (ObjectData*)ret;
    }

    internal static unsafe void DatePickerControlData_GetDisplayProperties(DatePickerControlData* thisPtr, ObjectDisplayProperties* displayProperties)
    {
        ObjectData_GetDisplayProperties((ObjectData*)thisPtr, displayProperties);
        if (ObjectDisplayProperties_UsesDefaultName(displayProperties))
        {
            ObjectDisplayProperties_SetNameId(displayProperties, 33218);
        }
    }

    internal static unsafe void DatePickerControlData_CreateControl(DatePickerControlData* thisPtr, CWnd* pParent)
    { }

    internal static unsafe int DatePickerControlData_GetApplicableFieldDescriptors(DatePickerControlData* thisPtr)
    {
        return 50;
    }

    internal static unsafe bool DatePickerControlData_GetApplyBoilerplate(DatePickerControlData* thisPtr)
    {
        return true;
    }

    /// <summary>
    /// Date pickers answer GetResizeMask with 3, where calendars answer GetAutoResize. Both types
    /// report the settable input mask 88616.
    /// </summary>
    internal static unsafe int DatePickerControlData_GetResizeMask(DatePickerControlData* thisPtr)
    {
        return 3;
    }

    internal static unsafe bool DatePickerControlData_GetCanChangeText(DatePickerControlData* thisPtr)
    {
        return true;
    }
    // ===========================

    internal static unsafe int DatePickerControlData_GetEffectiveOBJAttrMask(DatePickerControlData* thisPtr)
    {
        return 5807;
    }

    internal static unsafe int DatePickerControlData_GetEffectiveOBJFontAttrMask(DatePickerControlData* thisPtr)
    {
        return 524289;
    }

    internal static unsafe int DatePickerControlData_GetEffectiveInputDataAttrMask(DatePickerControlData* thisPtr)
    {
        return 16039;
    }

    internal static unsafe bool DatePickerControlData_GetHasBackcolorChanged(DatePickerControlData* thisPtr)
    {
        return true;
    }

    internal static unsafe bool DatePickerControlData_GetHasBackground(DatePickerControlData* thisPtr)
    {
        return true;
    }

    internal static unsafe int DatePickerControlData_GetMedia(DatePickerControlData* thisPtr, bool bCheckLock)
    {
        return 2;
    }

    internal static unsafe int DatePickerControlData_GetSettableInputDataAttrMask(DatePickerControlData* thisPtr)
    {
        return 88616;
    }

    internal static unsafe ObjectData.SizeSupport DatePickerControlData_GetSizeSupport(DatePickerControlData* thisPtr)
    {
        return ObjectData.SizeSupport.SizeSupport_ResizableObject;
    }

    internal static unsafe uint DatePickerControlData_GetType(DatePickerControlData* thisPtr)
    {
        return 267;
    }
    #endregion

    // ================================================================================
    #region                                                     DialogData
    internal static unsafe CObject* DialogData_CreateObject()
    {
        // Dialog records are 2944 bytes. CreateObjectData builds the same record.
        DialogData* memory = (DialogData*)@new(2944ul);
        bool constructed = false;
        DialogData* ret;
        try
        {
            ret = memory != null ? DialogData_Construct(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&operatorDelete), memory);
        }

        return (CObject*)ret;
    }

    // -------------------------------

    internal static unsafe CRuntimeClass* DialogData_GetThisClass()
    {
        // The dialog reports ObjectData's class descriptor, not the ControlObjectData descriptor
        // that the control types return.
        return ObjectData_GetThisClass();
    }

    // -------------------------------

    internal static unsafe void DialogData_Serialize(DialogData* thisPtr, SArchive* ar)
    { }

    // -------------------------------

    internal static unsafe int DialogData_GetAvailableOutputTypes(DialogData* thisPtr)
    {
        return 54;
    }

    internal static unsafe int DialogData_GetAvailableCommands(DialogData* thisPtr)
    {
        return 59;
    }

    internal static unsafe void DialogObjectList_Destruct(DialogObjectList* thisPtr)
    {
        // Both list types are cast to CPtrList and passed to anvg, so they share one teardown
        // routine.
        anvg((CPtrList*)thisPtr);
    }

    internal static unsafe void DialogViewList_Destruct(DialogViewList* thisPtr)
    {
        anvg((CPtrList*)thisPtr);
    }

    internal static unsafe ObjectData* DialogData_CreateObjectData(DialogData* thisPtr)
    {
        DialogData* memory = (DialogData*)@new(2944ul);
        bool constructed = false;
        DialogData* ret;
        try
        {
            ret = memory != null ? DialogData_Construct(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&operatorDelete), memory);
        }

        return (ObjectData*)ret;
    }

    internal static unsafe int DialogData_GetApplicableFieldDescriptors(DialogData* thisPtr)
    {
        return 4704;
    }

    internal static unsafe int DialogData_GetEffectiveOBJAttrMask(DialogData* thisPtr)
    {
        return 32;
    }

    internal static unsafe int DialogData_GetEffectiveInputDataAttrMask(DialogData* thisPtr)
    {
        return 1516;
    }

    internal static unsafe bool DialogData_GetLeftNumericSpaceAdjusted(DialogData* thisPtr)
    {
        return false;
    }

    // --------------------
    // Returns zero for all these:

    internal static unsafe int DialogData_GetHTMLMask(DialogData* thisPtr)
    {
        return 0;
    }

    internal static unsafe int DialogData_GetHTMLOutputMask(DialogData* thisPtr)
    {
        return 0;
    }
    internal static unsafe int DialogData_GetHTMLOutputMaskEX(DialogData* thisPtr)
    {
        return 0;
    }

    internal static unsafe int DialogData_GetHTMLOutputMaskNonREDesigningOnly(DialogData* thisPtr)
    {
        return 0;
    }
    // ---------------------

    internal static unsafe bool DialogData_GetRightNumericSpaceAdjusted(DialogData* thisPtr)
    {
        return false;
    }

    internal static unsafe int DialogData_GetIgnoreHoriAlignment(DialogData* thisPtr)
    {
        return 0;
    }

    internal static unsafe bool DialogData_GetAutoResize(DialogData* thisPtr)
    {
        return false;
    }

    // --------------------------------

    internal static unsafe int DialogData_GetMedia(DialogData* thisPtr, bool bCheckLock)
    {
        // bCheckLock is ignored here as well, and the constant matches the control types.
        return 2;
    }

    internal static unsafe int DialogData_GetMinVersion(DialogData* thisPtr)
    {
        return 1;
    }

    /// <summary>
    /// Of the style capabilities queried here, dialogs accept font and resize but not back color,
    /// line color or underline color.
    /// </summary>
    internal static unsafe bool DialogData_IsSupported_Backcolor(DialogData* thisPtr)
    {
        return false;
    }

    internal static unsafe bool DialogData_IsSupported_LineColor(DialogData* thisPtr)
    {
        return false;
    }

    internal static unsafe bool DialogData_IsSupported_Font(DialogData* thisPtr)
    {
        return true;
    }

    internal static unsafe bool DialogData_IsSupported_UnderlineColor(DialogData* thisPtr)
    {
        return false;
    }

    internal static unsafe bool DialogData_IsSupported_Resize(DialogData* thisPtr)
    {
        return true;
    }

    internal static unsafe ObjectData.BackgroundMode DialogData_GetBackgroundMode(DialogData* thisPtr)
    {
        return ObjectData.BackgroundMode.BackgroundMode_Global;
    }

    /// <summary>
    /// rotation is left untouched, so the caller keeps whatever value it stored there before the
    /// call.
    /// </summary>
    internal static unsafe void DialogData_GetRotation(DialogData* thisPtr, int* rotation)
    { }

    /// <summary>
    /// The alignment and offset setters discard their arguments, so calling them leaves the dialog
    /// record unchanged.
    /// </summary>
    internal static unsafe void DialogData_SetHorizontalAlignment(DialogData* thisPtr, int horizontalAlignment)
    { }

    internal static unsafe void DialogData_SetIgnoreHoriAlignment(DialogData* thisPtr, bool bVal)
    { }

    internal static unsafe void DialogData_SetVerticalAlignment(DialogData* thisPtr, int verticalAlignment)
    { }

    internal static unsafe void DialogData_SetIgnoreXOffset(DialogData* thisPtr, int xOffset)
    { }

    internal static unsafe void DialogData_SetIgnoreYOffset(DialogData* thisPtr, int yOffset)
    { }
    #endregion

    // ======================================================

    #region                                                     DialogView
    internal static unsafe void DialogView_AdjustProSizeBeforeResize(DialogView* thisPtr, CPoint* startPos, CPoint* currPos)
    {
        // Passes the resize adjustment unchanged to the ObjectView base routine.
        ObjectView_AdjustProSizeBeforeResize((ObjectView*)thisPtr, startPos, currPos);
    }

    internal static unsafe HICON__* DialogView_HitTest(DialogView* thisPtr, UnitPoint* pt)
    {
        // IDC_ARROW is the standard Win32 arrow cursor ID. Passing it as an integer resource ID
        // with a null module handle makes LoadCursorW load the system cursor.
        const int IDC_ARROW = 32512;
        AfxGetModuleState();
        // SetCursor returns the cursor that was active before the arrow was set, so the hit test
        // returns that previous handle, not the arrow.
        return SetCursor(LoadCursorW(null, (char*)IDC_ARROW));
    }

    internal static unsafe bool DialogView_InternalIsReadOnly(DialogView* thisPtr)
    {
        return false;
    }

    internal static unsafe int DialogView_UpdateLocation(DialogView* thisPtr, bool resize)
    {
        return 0;
    }

    internal static unsafe bool DialogView_PlaytimeComplicated(DialogView* thisPtr)
    {
        return false;
    }
    #endregion

    // ================================================================================
    #region                                                     ListItemData
    internal static unsafe CObject* CListItemData_CreateObject()
    {
        // List item records take 576 bytes and are constructed by ListItemData_Construct with the
        // argument true.
        ListItemData* memory = (ListItemData*)@new(576ul);
        bool constructed = false;
        ListItemData* ret;
        try
        {
            ret = memory != null ? ListItemData_Construct(memory, true) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&operatorDelete), memory);
        }

        return (CObject*)ret;
    }

    internal static unsafe CRuntimeClass* CListItemData_GetRuntimeClass()
    {
        // Reports ListItemDataBase's descriptor.
        return ListItemDataBase_GetThisClass();
    }

    internal static unsafe void OnDatabaseConnectionManagerRelease(ObjectDatabaseConnectionManager* thisPtr)
    {
        // Casts to the base manager type and calls its Release.
        DatabaseConnectionManagerBase_Release((DatabaseConnectionManagerBase*)thisPtr);
    }

    internal static unsafe void CListItemData_Serialize(ListItemData* thisPtr, SArchive* ar)
    {
        // The archive's object schema picks the reader: below 111031 the older layout is read,
        // otherwise the current one. For example, schema 100000 takes the older path and schema
        // 111031 the current one.
        uint cVersion = SArchive_GetObjectSchema(ar);

        if (cVersion < 111031u)
            ListItemData_Serialize_Before_CurrentVersion(thisPtr, ar);
        else
            ListItemData_Serialize_CurrentVersion(thisPtr, ar);

        // SArchive_FinishObject runs only for schema 87803 or later. Schema 100000 reads the older
        // layout and then finishes the object, while schema 80000 reads the older layout and skips
        // this call.
        if (cVersion >= 87803u)
            SArchive_FinishObject(ar);
    }
    #endregion

    // ================================================================================

    #region Callback
    internal static unsafe void* s_callbackObject;

    /// <summary>
    /// Stores the raw pointer as given and replaces any earlier value. Nothing is copied or
    /// released, so the caller must keep the object alive while s_callbackObject refers to it.
    /// </summary>
    internal static unsafe void Interop_set_CallbackObject(void* callbackObject)
    {
        s_callbackObject = callbackObject;
    }
    #endregion

    internal static unsafe void ControlHostWnd_Destruct(Microsoft.VisualC.MFC.ControlHostWnd* thisPtr)
    {
        // Like DataValuesPageWnd_Destruct, passes the wrapper to anpq as a CWnd*.
        anpq((CWnd*)thisPtr);
    }

    // ================================================================================
    #region                                    NumberControlData
    internal static unsafe bool NumberControlData_CanAssignCustomObjectID(NumberControlData* thisPtr)
    {
        // Number controls use the calendar's construction pattern with 2440-byte records and the
        // ControlObjectData descriptor. Their display-property method differs from the other
        // control types only in the name ID it sets.
        return true;
    }

    internal static unsafe CObject* NumberControlData_CreateObject()
    {
        NumberControlData* memory = (NumberControlData*)@new(2440ul);
        bool constructed = false;
        NumberControlData* ret;
        try
        {
            ret = memory != null ? NumberControlData_Construct(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&operatorDelete), memory);
        }

        return (CObject*)ret;
    }

    internal static unsafe CRuntimeClass* NumberControlData_GetRuntimeClass()
    {
        return ControlObjectData_GetThisClass();
    }

    internal static unsafe ObjectData* NumberControlData_CreateObjectData(NumberControlData* thisPtr)
    {
        NumberControlData* memory = (NumberControlData*)@new(2440ul);
        bool constructed = false;
        NumberControlData* ret;
        try
        {
            ret = memory != null ? NumberControlData_Construct(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&operatorDelete), memory);
        }

        return (ObjectData*)ret;
    }

    internal static unsafe void NumberControlData_GetDisplayProperties(NumberControlData* thisPtr, ObjectDisplayProperties* displayProperties)
    {
        ObjectData_GetDisplayProperties((ObjectData*)thisPtr, displayProperties);
        if (ObjectDisplayProperties_UsesDefaultName(displayProperties))
        {
            ObjectDisplayProperties_SetNameId(displayProperties, 33222);
        }
    }
    #endregion
}

/// <summary>
/// Holds the one managed control that the layer list wrappers forward to. It stays null until
/// something assigns it, and every wrapper that reads a member of it throws NullReferenceException
/// before then.
/// </summary>
internal class LayerListGlobals
{
    /// <summary>
    /// Static, so all native layer list instances share it. Assigning a new control redirects every
    /// later wrapper call to that control.
    /// </summary>
    public static LayerListControl gUserControl;
}
