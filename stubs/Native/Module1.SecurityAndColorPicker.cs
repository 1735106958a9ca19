// Stand-in for the native half as Module1.SecurityAndColorPicker.cs calls it: its structs, MFC's archive, list and exception calls, the selection, document-forms, database and colour natives, the security-centre permission check and the WinForms control host.
using System;
using System.Runtime.InteropServices;

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kx { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ky { }
}
namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ia { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ib { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ho { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct fi { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kf { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kg { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ke { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kh { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jg { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jh { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ji { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct lh { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ln { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct lk { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ll { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct lw { }
}
namespace z { internal struct __clr_placement_new_t { } }
namespace q { internal struct __clr_placement_new_t { } }
namespace Microsoft.VisualC.MFC
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct km { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kz { }
}
namespace SSecurityCenterSupport
{
    internal enum SecurityPermission { }
}

[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct AddPhraseDialog { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct AppData { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SObject { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PerformanceSeagullData { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PerformanceSeagullPTFData { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PrinterCodeTemplateSetting { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SString { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SubStringDataFromXML { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FormatOptionsLanguagesPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ColorPickerControlBridge { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ManagedColorPickerMenu { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct dd { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct de { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct fg { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct iq { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ir { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct iz { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jd { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct jo { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kj { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ko { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct kp { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct lm { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ColorPickerEventToCallbackHelper { public class delegate_proxy_type { } }
[StructLayout(LayoutKind.Sequential)] internal struct DbFieldName { public ATL.CString recordSetName, tableName, columnName; public int hasPrimaryKey, isPrimaryKey, hasUpdate, hasWritePermissions; internal enum RelevantFieldNamePart { } }
[StructLayout(LayoutKind.Sequential)] internal unsafe struct SelectionManager { public ObjectDataList* List; }
[StructLayout(LayoutKind.Sequential)] internal struct DocumentFormsManager { public int FormCount; public byte NoFeatureA, NoFeatureB, NoFeatureC; }
[StructLayout(LayoutKind.Sequential, Size = 576)] internal unsafe struct ListItemData { public DatabaseConnectionManagerBase* ConnectionManager; }
[StructLayout(LayoutKind.Sequential)] internal unsafe struct DatabaseConnectionManagerBase { public DbConfigurationInfo* Configuration; public int RefCount; public ATL.cn setup; public bool useEmbeddedData; }
[StructLayout(LayoutKind.Sequential)] internal struct DbConfigurationInfo { public byte FlagD, FlagC; public int recordSetCount; public bool multiRecordSet; public int maxRecordsPerItem; }
[StructLayout(LayoutKind.Sequential)] internal unsafe struct __POSITION { public __POSITION* pNext, pPrev; public void* data; }
[StructLayout(LayoutKind.Sequential)] internal unsafe struct CArchive { public byte* m_lpBufStart, m_lpBufCur, m_lpBufMax; }

internal unsafe partial class Module1
{
    internal static AddPhraseDialog* ard;
    internal static readonly System.Collections.Generic.Dictionary<IntPtr, IntPtr> selectionManagers = new System.Collections.Generic.Dictionary<IntPtr, IntPtr>();
    internal static void ankw(SObject* d) => EngineCall("ankw");
    internal static void xiu(std.ib* d) { }
    internal static void xpc(std.jg* d) { }
    internal static void xrv(std.fi* d) { }
    internal static void xry(std.kg* d) { }
    internal static void xsb(std.kh* d) { }
    internal static void yaf(std.ll* d) { }
    internal static void yah(std.ln* d) { }
    internal static void xuo() { }
    internal static void xuq() { }
    internal static SelectionManager* adoj(ObjectEditorView* view) => selectionManagers.TryGetValue((IntPtr)view, out var m) ? (SelectionManager*)m : null;
    internal static ObjectDataList* anle(SelectionManager* m) => m->List;
    internal static int anld(ObjectDataList* l) => l->Count;
    internal static int xjs(DocumentFormsManager* d) => d->FormCount;
    internal static bool xke(DocumentFormsManager* d, ATL.cn* s) => d->NoFeatureA != 0;
    internal static bool xkf(DocumentFormsManager* d, ATL.cn* s) => d->NoFeatureB != 0;
    internal static bool xkg(DocumentFormsManager* d, ATL.cn* s) => d->NoFeatureC != 0;
    internal static void* alxb(ListItemData* d) => d->ConnectionManager;
    internal static DbConfigurationInfo* anse(DatabaseConnectionManagerBase* m) => m->Configuration;
    internal static bool ansd(DbConfigurationInfo* c) => c->FlagD != 0;
    internal static bool ansc(DbConfigurationInfo* c) => c->FlagC != 0;
    internal static __POSITION* anlz(CPtrList* l, void* p)
    {
        var n = (__POSITION*)@new((ulong)sizeof(__POSITION));
        n->data = p; n->pPrev = l->m_pNodeTail;
        if (l->m_pNodeTail != null) l->m_pNodeTail->pNext = n; else l->m_pNodeHead = n;
        l->m_pNodeTail = n; l->m_nCount++;
        return n;
    }
    internal static void anjj(CArchive* ar, void* buf, uint n)
    {
        if (ar->m_lpBufCur + n > ar->m_lpBufMax)
        {
            long used = ar->m_lpBufCur - ar->m_lpBufStart, cap = Math.Max(2 * (ar->m_lpBufMax - ar->m_lpBufStart), used + n);
            var b = (byte*)@new((ulong)cap);
            if (used > 0) Buffer.MemoryCopy(ar->m_lpBufStart, b, cap, used);
            free(ar->m_lpBufStart);
            ar->m_lpBufStart = b; ar->m_lpBufCur = b + used; ar->m_lpBufMax = b + cap;
        }
        Buffer.MemoryCopy(buf, ar->m_lpBufCur, n, n);
        ar->m_lpBufCur += n;
    }
    static void Put<T>(CArchive* ar, T v) where T : unmanaged => anjj(ar, &v, (uint)sizeof(T));
    internal static void AfxWriteStringLength(CArchive* ar, ulong len, int unicode)
    {
        if (unicode != 0) { Put(ar, (byte)0xff); Put(ar, (ushort)0xfffe); }
        if (len < 0xff) { Put(ar, (byte)len); return; }
        Put(ar, (byte)0xff);
        if (len < 0xfffe) { Put(ar, (ushort)len); return; }
        Put(ar, (ushort)0xffff);
        if (len < 0xffffffff) { Put(ar, (uint)len); return; }
        Put(ar, 0xffffffffu); Put(ar, len);
    }
    /// <summary>
    /// These three throw .NET ArgumentException, OutOfMemoryException and COMException with the
    /// HRESULT. MFC instead throws CInvalidArgException, CMemoryException and COleException
    /// objects, so a handler written for MFC's exception types won't catch them here.
    /// </summary>
    internal static void AfxThrowInvalidArgException() => throw new ArgumentException();
    internal static void AfxThrowMemoryException() => throw new OutOfMemoryException();
    internal static void AfxThrowOleException(int hr) => throw new COMException(null, hr);
    internal static bool xwd(ColorData* a, ColorData* b) => a->Rgb == b->Rgb;
    internal static void ybv(ColorData* c, Seagull.ColorUtility.ManagedColorData m) => m.Color = System.Drawing.Color.FromArgb(c->Rgb & 0xff, (c->Rgb >> 8) & 0xff, (c->Rgb >> 16) & 0xff);
    internal static void xzo(ManagedColorPickerMenu* d, BarTender.Managed.IManagedColorPickerCallback callback) => yaa(yac((lm*)d), callback);
    internal static bool amxh(SSecurityCenterSupport.SecurityPermission permission, SSecurityCenterSupport.InteractiveType interactive, bool suppressLogging) => HasPermission(permission, interactive, suppressLogging);
    internal static int xse(Microsoft.VisualC.MFC.km* d, Type type, uint style, tagRECT* rect, CWnd* parent, int id) => CreateManagedControl((CWnd*)d, type, style, rect, parent, id);
}
