// Stand-in for the native half's pages, dialogs, wizards and C++ library types that Module1.BarcodePagesAndWizards.cs reaches, and for the engine and MFC calls it makes on them.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _variant_t { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct abr { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct acg { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ach { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BC2DPharmacodePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCCodablockFPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCCode25Page { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCCode39Page { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCCode93iPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCDotcodePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCGridMatrixPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCHanXinCodePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCPosiCodePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCPostalPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCUPCAPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCUPCPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BTSymbolButton { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CDialog { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CDragListBox { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DataSourcePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DataSourceSourcePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ExportPreviewLabelExecuter { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FillStylePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct fn { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FontPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FormatOptionsGeneralPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FormatOptionsViewPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRBC412Page { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRCode25Page { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRCode39Page { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HRUPCPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HumanReadablePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ImageCroppingPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ImageEffectsPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ImageProcessingPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LineStylePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NewFormatData { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NewFormatWizard { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NfwPageBackgroundTemplate { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct NumericRangeCheckingTransformDialog { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct nx { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct po { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PrinterTemplatePrintSystemOptionsPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PropertyPageFolderContent_Base { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PropertyPageFolderContent_LabelDesign { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PropertyPageFolderContent_PromptDesign { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ReprintExecuter { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ReturnComboBox { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct RFIDPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SBitmapButton { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SDragListBox { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SEdit { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SScaledIntEdit { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SValueMap { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SWizardEx { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SWizardExPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SWizardExPageControl { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct uf { }
[StructLayout(LayoutKind.Sequential, Size = 155648)] internal struct NfwPageControlPageSetupCard { }
[StructLayout(LayoutKind.Sequential, Size = 129784)] internal struct NfwPageControlPageSetupCD { }
[StructLayout(LayoutKind.Sequential, Size = 278528)] internal struct NfwPageControlPageSetupLaser { }
[StructLayout(LayoutKind.Sequential, Size = 281368)] internal struct NfwPageControlPageSetupRoll { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct tagVARIANT { }
internal enum RenderSide { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct v { [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct __clr_placement_new_t { } }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct h { [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct __clr_placement_new_t { } }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct j { [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct __clr_placement_new_t { } }
namespace std { [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jm { } [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct aaz { } [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct abb { } [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct abd { } [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct abe { } [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct abf { } [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct abh { } }
namespace ATL { [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct abn { } }

internal unsafe partial class Module1
{
    internal static AFX_MSGMAP* ahav() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ahbq() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ahcf() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ahdh() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ahdt() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ahel() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ahfg() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ahfw() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ahlg() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ahlx() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ahml() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ahna() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ahnp() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ahoe() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ahwi() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ahzo() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aiam() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aicb() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aiee() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aigy() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aikg() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aile() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aium() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* aiwe() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ajan() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ajck() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ajdk() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ajhw() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ajka() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ajlp() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ajmy() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* ajpd() => (AFX_MSGMAP*)StaticBlock();
    internal static CRuntimeClass* athr() => (CRuntimeClass*)StaticBlock();
    internal static ATL.CString* GetString(uint id) => (ATL.CString*)StaticBlock();
    internal static int anus(SPropertyPage* p) => 1;
    internal static void assk(ModifyPropertyPage* p, uint descriptionId) => EngineCall($"assk {descriptionId}");
    internal static void assk(ModifyPropertyPage* p, uint descriptionId, bool value) => EngineCall($"assk {descriptionId} {value}");
    internal static bool ahbl(BC2DPharmacodePage* p, bool enable)
    {
        bool any = false;
        foreach (var w in windows.Values) if (w.Parent == (IntPtr)p) { w.Enabled = enable; any = true; }
        return any;
    }
    internal static void ahhd(BCPage* p) => EngineCall("ahhd");
    internal static long anlg(CDialog* d) { using (var f = new BarTender.Managed.OkCancelForm()) return f.ShowDialog() == DialogResult.OK ? 1 : 2; }
    internal static void atfy(SWizardEx* w) => EngineCall("atfy");
    internal static void atfx(SWizardEx* w) => EngineCall("atfx");
    internal static NfwPageControlPageSetupCard* ahxt(NfwPageControlPageSetupCard* p) => p;
    internal static NfwPageControlPageSetupCard* ahxt(NfwPageControlPageSetupCard* p, NfwPageControlPageSetupCard* src) { *p = *src; return p; }
    internal static NfwPageControlPageSetupCD* ahye(NfwPageControlPageSetupCD* p) => p;
    internal static NfwPageControlPageSetupCD* ahye(NfwPageControlPageSetupCD* p, NfwPageControlPageSetupCD* src) { *p = *src; return p; }
    internal static NfwPageControlPageSetupLaser* ahyq(NfwPageControlPageSetupLaser* p) => p;
    internal static NfwPageControlPageSetupLaser* ahyq(NfwPageControlPageSetupLaser* p, NfwPageControlPageSetupLaser* src) { *p = *src; return p; }
    internal static NfwPageControlPageSetupRoll* ahzf(NfwPageControlPageSetupRoll* p) => p;
    internal static NfwPageControlPageSetupRoll* ahzf(NfwPageControlPageSetupRoll* p, NfwPageControlPageSetupRoll* src) { *p = *src; return p; }
    internal static int ahyx(NfwPageControlPageSetupLaser* p, int step, ulong* userData) => step + 1;
    internal static bool ahyy(NfwPageControlPageSetupLaser* p, int step, ulong* userData) => true;
    internal static void ahqb(std.jm* s) { free(*(void**)s); *(void**)s = null; }
    internal static void ahuh(std.abd* s) { free(*(void**)s); *(void**)s = null; }
    internal static void ahuh(ulong p) => free((void*)p);
    internal static void VariantInit(tagVARIANT* v) => *(ushort*)v = 0;
    internal static uint SysStringByteLen(ulong bstr) => bstr == 0 ? 0 : *(uint*)(bstr - 4);
    internal static char* SysAllocStringByteLen(sbyte* s, uint len)
    {
        var b = (byte*)@new(len + 6);
        *(uint*)b = len;
        if (s != null) Buffer.MemoryCopy(s, b + 4, len, len);
        return (char*)(b + 4);
    }
    internal static char* PathFindFileNameW(char* path)
    {
        char* name = path;
        for (char* c = path; *c != 0; c++) if ((*c == '\\' || *c == '/' || *c == ':') && c[1] != 0 && c[1] != '\\' && c[1] != '/') name = c + 1;
        return name;
    }
    internal static void aicy() { }
    internal static void atko(SBitmapButton* b, uint flags, CPoint point) => EngineCall("atko");
    internal static void aiem(BTSymbolButton* b) => EngineCall("aiem");
    internal static void aihf(NumericRangeCheckingTransformDialog* d, int value) => EngineCall($"aihf {value}");
    internal static void amsh(SDialog* d) => EngineCall("amsh");
    internal static void anwq(CWnd* w) => EngineCall("anwq");
    internal static int SeagullMessage(uint id, CWnd* parent, char* text, long a1, long a2, long a3, long a4, long a5, long a6, long a7, long a8, long a9, long a10, long a11, long a12, long a13, long a14, long a15) { EngineCall($"SeagullMessage {id}"); return 1; }
    static readonly Dictionary<IntPtr, List<KeyValuePair<string, IntPtr>>> folderItems = new Dictionary<IntPtr, List<KeyValuePair<string, IntPtr>>>();
    internal static readonly Dictionary<IntPtr, IntPtr> selectedItems = new Dictionary<IntPtr, IntPtr>();
    internal static Lib_PropertyPageNavigator.PropertyPageItem* CreatePropertyPageItem(PropertyPageFolderContent_Base* folder, string name)
    {
        var item = (IntPtr)@new(8);
        if (!folderItems.TryGetValue((IntPtr)folder, out var list)) folderItems[(IntPtr)folder] = list = new List<KeyValuePair<string, IntPtr>>();
        list.Add(new KeyValuePair<string, IntPtr>(name, item));
        return (Lib_PropertyPageNavigator.PropertyPageItem*)item;
    }
    internal static Lib_PropertyPageNavigator.PropertyPageItem* aimr(PropertyPageFolderContent_Base* folder, ATL.cn* name)
    {
        if (folderItems.TryGetValue((IntPtr)folder, out var list)) foreach (var i in list) if (i.Key == new string(anjt((ATL.eu*)name))) return (Lib_PropertyPageNavigator.PropertyPageItem*)i.Value;
        return null;
    }
    internal static void aimx(PropertyPageFolderContent_Base* folder, Lib_PropertyPageNavigator.PropertyPageItem* item, bool force) => selectedItems[(IntPtr)folder] = (IntPtr)item;
    internal static void aivd(DataSourceDataTypePage* p) => EngineCall("aivd");
    internal static void aivc(DataSourceDataTypePage* p) => EngineCall("aivc");
    static readonly Dictionary<IntPtr, IntPtr> pageSources = new Dictionary<IntPtr, IntPtr>();
    internal static CWnd* aiwv(DataSourcePage* p) { foreach (var w in windows) if (w.Value.Parent == (IntPtr)p) return (CWnd*)w.Key; return null; }
    internal static DataSource* aiwu(DataSourcePage* p) => pageSources.TryGetValue((IntPtr)p, out var s) ? (DataSource*)s : null;
    internal static void aiym(DataSourcePage* p, DataSource* s) { EngineCall("aiym"); pageSources[(IntPtr)p] = (IntPtr)s; }
    internal static void aiwq(DataSourcePage* p) => EngineCall("aiwq");
    internal static void aiyj(DataSourcePage* p) => EngineCall("aiyj");
    internal static void aiwr(DataSourcePage* p) => EngineCall("aiwr");
    internal static void aiyk(DataSourcePage* p) => EngineCall("aiyk");
    internal static void aixh(DataSourcePage* p, int message) => EngineCall($"aixh {message}");
    internal static void adna(ObjectEditorView* v) => EngineCall("adna");
    internal static void aizq(fn* p) { }
    internal static void atzo(CDragListBox* p) => anpq((CWnd*)p);
    internal static void ylx(SEdit* p) => anpq((CWnd*)p);
    internal static void ajgw(nx* p) { }
    internal static void ajhj(abr* p) { }
}
