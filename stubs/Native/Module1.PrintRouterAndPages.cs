// Stand-in for the native half as Module1.PrintRouterAndPages.cs calls it: its pages, controls and containers, the page base-class calls and message maps, the managed-control hosts, the string array, variants, file deletion, the text auto-fit data and the print-logging singleton.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace std
{
    /// <summary>
    /// Backs the print-router and property-page code with fixed-size opaque blocks and calls that
    /// do little. Message maps come from StaticBlock, the calls on the std blocks have empty
    /// bodies, and zmz returns printDataSingleton as stored, which is null until it is assigned.
    /// aojg resizes a CStringArray to exactly size slots. It passes entries from size upward to
    /// anjs, copies the survivors into a new buffer of 8 bytes per entry, frees the old buffer, and
    /// keeps growBy when the new value is negative. For example, cutting 5 entries to 2 releases
    /// entries 2 to 4, and size 0 leaves a null buffer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct lx { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct ly { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct li { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mu { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mt { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ms { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mv { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mw { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mx { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct na { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct nb { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct nc { }
    [StructLayout(LayoutKind.Sequential, Size = 48)] internal struct nh { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ni { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct nk { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct no { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct np { }
}
namespace Microsoft.VisualC.MFC
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mg { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mp { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct oj { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct op { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct oy { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct pg { }
}

[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ModifyWatermarkPage { public class delegate_proxy_type { } }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DropdownListBoxPage { public class delegate_proxy_type { } }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LayoutColumnsPage { public class delegate_proxy_type { } }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LayoutRowsPage { public class delegate_proxy_type { } }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DataSourceDataTypeForm { public class delegate_proxy_type { } }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DynamicLayoutPage { public class delegate_proxy_type { } }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct mi { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ol { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct os { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct pa { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct pd { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct pi { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct qh { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PrintLanguagesPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BordersAndShadingPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct AlignmentPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct AutoFitPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BackgroundColorPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BackgroundDesignTemplatePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BackgroundImageProcessingDialog { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BackgroundPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BackgroundPicturePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BackgroundPicturePageBase { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PageSetupPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BorderPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BarcodeBrowser { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ClipArtBrowser { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CharacterFilterTransformFormBridge { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCGS1DatamatrixPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCUSPSPlanetPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCCEPNetPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BCSingaporePostPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CButton { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SCheckBox { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SRadioButton { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SIntEdit { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SEditPath { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SEditFileName { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SDecimal { }
[StructLayout(LayoutKind.Sequential)] internal unsafe struct CStringArray { public ATL.cn* m_pData; public long m_nSize, m_nGrowBy; }
[StructLayout(LayoutKind.Sequential)] internal unsafe struct TextData { public bool aomp; public AutoFitData* aokj; }
[StructLayout(LayoutKind.Sequential)] internal struct AutoFitData { public bool aomr; }
[StructLayout(LayoutKind.Sequential)] internal struct XMLReturnPrintDataSingleton { public long PrintId; }

internal unsafe partial class Module1
{
    internal static readonly void* bwu = @new(8);
    internal static XMLReturnPrintDataSingleton* printDataSingleton;
    internal static AFX_MSGMAP* yci() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* yjo() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* yls() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* yuw() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* yxc() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* yyk() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* yzb() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* zac() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* zbm() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* zgo() => (AFX_MSGMAP*)StaticBlock();
    internal static void yef(void* d) => EngineCall("yef");
    internal static Guid aaer(_GUID g) => *(Guid*)&g;
    internal static int yei(Microsoft.VisualC.MFC.mp* d, Type type, uint style, tagRECT* rect, CWnd* parent, int id) => CreateManagedControl((CWnd*)d, type, style, rect, parent, id);
    internal static int yqk(Microsoft.VisualC.MFC.oj* d, Type type, uint style, tagRECT* rect, CWnd* parent, int id) => CreateManagedControl((CWnd*)d, type, style, rect, parent, id);
    internal static void yfn(std.mu* d) { }
    internal static void yfo(std.mt* d) { }
    internal static void yfp(std.ms* d) { }
    internal static void yit(std.no* d) { }
    internal static void yik(std.ni* d, std.nk* a) { }
    internal static void anzi(CButton* d) => anpq((CWnd*)d);
    internal static void aorj(SEditPath* d) => anpq((CWnd*)d);
    internal static void ageh(BCRegularPage* d) => anpq((CWnd*)d);
    internal static void zei(BCDatamatrixPage* d) => anpq((CWnd*)d);
    internal static void ahma(BCPostalPage* d) => anpq((CWnd*)d);
    internal static void zem(BCQrcodePage* d) => anpq((CWnd*)d);
    internal static bool anzd(SelectionManager* m) => false;
    internal static ColumnInfo* ynx(ColumnInfo* d) { EngineCall("ynx"); return d; }
    internal static void yqa(DropdownListBoxPage* d) => EngineCall("yqa");
    internal static void yxo(BackgroundColorPage* d, bool b) { }
    internal static void zdj(BackgroundPicturePageBase* d, bool b) { }
    internal static void zcj(BackgroundPicturePage* d) => EngineCall("zcj");
    internal static void zdl(BackgroundPicturePageBase* d) => EngineCall("zdl");
    internal static bool aomp(TextData* d) => d->aomp;
    internal static AutoFitData* aokj(TextData* d) => d->aokj;
    internal static bool aomr(AutoFitData* d) => d->aomr;
    internal static XMLReturnPrintDataSingleton* zmz() => printDataSingleton;
    internal static long* apaf(XMLReturnPrintDataSingleton* d) => &d->PrintId;
    internal static void aozu(XMLReturnPrintDataSingleton* d) => EngineCall("aozu");
    /// <summary>
    /// Only the leading type field is zeroed. The OLE function also frees what the variant holds,
    /// such as a BSTR or an interface reference, which is not done here.
    /// </summary>
    internal static int VariantClear(tagVARIANT* v) { *(ushort*)v = 0; return 0; }
    /// <summary>
    /// A missing file returns 0 without setting the Win32 last error. Failures such as a read-only
    /// file throw from File.Delete instead of returning 0 as DeleteFileW does.
    /// </summary>
    internal static int DeleteFileW(char* path)
    {
        string p = new string(path);
        if (!File.Exists(p)) return 0;
        File.Delete(p);
        return 1;
    }
    internal static void aojg(CStringArray* a, long size, long growBy)
    {
        for (long i = size; i < a->m_nSize; i++) anjs(&a->m_pData[i]);
        var data = size == 0 ? null : (ATL.cn*)@new((ulong)size * 8);
        if (data != null && a->m_pData != null) Buffer.MemoryCopy(a->m_pData, data, size * 8, Math.Min(size, a->m_nSize) * 8);
        free(a->m_pData);
        a->m_pData = data;
        a->m_nSize = size;
        if (growBy >= 0) a->m_nGrowBy = growBy;
    }
}
