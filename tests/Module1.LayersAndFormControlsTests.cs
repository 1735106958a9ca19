/*
 * Tests cover Module1 bridges between native structs and managed objects: the data navigator
 * window, roots whose first 8 bytes hold a GCHandle as an IntPtr, the layer list control, form
 * control data factories and capability getters, dialog data and view, schema-dependent list item
 * serialization, the connection manager and the data values page. Handle roots follow one order.
 * New allocates a handle with no target, To_Unsafe sets the target in place, From_Unsafe and
 * To_Managed read it back, and Destroy frees it and zeroes the slot, so a later read throws
 * InvalidOperationException. Layer list entry points ignore their this argument and act on
 * LayerListGlobals.gUserControl, so each layer test first builds a new control.
 */
using System;
using System.Runtime.InteropServices;
using BarTender.Managed.Layers;
using Xunit;

public unsafe class Module1LayersAndFormControlsTests
{
    /// <summary>
    /// Sizes the native block from sizeof(T) so it matches the struct layout; callers return it
    /// with Module1.free.
    /// </summary>
    static T* Alloc<T>() where T : unmanaged => (T*)Module1.@new((ulong)sizeof(T));

    [Fact]
    public void DataNavigatorCreateDestroyAndWidth()
    {
        var holder = Alloc<BTDataNavigator>();
        // CreateObject returns the holder it was given and stores a registered CWnd pointer in its
        // first field. Destroy unregisters it and nulls the field, so a second Destroy on the null
        // field does not throw.
        Assert.True(Module1.BTDataNavigator_CreateObject(holder) == holder);
        var nav = *(CWnd**)holder;
        Assert.True(nav != null && Module1.windows.ContainsKey((IntPtr)nav));
        Module1.BTDataNavigator_DestroyObject(holder);
        Assert.True(*(CWnd**)holder == null);
        Assert.False(Module1.windows.ContainsKey((IntPtr)nav));
        Module1.BTDataNavigator_DestroyObject(holder);
        Module1.free(holder);

        // The width is read from the static property on every call, not cached, so 120 and then 96
        // come back.
        BarTender.Managed.DataNavigationStrip.RequiredWidth = 120;
        Assert.Equal(120, Module1.GetNavigatorRequiredWidth());
        BarTender.Managed.DataNavigationStrip.RequiredWidth = 96;
        Assert.Equal(96, Module1.GetNavigatorRequiredWidth());
    }

    [Fact]
    public void DataNavigatorHandleSlots()
    {
        var strip = Alloc<NavigatorStripRoot>();
        Module1.NavigatorStripRoot_New(strip);
        Assert.NotEqual(0L, *(long*)strip);
        // Destroy zeroes the slot. A second Destroy then throws InvalidOperationException, which
        // fits converting a zero handle value.
        Module1.NavigatorStripRoot_Destroy(strip);
        Assert.Equal(0L, *(long*)strip);
        Assert.Throws<InvalidOperationException>(() => Module1.NavigatorStripRoot_Destroy(strip));

        var root = Alloc<NavigatorDelegateRoot>();
        Module1.NavigatorDelegateRoot_New(root);
        // Saving the slot shows that To_Unsafe only sets the target of the existing handle; the
        // IntPtr itself does not change.
        long slot = *(long*)root;
        Assert.Null(Module1.NavigatorDelegateRoot_From_Unsafe(root));
        var proxy = new BTWinFormsDataNavigator.delegate_proxy_type();
        Assert.True(Module1.NavigatorDelegateRoot_To_Unsafe(root, proxy) == root);
        Assert.Equal(slot, *(long*)root);
        Assert.Same(proxy, Module1.NavigatorDelegateRoot_From_Unsafe(root));
        Assert.Same(proxy, Module1.NavigatorDelegateRoot_To_Managed(root));
        // Replacing the target with a string through the same handle makes To_Managed throw
        // InvalidCastException, so it casts the target to the proxy type.
        var handle = GCHandle.FromIntPtr((IntPtr)slot);
        handle.Target = "not a proxy";
        Assert.Throws<InvalidCastException>(() => Module1.NavigatorDelegateRoot_To_Managed(root));
        Module1.NavigatorDelegateRoot_Destroy(root);
        Assert.Equal(0L, *(long*)root);
        Assert.Throws<InvalidOperationException>(() => Module1.NavigatorDelegateRoot_From_Unsafe(root));
        Module1.free(strip);
        Module1.free(root);
    }

