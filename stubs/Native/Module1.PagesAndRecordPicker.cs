// Stand-in for the native half as Module1.PagesAndRecordPicker.cs calls it: the page-setup, order, paper, printer, verifier, screen-data and script pages, the record picker control data, the performance publisher, the suite licence (which never answers licensed), archives, resources and the hosted WinForms controls.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Gives the page-setup, printer and record-picker code opaque blocks, empty hooks and fixed
/// answers: asdy is always false, asdx always 0, and the OK handlers give 1 or true. aoya returns
/// the handle as a CWnd only when it is a key of windows, else null. The archive hooks only count
/// calls in the Base, Old and Current fields of SArchive. aeov and aeou hand out copies, so callers
/// cannot change the static name lists.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct AutoLock { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CMenu { public IntPtr m_hMenu; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct OrderPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PagePreview { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PageSetupDialog { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PageSetupPaperPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PageSetupTab { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PaperPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PaperPageThermal { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PredefinedStocksPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PreferencesData { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PrintVerifierPage { }
[StructLayout(LayoutKind.Sequential, Size = 2856)] internal struct RecordPickerControlData { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct RFIDSecurityPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SRichEditPad { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SRichEdit { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ScreenDataPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ToolbarStruct { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BtwVersion { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct xk { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct xl { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct xn { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct xv { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tx { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ty { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tz { }
internal enum ViewId { }
namespace LibLicense { [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SuiteVersion { } }
namespace u { internal struct __clr_placement_new_t { } }
namespace std { [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct xu { } }
namespace Gdiplus
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Graphics { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct Color { }
}

internal unsafe partial class Module1
{
    internal static readonly List<string> namedDataSources = new List<string>(), databaseFieldNames = new List<string>(), databaseFieldDisplayNames = new List<string>();
    internal static HWND__* focusWindow;
    internal static nint AfxFindResourceHandle(long id, long type) => AfxFindResourceHandle((nint)id, (int)type);
    internal static nint LoadPlaceholder(int type, long id) => (ulong)id > 0xFFFF ? 0 : (nint)StaticBlock($"resource {type} {id}");
    /// <summary>
    /// The module handle is ignored, unlike Win32 LoadMenuW, which searches that module; an id
    /// above 0xFFFF gives 0.
    /// </summary>
    internal static nint LoadMenuW(nint module, long id) => LoadPlaceholder(4, id);
    internal static int arma(CMenu* d, nint menu) { d->m_hMenu = menu; return menu != 0 ? 1 : 0; }
    internal static int GdipDeleteGraphics(long h) => GdipDeletePen(h);
    internal static HWND__* GetFocus() => focusWindow;
    internal static CWnd* aoya(HWND__* h) => windows.ContainsKey((IntPtr)h) ? (CWnd*)h : null;
    internal static int aqbp(CWnd* w) => windows.TryGetValue((IntPtr)w, out var s) ? s.Id : 0;
    internal static AFX_MSGMAP* adrg() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* adsi() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aduo() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* adxa() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* adzc() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aean() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aedi() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aehr() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aejh() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aeog() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aeql() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aesw() => (AFX_MSGMAP*)StaticBlock();
    internal static void adrv(OrderPage* d) { }
    internal static void adzx(PaperPage* d) { }
    internal static void aeba(PaperPageThermal* d) { }
    internal static void aebi(PaperPageThermal* d) { }
    internal static void aeby() { }
    internal static void aeca() { }
    internal static BtwVersion* znd() => (BtwVersion*)StaticBlock();
    internal static bool asdy(LibLicense.SuiteVersion* version) => false;
    internal static uint asdx() => 0;
    internal static int anwc(CPropertyPage* d, tagMSG* msg) => 0;
    internal static int aonl(SPropertyPage* d, bool onOK) => 1;
    internal static bool aekb(PrintVerifierPage* d, bool onOK) => true;
    internal static RecordPickerControlData* aekt(RecordPickerControlData* d) { ((PromptEntryControlData*)d)->TrialFeature = TrialFeaturesManager.FeatureId.RecordPicker; return d; }
    internal static void apzd(PromptEntryControlData* d, SArchive* ar) => ar->Base++;
    internal static void aekx(RecordPickerControlData* d, SArchive* ar) => ar->Old++;
    internal static void aeky(RecordPickerControlData* d, SArchive* ar) => ar->Current++;
    internal static bool apyt(TrialFeaturesManager.FeatureId a, TrialFeaturesManager.FeatureId b) => a == b;
    internal static List<string> aeov() => new List<string>(namedDataSources);
    internal static void aeou(ref List<string> names, ref List<string> displayNames) { names = new List<string>(databaseFieldNames); displayNames = new List<string>(databaseFieldDisplayNames); }
    internal static void aeps(std.xu* d) { }
    internal static int aepu(Microsoft.VisualC.MFC.xt* d, Type type, uint style, tagRECT* rect, CWnd* parent, int id) => CreateManagedControl((CWnd*)d, type, style, rect, parent, id);
    internal static void asim(SRichEdit* d) { }
    internal static void aerh(ScreenDataPage* d) { }
    internal static void aevb(AutoLock* d, bool release) { }
}
