// Stand-in for the native half as Module1.ShapesAndEditorView.cs calls it: the object data classes (box, circle, line, shape), their views, the object editor view, the media page, GDI+'s flat API and the Win32 calls.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Keeps object, view and option data in plain structs whose accessors read or write single fields,
/// and most view and page calls have empty bodies. StaticBlock hands out one 16-byte block per
/// calling member name, and these blocks serve as message maps and runtime classes. Table line
/// styles come from dictionaries keyed by view, row and column, and a missing key gives null.
/// </summary>
[StructLayout(LayoutKind.Sequential)] internal unsafe struct ObjectData { public int XOffset, YOffset; public bool aqwq; public int HelpId; public char* Name; internal enum SizeSupport { All, SizeSupport_ResizableObject } internal enum SizeMode { SizeMode_AspectLocked } internal enum BackgroundMode { BackgroundMode_Global } }
[StructLayout(LayoutKind.Sequential, Size = 0xd28)] internal struct BoxData { }
[StructLayout(LayoutKind.Sequential, Size = 0xca8)] internal struct CircleData { }
[StructLayout(LayoutKind.Sequential, Size = 0xaa0)] internal struct LineData { }
[StructLayout(LayoutKind.Sequential, Size = 0xce8)] internal struct ShapeData { }
[StructLayout(LayoutKind.Sequential)] internal unsafe struct ShapeParameters { public fixed float Value[15], Min[15], Max[15]; }
[StructLayout(LayoutKind.Sequential)] internal struct LineStyleData { public int Width; }
[StructLayout(LayoutKind.Sequential)] internal struct ViewOptionsData { public bool afmo, afmp, afmq, afmr; }
[StructLayout(LayoutKind.Sequential, Size = 0x2fe8)] internal unsafe struct ObjectEditorView { public int Zoom, Mode; public FormatOptionsDialog.StartMode StartMode; public ViewOptionsData* Options; public bool Modified; public int Snap; public ushort Units; public int Divisions; }
[StructLayout(LayoutKind.Sequential)] internal struct CCmdUI { public bool Checked; }
internal struct FormatOptionsDialog { internal enum StartMode { BarCodeProps, BoxProps, CircleProps } }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CompoundPatternComboBox { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SComboBox { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LineStylePanel { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ModifyPropertyPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SPropertyPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct MediaHandlingPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PageSetupData { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ObjectView { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BoxView { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CircleView { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LineView { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TableView { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LayoutView { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SRect { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ObjectHitTest { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ObjectDataList { public int Count; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct wx { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CObArray { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tagCREATESTRUCTW { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CView { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CScrollView { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SView { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CException { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SToolboxPaneItem { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CRgn { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CDC { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SDC { public int aqok; public bool ardn, aqoj; }
namespace Gdiplus
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Pen { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Matrix { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GraphicsPath { }
}
namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct wp { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct wq { }
}

internal unsafe partial class Module1
{
    static readonly Dictionary<string, IntPtr> staticBlocks = new Dictionary<string, IntPtr>();
    static void* StaticBlock([CallerMemberName] string name = null)
    {
        if (!staticBlocks.TryGetValue(name, out var p)) staticBlocks[name] = p = (IntPtr)@new(16);
        return (void*)p;
    }
    internal static readonly Dictionary<(IntPtr, int, int), IntPtr> tableRowLines = new Dictionary<(IntPtr, int, int), IntPtr>(), tableColumnLines = new Dictionary<(IntPtr, int, int), IntPtr>();
    internal static readonly List<long> gdipDeleted = new List<long>();
    internal static uint idl, idj;
    internal static char* hpb, hpa, hoz, hoy, hox, how, hov, hou, hot, hos, hor, hoq, hop, hoo, hon, hom, hol, hok, hoj, hoi, hoh, hog, hof;
    /// <summary>
    /// Compares ordinally and returns only -1, 0 or 1. Win32 lstrcmpW compares by the user's locale
    /// instead, so the order of mixed-case or accented text can differ from the real call.
    /// </summary>
    internal static int lstrcmpW(char* a, char* b) => a == null || b == null ? (a == b ? 0 : a == null ? -1 : 1) : Math.Sign(string.CompareOrdinal(new string(a), new string(b)));
    internal static uint GetDoubleClickTime() => (uint)System.Windows.Forms.SystemInformation.DoubleClickTime;
    /// <summary>
    /// Only records the handle in gdipDeleted and frees nothing, unlike GDI+, which releases the
    /// object. As in GDI+, a zero handle gives 2 (InvalidParameter), and the matrix and path calls
    /// below share this behaviour.
    /// </summary>
    internal static int GdipDeletePen(long h) { gdipDeleted.Add(h); return h == 0 ? 2 : 0; }
    internal static int GdipDeleteMatrix(long h) => GdipDeletePen(h);
    internal static int GdipDeletePath(long h) => GdipDeletePen(h);
    internal static void GdipFree(void* p) => free(p);
    internal static void ycl(SComboBox* d) => anpq((CWnd*)d);
    internal static void anxj(ModifyPropertyPage* d, bool modified) => EngineCall($"anxj {modified}");
    internal static int aoph(SPropertyPage* d) => 1;
    internal static AFX_MSGMAP* acdq() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aczc() => (AFX_MSGMAP*)StaticBlock();
    internal static CRuntimeClass* aqxf() => (CRuntimeClass*)StaticBlock();
    internal static CRuntimeClass* arwp() => (CRuntimeClass*)StaticBlock();
    internal static void acdy(MediaHandlingPage* d, PageSetupData* data) { }
    internal static void acef(MediaHandlingPage* d) { }
    internal static BoxData* acex(BoxData* d) => d;
    internal static CircleData* achj(CircleData* d) => d;
    internal static LineData* acjl(LineData* d) => d;
    internal static ShapeData* acmx(ShapeData* d) => d;
    internal static ObjectEditorView* aczd(ObjectEditorView* d) => d;
    internal static bool aqwq(ObjectData* d) => d->aqwq;
    internal static int aqwp(ObjectData* d) => d->HelpId;
    internal static int aqxy(ObjectData* d) => d->XOffset;
    internal static int aqxz(ObjectData* d) => d->YOffset;
    internal static void aqxv(ObjectData* d, int x) => d->XOffset = x;
    internal static void aqxu(ObjectData* d, int y) => d->YOffset = y;
    internal static void acke(LineData* d) { }
    internal static void aqyr(ShapeParameters* p) { for (int i = 0; i < 15; i++) p->Value[i] = p->Min[i] = p->Max[i] = 0; }
    internal static void aqyq(ShapeParameters* p, int slot, float value, float min, float max) { p->Value[slot] = value; p->Min[slot] = min; p->Max[slot] = max; }
    internal static void aqyq(ShapeParameters* p, int slot, float value) => p->Value[slot] = value;
    internal static void apos(ObjectView* d, SRect* r, ObjectHitTest* res) { }
    internal static void apoy(ObjectView* d, int hint, CObject* hintObject) { }
    internal static void acpm(BoxView* d, int flag) { }
    internal static void acqz(CircleView* d, int flag) { }
    internal static void acsn(LineView* d, int flag) { }
    internal static LineStyleData* acvf(TableView* d, int row, int column) => tableRowLines.TryGetValue(((IntPtr)d, row, column), out var p) ? (LineStyleData*)p : null;
    internal static LineStyleData* acva(TableView* d, int row, int column) => tableColumnLines.TryGetValue(((IntPtr)d, row, column), out var p) ? (LineStyleData*)p : null;
    internal static int aqup(LineStyleData* d) => d->Width;
    internal static void ardi(LayoutView* d) { }
    internal static void arvy(CObArray* d) { }
    internal static void adaf(ObjectEditorView* d, int id) { }
    internal static int adal(ObjectEditorView* d) => d->Snap;
    internal static void adan(ObjectEditorView* d, int* pt) => adan(d, pt, d->Units, d->Divisions);
    internal static bool adba(ObjectEditorView* d) => false;
    internal static bool adbb(ObjectEditorView* d, bool b) => false;
    internal static int arts(CView* d, tagCREATESTRUCTW* cs) => 0;
    internal static int adoa(ObjectEditorView* d) => d->Mode;
    internal static void adcc(ObjectEditorView* d) { }
    internal static void adcd(ObjectEditorView* d) { }
    internal static void arsn(CScrollView* d, CPoint* p) { }
    internal static void apow(SView* d, CPoint* p, int n) { }
    internal static void addl(ObjectEditorView* d, bool b) { }
    internal static void adfy(ObjectEditorView* d, bool b) { }
    internal static void arpp() { }
    internal static void aczj(ObjectEditorView* d, FormatOptionsDialog.StartMode mode) => d->StartMode = mode;
    internal static void adgr(ObjectEditorView* d, int zoom) => d->Zoom = zoom;
    internal static void adgz(ObjectEditorView* d, CCmdUI* cmd, int zoom) => cmd->Checked = d->Zoom == zoom;
    internal static void adhj(ObjectEditorView* d, long n) { }
    internal static void armt(ObjectEditorView* d, bool b) { }
    internal static void adbn(ObjectEditorView* d) { }
    internal static void artk(SView* d) { }
    internal static void ReportStdException(CException* e) { }
    internal static ViewOptionsData* adab(ObjectEditorView* d) => d->Options;
    internal static bool afmo(ViewOptionsData* d) => d->afmo;
    internal static bool afmp(ViewOptionsData* d) => d->afmp;
    internal static bool afmq(ViewOptionsData* d) => d->afmq;
    internal static bool afmr(ViewOptionsData* d) => d->afmr;
}