    [Fact]
    public void LayerPropertiesNullGuidAndFormSlot()
    {
        Guid stale = Guid.NewGuid();
        // nullGuid is first filled with a random value so the test proves InitializeNullGuid
        // overwrites it with Guid.Empty.
        Module1.nullGuid = *(_GUID*)&stale;
        Module1.InitializeNullGuid();
        Assert.Equal(Guid.Empty, Module1.GuidFromNative(Module1.nullGuid));

        var root = Alloc<LayerPropertiesFormRoot>();
        Module1.LayerPropertiesFormRoot_New(root);
        // A new root has no target, so To_Managed returns null until a form is stored.
        Assert.Null(Module1.LayerPropertiesFormRoot_To_Managed(root));
        using (var form = new LayerPropertiesForm())
        {
            Module1.LayerPropertiesFormRoot_To_Unsafe(root, form);
            Assert.Same(form, Module1.LayerPropertiesFormRoot_From_Unsafe(root));
            Assert.Same(form, Module1.LayerPropertiesFormRoot_To_Managed(root));
        }
        // Destroy frees the handle and zeroes the slot even though the form has already been
        // disposed.
        Module1.LayerPropertiesFormRoot_Destroy(root);
        Assert.Equal(0L, *(long*)root);
        Module1.free(root);
    }

    /// <summary>
    /// CreateObject replaces gUserControl with a new control. NotSame guards against reusing layers
    /// or an active index left by an earlier test. Each added layer gets a random Id.
    /// </summary>
    static LayerListControl NewLayerList(params string[] names)
    {
        var before = LayerListGlobals.gUserControl;
        Assert.True(Module1.CLayerListCtrl_CreateObject() != null);
        var list = LayerListGlobals.gUserControl;
        Assert.NotSame(before, list);
        foreach (var n in names) list.Layers.Add(new LayerListItem { Id = Guid.NewGuid(), Name = n });
        return list;
    }

    [Fact]
    public void LayerListActiveLayer()
    {
        var list = NewLayerList("Front", "Middle", "Back", "Top");
        Assert.True(Module1.CLayerListCtrl_GetMessageMap(null) == Module1.CLayerListCtrl_GetThisMessageMap());
        Assert.True(Module1.CLayerListCtrl_GetRuntimeClass() == Module1.CWnd_GetThisClass());

        Guid id = list.Layers[1].Id;
        // SetActiveLayer has a GUID overload and an index overload. An unknown GUID leaves the
        // active index at 1 instead of clearing it.
        Module1.CLayerListCtrl_SetActiveLayer(null, (_GUID*)&id);
        Assert.Equal(1, list.ActiveLayerIndex);
        Guid unknown = Guid.NewGuid();
        Module1.CLayerListCtrl_SetActiveLayer(null, (_GUID*)&unknown);
        Assert.Equal(1, list.ActiveLayerIndex);
        Module1.CLayerListCtrl_SetActiveLayer(null, 2);
        Assert.Equal(2, list.ActiveLayerIndex);

        var data = Alloc<DesignLayerData>();
        // GetActiveLayer copies the Id and Name of the layer at index 2, so data then holds Back.
        Module1.CLayerListCtrl_GetActiveLayer(null, data);
        Assert.Equal(list.Layers[2].Id, Module1.GuidFromNative(*Module1.DesignLayerData_GetId(data)));
        Assert.Equal("Back", new string(data->Name.m_pszData));

        list.Layers[2].Name = "Rear";
        // Moving the active index to 0 does not affect UpdateActiveLayer: it refreshes data by the
        // Id it already holds, so the renamed layer gives Rear. A null data pointer is ignored.
        Module1.CLayerListCtrl_SetActiveLayer(null, 0);
        Module1.CLayerListCtrl_UpdateActiveLayer(null, data);
        Assert.Equal("Rear", new string(data->Name.m_pszData));
        Module1.CLayerListCtrl_UpdateActiveLayer(null, null);
        // After index 9, out of range, and the removal of Rear, UpdateActiveLayer finds no
        // matching Id and leaves data's Id and Name as they were.
        Module1.CLayerListCtrl_SetActiveLayer(null, 9);
        Module1.CLayerListCtrl_GetActiveLayer(null, data);
        var rear = list.Layers[2];
        list.Layers.Remove(rear);
        Module1.CLayerListCtrl_UpdateActiveLayer(null, data);
        Assert.Equal(rear.Id, Module1.GuidFromNative(data->Id));
        Assert.Equal("Rear", new string(data->Name.m_pszData));
        // Releases the Name string object before the raw block is freed.
        Module1.anjs((ATL.cn*)&data->Name);
        Module1.free(data);
    }

