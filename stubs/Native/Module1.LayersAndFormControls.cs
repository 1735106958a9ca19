// Stand-in for the native half that Module1.LayersAndFormControls.cs calls: the data navigator and layer list windows, the form-control, dialog and list item object data, the archive, display properties, the connection manager and the Win32 cursor calls.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BarTender.Managed.Layers;

/// <summary>
/// Imitates the native side with fixed-size empty structs, constructors that return their pointer
/// unchanged, layer-list commands recorded by name in engineCalls, and archive calls that only bump
/// counters in SArchive, so callers can check how often each serialization step ran.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BTDataNavigator { }
[StructLayout(LayoutKind.Sequential, Size = 312)] internal struct BTWinFormsDataNavigator { public class delegate_proxy_type { } }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NavigatorStripRoot { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NavigatorDelegateRoot { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BackgroundMagneticStripePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LayerPropertiesFormRoot { }
[StructLayout(LayoutKind.Sequential, Size = 320)] internal struct LayerListCtrl { }
[StructLayout(LayoutKind.Sequential)] internal struct DesignLayerData { public _GUID Id; public ATL.CString Name; }
[StructLayout(LayoutKind.Sequential, Size = 2424)] internal struct CalendarControlData { }
[StructLayout(LayoutKind.Sequential, Size = 2448)] internal struct CheckboxControlData { }
[StructLayout(LayoutKind.Sequential, Size = 2440)] internal struct DatePickerControlData { }
[StructLayout(LayoutKind.Sequential, Size = 2944)] internal struct DialogData { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DialogObjectList { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DialogViewList { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DialogView { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct UnitPoint { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HICON__ { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ColorDataList { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DataValuesPage { public class delegate_proxy_type { } }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DataValuesPageDelegateRoot { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct RecordPickerColumnInfoRoot { }
[StructLayout(LayoutKind.Sequential)] internal struct SArchive { public uint Version; public int Base, Old, Current, Trailer; }
[StructLayout(LayoutKind.Sequential)] internal struct ObjectDatabaseConnectionManager { public DatabaseConnectionManagerBase Base; }

internal unsafe partial class Module1
{
    internal static readonly _GUID GUID_NULL;
    internal static char* UpdateLayerListMessageName, controlDataMessageName;
    static HICON__* currentCursor;
    static readonly Dictionary<IntPtr, IntPtr> cursors = new Dictionary<IntPtr, IntPtr>();
    static Module1() => ID_EDIT_NEW_LAYER_FIRST = 0x8300;

    internal static BTWinFormsDataNavigator* BTWinFormsDataNavigator_Construct(BTWinFormsDataNavigator* d) { windows[(IntPtr)d] = new NativeWindow(); return d; }
    internal static void DeleteWindowPointer(CWnd** pp) { if (*pp == null) return; anpq(*pp); delete(*pp); *pp = null; }
    internal static AFX_MSGMAP* CBackgroundMagneticStripePage_GetThisMessageMap() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* CLayerListCtrl_GetThisMessageMap() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* CDataValuesPage_GetThisMessageMap() => (AFX_MSGMAP*)StaticBlock();
    internal static CRuntimeClass* CWnd_GetThisClass() => (CRuntimeClass*)StaticBlock();
    internal static CRuntimeClass* ControlObjectData_GetThisClass() => (CRuntimeClass*)StaticBlock();
    internal static CRuntimeClass* ObjectData_GetThisClass() => (CRuntimeClass*)StaticBlock();
    internal static CRuntimeClass* ListItemDataBase_GetThisClass() => (CRuntimeClass*)StaticBlock();

    internal static LayerListCtrl* CLayerListCtrl_Construct(LayerListCtrl* d) { LayerListGlobals.gUserControl = new LayerListControl(); return d; }
    internal static Guid GuidFromNative(_GUID g) => *(Guid*)&g;
    internal static _GUID* DesignLayerData_GetId(DesignLayerData* d) => &d->Id;
    internal static void Layer_From_LayerListItem(DesignLayerData* d, LayerListItem item)
    {
        if (item == null) return;
        *(Guid*)&d->Id = item.Id;
        fixed (char* name = item.Name) anjc((ATL.cn*)&d->Name, name);
    }
    internal static void LayerListCtrl_AfterParentalRelease_nIndexAsParam(LayerListCtrl* d, int index) => EngineCall($"AfterParentalRelease {index}");
    internal static bool LayerListCtrl_OnUpdateCmdUI_EditRenameLayer(LayerListCtrl* d, CCmdUI* cmd) => LayerListGlobals.gUserControl.ActiveLayer != null;
    internal static void LayerListCtrl_OnEditNewLayerCore(LayerListCtrl* d, ulong wParam, long lParam) => EngineCall($"NewLayer {wParam} {lParam}");
    internal static void LayerListCtrl_OnEditNewLayerRangeCore(LayerListCtrl* d, ulong wParam, long lParam) => EngineCall($"NewLayerRange {wParam} {lParam}");
    internal static void LayerListCtrl_OnEditDeleteLayerCore(LayerListCtrl* d, ulong wParam, long lParam) => EngineCall($"DeleteLayer {wParam} {lParam}");
    internal static void LayerListCtrl_OnEditPrintCurrentLayerCore(LayerListCtrl* d, ulong wParam, long lParam) => EngineCall($"PrintCurrentLayer {wParam} {lParam}");
    internal static void LayerListCtrl_OnEditPrintAllLayersCore(LayerListCtrl* d, ulong wParam, long lParam) => EngineCall($"PrintAllLayers {wParam} {lParam}");
    internal static void LayerListCtrl_OnEditPrintAllExceptCurrentLayerCore(LayerListCtrl* d, ulong wParam, long lParam) => EngineCall($"PrintAllExceptCurrentLayer {wParam} {lParam}");

    internal static CalendarControlData* CalendarControlData_Construct(CalendarControlData* d) => d;
    internal static CheckboxControlData* CheckboxControlData_Construct(CheckboxControlData* d) => d;
    internal static DatePickerControlData* DatePickerControlData_Construct(DatePickerControlData* d) => d;
    internal static NumberControlData* NumberControlData_Construct(NumberControlData* d) => d;
    internal static DialogData* DialogData_Construct(DialogData* d) => d;
    internal static ListItemData* ListItemData_Construct(ListItemData* d, bool b) => d;
    internal static void ObjectData_GetDisplayProperties(ObjectData* d, ObjectDisplayProperties* p) { p->Name = d->Name; p->NameId = 0; }
    internal static bool ObjectDisplayProperties_UsesDefaultName(ObjectDisplayProperties* p) => p->Name == null;
    internal static void ObjectDisplayProperties_SetNameId(ObjectDisplayProperties* p, int nameId) => p->NameId = nameId;
    internal static void ObjectView_AdjustProSizeBeforeResize(ObjectView* d, CPoint* startPos, CPoint* currPos) => EngineCall("AdjustProSizeBeforeResize");

    internal static void* AfxGetModuleState() => StaticBlock();
    /// <summary>
    /// Ignores the instance and never fails: each distinct name pointer gets its own 8-byte block
    /// once, and later calls with the same pointer return that block, while Win32 LoadCursorW
    /// returns NULL when no such cursor resource exists.
    /// </summary>
    internal static HICON__* LoadCursorW(void* instance, char* name)
    {
        if (!cursors.TryGetValue((IntPtr)name, out var h)) cursors[(IntPtr)name] = h = (IntPtr)@new(8);
        return (HICON__*)h;
    }
    /// <summary>
    /// Returns the previous handle as Win32 SetCursor does, but only stores the new one; nothing on
    /// screen changes.
    /// </summary>
    internal static HICON__* SetCursor(HICON__* cursor) { var old = currentCursor; currentCursor = cursor; return old; }

    internal static uint SArchive_GetObjectSchema(SArchive* ar) => ar->Version;
    internal static void SArchive_FinishObject(SArchive* ar) => ar->Trailer++;
    internal static void ListItemData_Serialize_Before_CurrentVersion(ListItemData* d, SArchive* ar) => ar->Old++;
    internal static void ListItemData_Serialize_CurrentVersion(ListItemData* d, SArchive* ar) => ar->Current++;
    internal static void DatabaseConnectionManagerBase_Release(DatabaseConnectionManagerBase* d) => d->RefCount--;
}
