// Stand-in for the native half as Module1.GlobalDataAndImageCapture.cs calls it: the record-picker and image-capture control data, error-handling data, the format view, the pages' message maps, the owned objects' destructors, global-data globals and the Win32 calls.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BarTender.Managed.GlobalData;

/// <summary>
/// Imitates the native side with fixed-size empty structs, field getters that read back whatever
/// the caller stored, static blocks for message maps and runtime classes, and calls recorded by
/// name in the shared engineCalls log.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 2584)] internal struct DropdownRecordPickerControlData { }
[StructLayout(LayoutKind.Sequential, Size = 2520)] internal struct ImageCaptureControlData { }
[StructLayout(LayoutKind.Sequential, Size = 12416)] internal struct FormatView { }
[StructLayout(LayoutKind.Sequential)] internal struct ErrorActionsData { public bool aqaa, aqae, apzw, apzu; }
[StructLayout(LayoutKind.Sequential)] internal struct ErrorActionsSupplementary { public ErrorActionsStateEnum apzv, aqab, aqaf, apzx; internal enum ErrorActionsStateEnum { Hidden, Disabled, Enabled } }
internal enum ErrorConditionID { NotFound }
[StructLayout(LayoutKind.Sequential)] internal struct DesignLayerRenderer { public bool aqmb; }
/// <summary>
/// Laid out as a flat array of strings with a count, which aaep walks by index, unlike MFC's
/// CStringList, which is a doubly linked list of nodes.
/// </summary>
[StructLayout(LayoutKind.Sequential)] internal unsafe struct CStringList { public ATL.cn* m_pData; public long m_nCount; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CTime { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct uc { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ub { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct wd { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct vg { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct vi { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct we { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FillStylePanel { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FontPromptStylePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FontUnderlinePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LineStyleComboBox { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FormatOptionsMetadataPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct OutputMethodData { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct BackgroundMagneticStripeData { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PrinterConfigSnapshotDeleter { }
[StructLayout(LayoutKind.Sequential, Size = 104)] internal struct PathAnalyzer { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct XMLReturnPrintJob { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GlobalDataFieldPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ImageCapturePage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LabelFormatRevisionLogDialog { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LabelPreview { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LayoutPage { }
namespace ATL { [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CComBSTR { } }
namespace std { [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct vm { } }
namespace ac.__l2 { [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LabelImageToDataServicesWrapper { } }

internal unsafe partial class Module1
{
    static readonly DelegateRefreshGlobalDataFieldCacheNotify refreshNotify = () => EngineCall("gkk");
    internal static readonly void* gkk = (void*)Marshal.GetFunctionPointerForDelegate(refreshNotify);
    internal static uint ids;
    internal static EGlobalDataResult gid;
    internal static bool gie;
    internal static bool aqaa(ErrorActionsData* d) => d->aqaa;
    internal static bool aqae(ErrorActionsData* d) => d->aqae;
    internal static bool apzw(ErrorActionsData* d) => d->apzw;
    internal static bool apzu(ErrorActionsData* d) => d->apzu;
    internal static ErrorActionsSupplementary.ErrorActionsStateEnum apzv(ErrorActionsSupplementary* d) => d->apzv;
    internal static ErrorActionsSupplementary.ErrorActionsStateEnum aqab(ErrorActionsSupplementary* d) => d->aqab;
    internal static ErrorActionsSupplementary.ErrorActionsStateEnum aqaf(ErrorActionsSupplementary* d) => d->aqaf;
    internal static ErrorActionsSupplementary.ErrorActionsStateEnum apzx(ErrorActionsSupplementary* d) => d->apzx;
    internal static AFX_MSGMAP* abik() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* abjn() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* abka() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* abmb() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* abth() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* abvm() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* abwq() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* abyr() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* acaf() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* acbr() => (AFX_MSGMAP*)StaticBlock();
    internal static CRuntimeClass* acyz() => (CRuntimeClass*)StaticBlock();
    internal static CRuntimeClass* apyh() => (CRuntimeClass*)StaticBlock();
    internal static FormatView* abmc(FormatView* d) => d;
    internal static ImageCaptureControlData* abua(ImageCaptureControlData* d) => d;
    internal static void aqcs(PathAnalyzer* d) => EngineCall("aqcs");
    internal static void aqkc(XMLReturnPrintJob* d) => EngineCall("aqkc");
    internal static void aqcu(PrinterConfigSnapshotDeleter* d, ulong p) { EngineCall("aqcu"); free((void*)p); }
    internal static long aqbm(SPropertyPage* d, int id) { EngineCall($"aqbm {id}"); return 0; }
    internal static void acbn(LayoutPage* d) => EngineCall("acbn");
    internal static void abno(FormatView* d, int redraw, bool b) => EngineCall($"abno {redraw}");
    internal static void aczv(ObjectEditorView* d, ObjectData* data, bool createViews) => EngineCall($"aczv {(long)data} {createViews}");
    internal static bool aqmb(DesignLayerRenderer* d, ObjectData* data) => d->aqmb;
    internal static void abxw(long d, bool b) => EngineCall($"abxw {d}");
    internal static List<string> aaep(CStringList* d) { var l = new List<string>(); for (long i = 0; i < d->m_nCount; i++) l.Add(new string(anjt((ATL.eu*)&d->m_pData[i]))); return l; }
    internal static int absc(uint id, void* caption, ATL.cn* name, EGlobalDataResult error, bool b) { EngineCall($"absc {id} {new string(anjt((ATL.eu*)name))} {error}"); return 0; }
    internal static long _time64(long* t) { long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds(); if (t != null) *t = now; return now; }
    internal static void SysFreeString(long p) => free(p);
}