    [Fact]
    public void LayerListCommands()
    {
        var list = NewLayerList("Front", "Back");
        Module1.engineCalls.Clear();
        // Index 1 is active, which shows up as DeleteLayer 1. The range handler records the offset
        // from 0x8300, so 0x8303 gives 3 and 0x8300 gives 0. OnMessage returns 1 and passes only
        // the low 32 bits on, so 0x1_0000_0002 arrives as AfterParentalRelease 2.
        Module1.CLayerListCtrl_SetActiveLayer(null, 1);
        Module1.CLayerListCtrl_OnEditNewLayer(null);
        Module1.CLayerListCtrl_OnEditNewLayerRange(null, 0x8303);
        Module1.CLayerListCtrl_OnEditNewLayerRange(null, 0x8300);
        Module1.CLayerListCtrl_OnEditDeleteLayer(null);
        Module1.CLayerListCtrl_OnEditPrintCurrentLayer(null);
        Module1.CLayerListCtrl_OnEditPrintAllLayers(null);
        Module1.CLayerListCtrl_OnEditPrintAllExceptCurrentLayer(null);
        Assert.Equal(1L, Module1.CLayerListCtrl_OnMessage(null, 0x1_0000_0002UL, 7));
        Assert.Equal(new[] { "NewLayer 0 0", "NewLayerRange 3 0", "NewLayerRange 0 0", "DeleteLayer 1 0", "PrintCurrentLayer 0 0", "PrintAllLayers 0 0",
            "PrintAllExceptCurrentLayer 0 0", "AfterParentalRelease 2" }, Module1.engineCalls);
    }

    [Fact]
    public void LayerListRenameNeedsActiveLayer()
    {
        var list = NewLayerList("Front");
        // A new list has no active layer, so rename mode is refused until index 0 is selected.
        Module1.CLayerListCtrl_OnEditRenameLayer(null);
        Assert.False(list.InRenameMode);
        Module1.CLayerListCtrl_SetActiveLayer(null, 0);
        Module1.CLayerListCtrl_OnEditRenameLayer(null);
        Assert.True(list.InRenameMode);
    }

    [Fact]
    public void LayerListCountScrollHeadersAndTheme()
    {
        var list = NewLayerList("Front");
        Assert.Equal(1, Module1.CLayerListCtrl_GetLayerCount(null));
        // Headers are shown only with more than one layer: 1 layer gives false, and after adding
        // Back, 2 layers give true.
        Module1.CLayerListCtrl_UpdateLayerHeadersShown(null);
        Assert.False(list.HeadersShown);
        list.Layers.Add(new LayerListItem { Id = Guid.NewGuid(), Name = "Back" });
        Assert.Equal(2, Module1.CLayerListCtrl_GetLayerCount(null));
        Module1.CLayerListCtrl_UpdateLayerHeadersShown(null);
        Assert.True(list.HeadersShown);
        Module1.LayerListCtrl_ScrollIntoView(null, 1);
        Assert.Equal(1, list.ScrolledIntoView);
        Assert.False(Seagull.Wpf.ThemeApplicator.IsThemed(list));
        // The list starts unthemed, and SetThemeColors applies the theme to the current control.
        Module1.CLayerListCtrl_SetThemeColors(null);
        Assert.True(Seagull.Wpf.ThemeApplicator.IsThemed(list));
    }

