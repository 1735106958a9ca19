// Stand-in for the native half that Module1.FillOptionsAndScripts.cs calls: property pages, fill options page, colour-picker button, script editor engine, scales, security centre, trial features, documents and rich-text views.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Imitates the native side with fixed-size empty structs, pointer pass-throughs and constant
/// results, and records many calls by name in a per-thread list (engineCalls), so callers can check
/// which native entry points ran and with what arguments; activeView, activeDocument and
/// securityCenterDenies are plain statics that set what the matching calls return.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PositionPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BoxOptionsPage { }
[StructLayout(LayoutKind.Sequential, Size = 560)] internal struct BtFillOptionsPageManaged { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FillOptionsFormHandle { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct BtFillOptionsForm { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FillStyleData { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CircleOptionsPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PointXYArrayCollection { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PointXYArrayStack { }
/// <summary>
/// Holds only head, tail and count, unlike MFC's CPtrList, which derives from CObject and also
/// keeps a free-node list, a block pool and a block size.
/// </summary>
[StructLayout(LayoutKind.Sequential)] internal unsafe struct CPtrList { public __POSITION* m_pNodeHead, m_pNodeTail; public long m_nCount; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LineOptionsPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LineCapComboBox { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ModifyRFIDPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct RFIDEncoderPageControl { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct RFIDEncoderPropertiesHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ShapeOptionsPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BarcodePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DialogPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CPropertyPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DataEntryControlPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ListBoxDelegateHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ScalePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ScalePageControl { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ScaleModelsDepotHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ScalesDepotHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ScaleSettingsHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ScaleSettingsPage { }
[StructLayout(LayoutKind.Sequential, Size = 840)] internal struct ColorPickerButton { public ColorData Color; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ColorData { public int Rgb; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ColorPickerButtonWindow { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CColorPickerCustomCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FontOutlinePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BtScriptEditorDialog { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ScriptEditorHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ScriptDocumentFolderHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ScriptDocumentItemHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ScriptEditorEngine_PCT { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FormatDoc { public TrialFeaturesManager.FeatureId FirstTrialFeature; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BTLocationManager { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LocationSetupHandle { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PageView { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct RichTextEditView { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct RichTextDotNetView { internal enum UpdateLevel { Indexing, Grid, Results, Thresholds } }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BtScriptEditor_AllObjectsBridge { internal enum DataSourceType { Database } }
namespace SSecurityCenterSupport { internal enum InteractiveType { ApiDefault, AllowInteractive } }
namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct ColorPickerButtonAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct Allocator { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct AllocatorVector { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ColorPickerButtonPointer { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct _Exact_args_t { }
}

internal unsafe partial class Module1
{
    [ThreadStatic] static List<string> engineCallList;
    internal static List<string> engineCalls => engineCallList ??= new List<string>();
    static void EngineCall(string name) => engineCalls.Add(name);
    static readonly Dictionary<string, uint> registeredMessages = new Dictionary<string, uint>();
    static readonly BarTender.Managed.FillOptions.DelegateShowColorDropDown colorDropDown = () => EngineCall("teu");
    internal static readonly void* teu = (void*)Marshal.GetFunctionPointerForDelegate(colorDropDown);
    internal static char* tuc, twl;
    internal static uint tuv, twx;
    internal static ObjectEditorView* activeView;
    internal static FormatDoc* activeDocument;
    internal static bool securityCenterDenies;

    internal static void ajpv(PositionPage* d) { }
    internal static bool ajqb(PositionPage* d, bool onOK) { EngineCall($"ajqb {onOK}"); return true; }
    internal static AFX_MSGMAP* ajrl() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ajtd() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ajvn() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ajwx() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ajys() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* akag() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* akdh() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* akgb() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* akjq() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aknq() => (AFX_MSGMAP*)StaticBlock();
    internal static CRuntimeClass* aulm() => (CRuntimeClass*)StaticBlock();

    internal static BtFillOptionsPageManaged* ajsf(BtFillOptionsPageManaged* d)
    {
        ajsq(ajss((FillOptionsFormHandle*)d), new BarTender.Managed.FillOptions.FillOptionsForm());
        return d;
    }
    internal static void ajsg(BtFillOptionsPageManaged* d) { ajsp((FillOptionsFormHandle*)d)?.Dispose(); ajsr((FillOptionsFormHandle*)d); }
    internal static void ajsm(BtFillOptionsPageManaged* d, FillStyleData* data) => *ajsn(d) = *data;
    internal static FillStyleData* ajsn(BtFillOptionsPageManaged* d) => (FillStyleData*)((byte*)d + 8);

    internal static void anvg(CPtrList* d)
    {
        for (__POSITION* n = d->m_pNodeHead, next; n != null; n = next) { next = n->pNext; delete(n); }
        *d = default;
    }
    internal static void aopj(CPropertyPage* d) => anpq((CWnd*)d);
    internal static ObjectEditorView* anlx() => activeView;
    internal static void adnj(ObjectEditorView* view) => EngineCall("adnj");
    internal static void ajvt(LineOptionsPage* d, ObjectEditorView* view, ObjectData* data) => EngineCall("ajvt");
    internal static bool aogd(DataEntryControlPage* d, ObjectData* data) => data != null;
    internal static void akfb(ListBoxPage* d) => EngineCall("akfb");
    internal static bool aoyy(bool b, SSecurityCenterSupport.InteractiveType interactive, bool suppressLogging) => !securityCenterDenies;
    internal static bool anka(TrialFeaturesManager.FeatureId id, uint a, uint b) { EngineCall($"anka {id}"); return false; }
    internal static void akgn(ScalePage* d) => EngineCall("akgn");
    internal static void akgh(ScalePage* d) => EngineCall("akgh");

    static int CreateManagedControl(CWnd* d, Type type, uint style, tagRECT* rect, CWnd* parent, int id)
    {
        if (parent == null) return 0;
        var control = (System.Windows.Forms.Control)Activator.CreateInstance(type);
        if (rect != null) control.Bounds = System.Drawing.Rectangle.FromLTRB(rect->left, rect->top, rect->right, rect->bottom);
        if (windows.TryGetValue((IntPtr)parent, out var p) && p.Control != null) control.Parent = p.Control;
        windows[(IntPtr)d] = new NativeWindow { Parent = (IntPtr)parent, Id = id, Style = style, Control = control };
        return 1;
    }
    internal static int ajyl(RFIDEncoderPageControl* d, Type type, uint style, tagRECT* rect, CWnd* parent, int id) => CreateManagedControl((CWnd*)d, type, style, rect, parent, id);
    internal static int akir(ScaleSettingsPage* d, Type type, uint style, tagRECT* rect, CWnd* parent, int id) => CreateManagedControl((CWnd*)d, type, style, rect, parent, id);

    internal static ColorPickerButton* akjr(ColorPickerButton* d, bool b) => d;
    internal static void akkx(ColorPickerButton* d, ColorData* color) => d->Color = *color;
    internal static void akkb(ColorPickerButton* d) => EngineCall("akkb");
    internal static void akkc(ColorPickerButton* d) => EngineCall("akkc");
    internal static void akkl(ColorPickerButton* d) => EngineCall("akkl");
    internal static long anxq(CWnd* d) => 0;
    internal static int asij(CWnd* d, uint remove, uint add, uint flags)
    {
        if (!windows.TryGetValue((IntPtr)d, out var w)) return 0;
        uint old = w.Style;
        w.Style = (old & ~remove) | add;
        return 1;
    }
    internal static void aull(CWnd* d) => EngineCall("aull");
    internal static void amsu(CWnd* d) => EngineCall("amsu");
    internal static void auli(CWnd* d) => EngineCall("auli");

    internal static void aktr(ScriptEditorEngine_PCT* d, bool b, char* methodName, char* scriptCode) => EngineCall($"aktr {b} {(methodName == null ? "null" : new string(methodName))} {(scriptCode == null ? "null" : new string(scriptCode))}");
    internal static void akue(FormatDoc* doc, ATL.CString* objectName, _GUID dataSourceGuid, void* extra, ATL.CString* eventName, BtScriptEditor_AllObjectsBridge.DataSourceType type) =>
        EngineCall($"akue {new string(anjt((ATL.eu*)objectName))} {new string(anjt((ATL.eu*)eventName))} {type}");

    /// <summary>
    /// Ids are 0xC000 plus the number of names seen so far, counted only within this process and in
    /// the order of first registration, whereas Windows hands out one shared value per name for the
    /// whole session; a null name gives 0 here.
    /// </summary>
    internal static uint RegisterWindowMessageW(char* name)
    {
        if (name == null) return 0;
        string s = new string(name);
        if (!registeredMessages.TryGetValue(s, out uint id)) registeredMessages[s] = id = 0xC000u + (uint)registeredMessages.Count;
        return id;
    }
    internal static void zjz() => EngineCall("zjz");
    internal static FormatDoc* ankj(bool b) => activeDocument;
    internal static void auoo(FormatDoc* doc, int record, int flags) => EngineCall($"auoo {record} {flags}");
    internal static void akxs(RichTextDotNetView* d) => EngineCall("akxs");
    internal static void akxt(RichTextDotNetView* d) => EngineCall("akxt");
    internal static void akxu(RichTextDotNetView* d) => EngineCall("akxu");
    internal static void akxv(RichTextDotNetView* d) => EngineCall("akxv");
}
