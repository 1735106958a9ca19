// Stand-in for the native half's engine as Module1.EditionsVerifierAndQRPages.cs calls it: record, page, barcode and verifier blocks, and the natives over them.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Seagull.License;

[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BC2of5Page { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BC4StatePostalPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCAnkerPlesseyPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCAustPostPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCAztecPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCChannelCodePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCCode11Page { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCCode128Page { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCCode32Page { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCCompositePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCDatalogic25Page { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCDatamatrixPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCFullASCIIPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCGS1QrcodePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCIQRcodePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCJapanPostPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCKixPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCMSIPlesseyPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCMaxicodePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCMicroQrcodePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCPage { public bool ahhe; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCPharmacode1TPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCPharmacode2TPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCPlesseyPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCQrcodePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCRSSPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCRegularPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCTelepenPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCUSPS4StatePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BcData { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BcEncoder { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BcMaxicodeDataSourceTemplate { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BcMaxicodeGenerateTemplate { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CBitmap { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CGdiObject { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CObList { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CTreeCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DbFieldNamePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HR2of5Page { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRAnkerPlesseyPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRCode11Page { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRCode128Page { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRCode32Page { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRCompositePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRCompositeTab { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRDatalogic25Page { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRFullASCIIPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRGS1Page { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRMSIPlesseyPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRPlesseyPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRRegularPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRTelepenPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRUPCAPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRUPCEPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct IVerifierJob { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ObjectStringData { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct STreeCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ShapePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct StockDialog { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct StockPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SubStringFontDialog { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SubStringFontPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TableDataFieldNamePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TemplatePage { public int afgo; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct UTSymbologyData { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct VerifierJob { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct WorkspaceView { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ja { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zb { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zc { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zl { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zm { }
[StructLayout(LayoutKind.Sequential, Size = 192)] internal struct BcEncoderIQRcode { }
[StructLayout(LayoutKind.Sequential, Size = 18776)] internal struct BcIQRcodeData { }
[StructLayout(LayoutKind.Sequential, Size = 584)] internal struct TableRecordData { }
[StructLayout(LayoutKind.Sequential, Size = 576)] internal struct TemplateDesignDataEdit { }
/// <summary>
/// MFC's CUIntArray derives from CObject and also keeps m_nMaxSize and m_nGrowBy, so in MFC m_pData
/// does not sit at offset 0 as it does here.
/// </summary>
[StructLayout(LayoutKind.Sequential)] internal unsafe struct CUIntArray { public uint* m_pData; public long m_nSize; }
internal struct BcEncoderUCC { internal enum Type { UccEAN128, UccRSS_14, UccRSS_14_Truncated, UccRSS_Limited } }
internal struct BcId { internal enum BarCodeId { UccEAN128, UccRSS_14, UccRSS_14_Truncated, UccRSS_Limited } }
namespace ATL { [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zr { } }
namespace std { [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zp { } [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct zq { } }
namespace c { internal struct __clr_placement_new_t { } }
namespace Lib_PropertyPageNavigator { [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PropertyPageNavigatorDialog { } [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PropertyPageItem { } }

internal unsafe partial class Module1
{
    internal static readonly Dictionary<IntPtr, List<string>> drawnPasses = new Dictionary<IntPtr, List<string>>();
    internal static readonly Dictionary<uint, uint> arthValues = new Dictionary<uint, uint>();
    internal static readonly Dictionary<uint, int> arsrValues = new Dictionary<uint, int>();
    internal static readonly Dictionary<(IntPtr, int), IntPtr> compositeTabPages = new Dictionary<(IntPtr, int), IntPtr>();
    internal static uint xcr, xcq;
    internal static double llu;
    static void Draw(SDC* dc, string pass) { if (!drawnPasses.TryGetValue((IntPtr)dc, out var l)) drawnPasses[(IntPtr)dc] = l = new List<string>(); l.Add(pass); }
    internal static AFX_MSGMAP* aewr() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aeyp() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* afae() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* afcn() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* affx() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* afrd() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aftf() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aftz() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* afuw() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* afvr() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* afww() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* afyg() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agad() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agcs() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agee() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agfc() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agfw() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aggx() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aghu() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agkn() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agly() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agmw() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agni() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agnw() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agol() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agql() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agrl() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agso() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agtf() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agvh() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agwd() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agyg() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agzc() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* agzq() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ahab() => (AFX_MSGMAP*)StaticBlock();
    internal static CRuntimeClass* aofp() => (CRuntimeClass*)StaticBlock();
    internal static CRuntimeClass* asyy() => (CRuntimeClass*)StaticBlock();
    internal static TableRecordData* aevy(TableRecordData* d) => d;
    internal static ViewOptionsData* aflt(ViewOptionsData* d) => d;
    internal static BcIQRcodeData* agiw(BcIQRcodeData* d) => d;
    internal static BcEncoderIQRcode* asys(BcEncoderIQRcode* d) => d;
    internal static void xnn(TableRecordData* d, ja* list, int n) { }
    internal static void aexr(TableDataFieldNamePage* d) { }
    internal static void afsp(DbFieldNamePage* d) { }
    internal static void afxg(BCCode128Page* d, bool b) { }
    internal static void afyv(BCCompositePage* d, bool b) { }
    internal static void agmm(BCMicroQrcodePage* d, bool b) { }
    internal static void aezn(ShapePage* d) { }
    internal static void afbq(StockPage* d) { }
    internal static void asll(Lib_PropertyPageNavigator.PropertyPageNavigatorDialog* d) { }
    internal static void aniw(CObList* d) { }
    internal static void aspd(CTreeCtrl* d) => anpq((CWnd*)d);
    internal static int afgo(TemplatePage* d) => d->afgo;
    /// <summary>
    /// Unlike the Win32 call, this goes through the Windows Forms Clipboard, which throws
    /// ThreadStateException when the calling thread is not in a single-threaded apartment.
    /// </summary>
    internal static int IsClipboardFormatAvailable(uint format) => format != 0 && System.Windows.Forms.Clipboard.ContainsData(System.Windows.Forms.DataFormats.GetFormat((int)format).Name) ? 1 : 0;
    internal static void afha(TemplatePage* d, void* p) { }
    internal static bool afhg(TemplatePage* d) => false;
    internal static void afhc(TemplatePage* d) { }
    internal static void afio(TemplatePage* d) { }
    internal static void asif(SPropertyPage* d) { }
    internal static void asnl(TemplateDesignDataEdit* d) { }
    /// <summary>
    /// Always 0 here, whereas MFC returns the instance handle of a module for the resource.
    /// </summary>
    internal static nint AfxFindResourceHandle(nint id, int type) => 0;
    internal static nint LoadBitmapW(nint module, nint id) => LoadPlaceholder(2, id);
    internal static int aqop(CGdiObject* d, void* h) { if (h == null) return 0; *(void**)d = h; return 1; }
    internal static void afkx(std.zp* d) { }
    internal static void afnx(WorkspaceView* d, SDC* dc) => Draw(dc, "afnx");
    internal static int aqok(SDC* dc) => dc->aqok;
    internal static void afof(WorkspaceView* d, SDC* dc) => Draw(dc, "afof");
    internal static void afod(WorkspaceView* d, SDC* dc, int fillHole, int printing, int background) => Draw(dc, $"afod {fillHole} {printing} {background}");
    internal static void afob(WorkspaceView* d, SDC* dc, int fillHole, int printing, void* p, int n) => Draw(dc, $"afob {fillHole} {printing}");
    internal static bool ardn(SDC* dc) => dc->ardn;
    internal static bool aqoj(SDC* dc) => dc->aqoj;
    internal static uint arth(uint i) => arthValues.TryGetValue(i, out var v) ? v : 0;
    internal static int arsr(uint i) => arsrValues.TryGetValue(i, out var v) ? v : 0;
    internal static void CompileFeatureList(ref List<FeatureId> list, CUIntArray* a) { for (long i = 0; a != null && i < a->m_nSize; i++) list.Add((FeatureId)a->m_pData[i]); }
    internal static void afrw(DbFieldNamePage* d) { }
    internal static int asqw(CWnd* d, int b) => 0;
    internal static void afsg(DbFieldNamePage* d) { }
    internal static int aoko(ModifyPropertyPage* d, bool onOK) => 1;
    internal static void afss(DbFieldNamePage* d) { }
    internal static bool ahhe(BCPage* d) => d->ahhe;
    internal static void astl(HRGS1Page* d) { }
    internal static HRPage* agcf(HRCompositeTab* d, int id) => compositeTabPages.TryGetValue(((IntPtr)d, id), out var p) ? (HRPage*)p : null;
    internal static void ages(BCRegularPage* d) { }
    internal static void agho(BcMaxicodeGenerateTemplate* d) { }
    /// <summary>
    /// Follows the current thread's culture, whereas Win32 GetACP returns the ANSI code page of the
    /// system and does not change with the thread's culture.
    /// </summary>
    internal static uint GetACP() => (uint)System.Globalization.CultureInfo.CurrentCulture.TextInfo.ANSICodePage;
    internal static void ahll(BC4StatePostalPage* d, BcData* data) { }
    internal static void ahgy(BCPage* d, ObjectStringData* data) { }
    internal static void agig(BCQrcodePage* d) { }
    internal static void aolc(SPropertyPage* d, int id, bool enable) { var w = anpk((CWnd*)d, id); if (w != null) anzr(w, enable ? 1 : 0); }
    internal static void agrs(HRUPCAPage* d) { }
    internal static void agsh(HRUPCAPage* d, int n) { }
    internal static void ahhc(BCPage* d) { }
}