    [Fact]
    public void FormControlFactoriesAndRuntimeClasses()
    {
        var objects = new[]
        {
            (IntPtr)Module1.CalendarControlData_CreateObject(), (IntPtr)Module1.CalendarControlData_CreateObjectData(null),
            (IntPtr)Module1.CheckboxControlData_CreateObject(), (IntPtr)Module1.CheckboxControlData_CreateObjectData(null),
            (IntPtr)Module1.DatePickerControlData_CreateObject(), (IntPtr)Module1.DatePickerControlData_CreateObjectData(null),
            (IntPtr)Module1.NumberControlData_CreateObject(), (IntPtr)Module1.NumberControlData_CreateObjectData(null),
        };
        // Every factory returns a non-null object, and the HashSet count equal to the array length
        // shows no two share an address.
        Assert.DoesNotContain(IntPtr.Zero, objects);
        Assert.Equal(objects.Length, new System.Collections.Generic.HashSet<IntPtr>(objects).Count);
        foreach (var p in objects) Module1.free((void*)p);
        var control = Module1.ControlObjectData_GetThisClass();
        // All four control types report the ControlObjectData class, which differs from the base
        // ObjectData class.
        Assert.True(Module1.CalendarControlData_GetRuntimeClass() == control && Module1.CheckboxControlData_GetRuntimeClass() == control
            && Module1.DatePickerControlData_GetRuntimeClass() == control && Module1.NumberControlData_GetRuntimeClass() == control);
        Assert.True(Module1.ObjectData_GetThisClass() != control);
    }

    [Fact]
    public void FormControlCapabilities()
    {
        // The getters ignore the null this pointer and return constants. Arrays compare by
        // position, so each value lines up with the getter in the same place.
        Assert.Equal(new[] { 52, 5808, 524291, 16041, 88616, 2, 0x100 }, new[] { Module1.CalendarControlData_GetApplicableFieldDescriptors(null),
            Module1.CalendarControlData_GetEffectiveOBJAttrMask(null), Module1.CalendarControlData_GetEffectiveOBJFontAttrMask(null),
            Module1.CalendarControlData_GetEffectiveInputDataAttrMask(null), Module1.CalendarControlData_GetSettableInputDataAttrMask(null),
            Module1.CalendarControlData_GetMedia(null, true), (int)Module1.CalendarControlData_GetType(null) });
        Assert.Equal(ObjectData.SizeMode.SizeMode_AspectLocked, Module1.CalendarControlData_GetSizeMode(null));
        Assert.Equal(ObjectData.BackgroundMode.BackgroundMode_Global, Module1.CalendarControlData_GetBackgroundMode(null));
        Assert.True(Module1.CalendarControlData_GetCanChangeText(null) && !Module1.CalendarControlData_GetHasBackground(null));
        Assert.Equal(new[] { 7, 5799, 524288, 16031, 88300 }, new[] { Module1.CheckboxControlData_GetApplicableFieldDescriptors(null),
            Module1.CheckboxControlData_GetEffectiveOBJAttrMask(null), Module1.CheckboxControlData_GetEffectiveOBJFontAttrMask(null),
            Module1.CheckboxControlData_GetEffectiveInputDataAttrMask(null), Module1.CheckboxControlData_GetSettableInputDataAttrMask(null) });
        Assert.True(!Module1.CheckboxControlData_GetCanChangeText(null) && Module1.CheckboxControlData_GetHasBackground(null)
            && Module1.CheckboxControlData_GetSupportsFindAndReplace(null));
        Assert.Equal(new[] { 50, 3, 5807, 524289, 16039, 88616, 267 }, new[] { Module1.DatePickerControlData_GetApplicableFieldDescriptors(null),
            Module1.DatePickerControlData_GetResizeMask(null), Module1.DatePickerControlData_GetEffectiveOBJAttrMask(null),
            Module1.DatePickerControlData_GetEffectiveOBJFontAttrMask(null), Module1.DatePickerControlData_GetEffectiveInputDataAttrMask(null),
            Module1.DatePickerControlData_GetSettableInputDataAttrMask(null), (int)Module1.DatePickerControlData_GetType(null) });
        Assert.Equal(ObjectData.SizeSupport.SizeSupport_ResizableObject, Module1.DatePickerControlData_GetSizeSupport(null));
    }

    [Fact]
    public void FormControlDisplayPropertiesNameTheDefaultNameOnly()
    {
        // Each type gives its own NameId while the object has no Name. Once Name is set, NameId
        // becomes 0 and the text is copied into props. Name points at a pinned string that is
        // valid only inside the fixed block.
        var data = (ObjectData*)Module1.@new(2448);
        var props = Alloc<ObjectDisplayProperties>();
        Module1.CalendarControlData_GetDisplayProperties((CalendarControlData*)data, props);
        Assert.Equal(33221, props->NameId);
        Module1.CheckboxControlData_GetDisplayProperties((CheckboxControlData*)data, props);
        Assert.Equal(33211, props->NameId);
        Module1.DatePickerControlData_GetDisplayProperties((DatePickerControlData*)data, props);
        Assert.Equal(33218, props->NameId);
        Module1.NumberControlData_GetDisplayProperties((NumberControlData*)data, props);
        Assert.Equal(33222, props->NameId);
        fixed (char* name = "Start date")
        {
            data->Name = name;
            Module1.DatePickerControlData_GetDisplayProperties((DatePickerControlData*)data, props);
            Assert.Equal(0, props->NameId);
            Assert.Equal("Start date", new string(props->Name));
        }
        Module1.free(props);
        Module1.free(data);
    }

    [Fact]
    public void DialogObjectAndView()
    {
        var a = Module1.DialogData_CreateObject();
        var b = Module1.DialogData_CreateObjectData(null);
        Assert.True(a != null && b != null && (void*)a != b);
        Module1.free(a);
        Module1.free(b);
        // DialogData reports the base ObjectData class rather than ControlObjectData.
        Assert.True(Module1.DialogData_GetThisClass() == Module1.ObjectData_GetThisClass());
        Assert.Equal(new[] { 54, 59, 4704, 32, 1516, 0, 1, 2 }, new[] { Module1.DialogData_GetAvailableOutputTypes(null),
            Module1.DialogData_GetAvailableCommands(null), Module1.DialogData_GetApplicableFieldDescriptors(null),
            Module1.DialogData_GetEffectiveOBJAttrMask(null), Module1.DialogData_GetEffectiveInputDataAttrMask(null),
            Module1.DialogData_GetHTMLOutputMask(null), Module1.DialogData_GetMinVersion(null), Module1.DialogData_GetMedia(null, false) });
        Assert.True(Module1.DialogData_IsSupported_Font(null) && Module1.DialogData_IsSupported_Resize(null));
        Assert.False(Module1.DialogData_IsSupported_Backcolor(null) || Module1.DialogData_IsSupported_LineColor(null) || Module1.DialogData_IsSupported_UnderlineColor(null));
        int rotation = 90;
        // GetRotation leaves the caller's value untouched, so 90 stays 90.
        Module1.DialogData_GetRotation(null, &rotation);
        Assert.Equal(90, rotation);

        var arrow = Module1.LoadCursorW(null, (char*)32512);
        // With the cursor cleared, the first HitTest returns null and the second returns the
        // cursor loaded into arrow. Each call sets that cursor and returns the one in effect
        // before it.
        Module1.SetCursor(null);
        Assert.True(Module1.DialogView_HitTest(null, null) == null);
        Assert.True(Module1.DialogView_HitTest(null, null) == arrow);
        Assert.False(Module1.DialogView_InternalIsReadOnly(null));
        Assert.Equal(0, Module1.DialogView_UpdateLocation(null, true));
        Assert.False(Module1.DialogView_PlaytimeComplicated(null));
        Module1.engineCalls.Clear();
        Module1.DialogView_AdjustProSizeBeforeResize(null, null, null);
        Assert.Equal(new[] { "AdjustProSizeBeforeResize" }, Module1.engineCalls);

        var list = (CPtrList*)Module1.@new((ulong)sizeof(CPtrList));
        // Three null entries are added. Destruct must reset the count and both node pointers.
        for (int i = 0; i < 3; i++) Module1.anlz(list, null);
        Module1.DialogObjectList_Destruct((DialogObjectList*)list);
        Assert.True(list->m_nCount == 0 && list->m_pNodeHead == null && list->m_pNodeTail == null);
        Module1.free(list);
    }

    [Theory]
    [InlineData(50000u, 1, 0, 0)]
    [InlineData(87803u, 1, 0, 1)]
    [InlineData(111030u, 1, 0, 1)]
    [InlineData(111031u, 0, 1, 1)]
    public void ListItemSerializeBySchema(uint schema, int older, int current, int finished)
    {
        // The item reports the ListItemDataBase class. Serialize picks its layout from
        // ar->Version.
        var item = Module1.CListItemData_CreateObject();
        Assert.True(item != null);
        Assert.True(Module1.CListItemData_GetRuntimeClass() == Module1.ListItemDataBase_GetThisClass());
        var ar = Alloc<SArchive>();
        ar->Version = schema;
        Module1.CListItemData_Serialize((ListItemData*)item, ar);
        // 50000 takes only the older path. 87803 and 111030 take the older path and write the
        // trailer. From 111031 the current path is used, with the trailer.
        Assert.Equal((older, current, finished), (ar->Old, ar->Current, ar->Trailer));
        Module1.free(ar);
        Module1.free(item);
    }

    [Fact]
    public void ConnectionManagerReleaseAndCallbackObject()
    {
        var manager = Alloc<ObjectDatabaseConnectionManager>();
        manager->Base.RefCount = 2;
        // Release drops RefCount from 2 to 1. s_callbackObject is static, so it is set back to
        // null before the block is freed.
        Module1.OnDatabaseConnectionManagerRelease(manager);
        Assert.Equal(1, manager->Base.RefCount);
        Module1.Interop_set_CallbackObject(manager);
        Assert.True(Module1.s_callbackObject == manager);
        Module1.Interop_set_CallbackObject(null);
        Assert.True(Module1.s_callbackObject == null);
        Module1.free(manager);
    }

    [Fact]
    public void DataValuesPage()
    {
        Assert.True(Module1.CDataValuesPage_GetMessageMap(null) == Module1.CDataValuesPage_GetThisMessageMap());
        Assert.True(Module1.CDataValuesPage_GetThisMessageMap() != Module1.CLayerListCtrl_GetThisMessageMap());
        // UpdateFormForClass accepts a null this pointer. DataValuesPageWnd_Destruct removes the
        // window from Module1.windows.
        Module1.CDataValuesPage_UpdateFormForClass(null);
        var wnd = Module1.CreateDialogItem(null, 0);
        Module1.DataValuesPageWnd_Destruct((Microsoft.VisualC.MFC.DataValuesPageWnd*)wnd);
        Assert.False(Module1.windows.ContainsKey((IntPtr)wnd));
        Module1.free(wnd);

        var column = Alloc<RecordPickerColumnInfoRoot>();
        Module1.RecordPickerColumnInfoRoot_New(column);
        Assert.Null(Module1.RecordPickerColumnInfoRoot_To_Managed(column));
        var info = new Seagull.Forms.Controls.RecordPickerColumnInfo();
        // The target is set straight through the handle that New created. No Destroy is called for
        // this root, so handle.Free releases it here.
        var handle = GCHandle.FromIntPtr((IntPtr)(*(long*)column));
        handle.Target = info;
        Assert.Same(info, Module1.RecordPickerColumnInfoRoot_To_Managed(column));
        handle.Free();
        Module1.free(column);

        var root = Alloc<DataValuesPageDelegateRoot>();
        Module1.DataValuesPageDelegateRoot_New(root);
        var proxy = new DataValuesPage.delegate_proxy_type();
        Module1.DataValuesPageDelegateRoot_To_Unsafe(root, proxy);
        Assert.Same(proxy, Module1.DataValuesPageDelegateRoot_From_Unsafe(root));
        Assert.Same(proxy, Module1.DataValuesPageDelegateRoot_To_Managed(root));
        // After Destroy the slot is zero, and To_Managed throws InvalidOperationException instead
        // of returning null.
        Module1.DataValuesPageDelegateRoot_Destroy(root);
        Assert.Throws<InvalidOperationException>(() => Module1.DataValuesPageDelegateRoot_To_Managed(root));
        Module1.free(root);
    }
}
