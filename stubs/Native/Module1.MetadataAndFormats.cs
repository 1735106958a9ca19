// Stand-in for the native half as Module1.MetadataAndFormats.cs calls it: the corners, data-entry and data-source option pages, the picture, date-offset and field-name blocks, the metadata control, the wizard page, the path and item lists, the record-picker base and the wide ATL strings.
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Backs the metadata and format pages with opaque blocks and a few working helpers. The
/// constructors return their argument; the dropdown record picker one first writes
/// DropdownRecordPicker into the PromptEntryControlData view. GetPromptTrialFeatures grows the
/// CUIntArray by exactly one slot per call. It copies the old entries, frees the old buffer and
/// appends the control's TrialFeature, so three entries become four and 4 is returned; trialOnly is
/// not read. The three-argument IsPromptFeatureUnreleasedOrUncommitted is true only when
/// TrialFeaturesManager.Licensing finds the feature at a level no higher than edition.
/// </summary>
[StructLayout(LayoutKind.Sequential)] internal struct CornerInfo { public int CornerType; public bool WidthEqualsHeight; public int Width, Height; }
[StructLayout(LayoutKind.Sequential)] internal struct CornersPage { public bool UpdateCorners; }
[StructLayout(LayoutKind.Sequential)] internal struct PictureFormatData { public int format, colorMode, ditherMode, jpegQuality, sizingType, width, height; public bool fitToRect; public int percentageOfOriginalSize; }
[StructLayout(LayoutKind.Sequential)] internal struct DateTimeOffsetData { public bool offsetUsed; public int offsetUnit; public double offsetValue; }
[StructLayout(LayoutKind.Sequential)] internal struct _SYSTEMTIME { public ushort wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DataSourceOptionPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SubString { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DataSource { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PrinterInfo { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct FontMapper { }
[StructLayout(LayoutKind.Sequential)] internal struct PromptEntryControlData { public ObjectData Base; public TrialFeaturesManager.FeatureId TrialFeature; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DocumentMetadata { }
[StructLayout(LayoutKind.Sequential, Size = 248)] internal struct DocumentMetadataControl { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DotNetDfWizardPage { }
[StructLayout(LayoutKind.Sequential, Size = 936)] internal struct DfWizardPageSelectGlobalDataField { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct PathItemInfo { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GcRootRecordPickerColumnInfo { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GcRootColumnPageDelegate { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GcRootRecordSet { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GcRootDataEntryPageDelegate { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GcRootNumericFormatter { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GcRootDateTimeFormatter { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GcRootDocumentMetadata { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GcRootPathDropDownDelegate { }
namespace ATL
{
    [StructLayout(LayoutKind.Sequential)] internal unsafe struct CStringW { public char* m_pszData; }
    [StructLayout(LayoutKind.Sequential)] internal unsafe struct CSimpleStringW { public char* m_pszData; }
}
namespace Microsoft.VisualC.MFC
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ColumnPageFormsControl { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DataEntryFormsControl { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PathDropDownFormsControl { }
}
namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct PathList { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct PathListStorage { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PathListAllocator { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct PathListHead { }
    [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct PathListNode { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PathListIterator { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct PathItemVectorStorage { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ItemList { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ItemListStorage { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ItemListNodes { }
}

internal unsafe partial class Module1
{
    internal static void* dataEntryCallbackObject;
    internal static bool UpdateCorners(CornersPage* d) { EngineCall("UpdateCorners"); return d->UpdateCorners; }
    internal static AFX_MSGMAP* GetDataEntryColumnPageMessageMap() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* GetDataEntryPageMessageMap() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* GetDataSourceOptionPageMessageMap() => (AFX_MSGMAP*)StaticBlock();
    internal static CRuntimeClass* GetDocumentMetadataControlClass() => (CRuntimeClass*)StaticBlock();
    internal static CRuntimeClass* GetDropdownRecordPickerControlDataClass() => (CRuntimeClass*)StaticBlock();
    internal static void LoadColumnSettings(DataEntryColumnPage* d) => EngineCall("LoadColumnSettings");
    internal static void LoadDataEntrySettings(DataEntryPage* d) => EngineCall("LoadDataEntrySettings");
    internal static int CreateHostWindow(Microsoft.VisualC.MFC.DataEntryFormsControl* d, Type type, uint style, tagRECT* rect, CWnd* parent, int id) => CreateManagedControl((CWnd*)d, type, style, rect, parent, id);
    internal static void SetControlLabel(DataSourceOptionPage* d, CWnd* control, int labelId) => EngineCall($"SetControlLabel {(control != null && windows.TryGetValue((IntPtr)control, out var w) ? w.Id : 0)} {labelId}");
    internal static bool PreTranslateInput(tagMSG* msg) => false;
    internal static int BasePreTranslateMessage(CWnd* d, tagMSG* msg) { EngineCall("BasePreTranslateMessage"); return 0; }
    internal static DocumentMetadataControl* ConstructDocumentMetadataControl(DocumentMetadataControl* d) => d;
    internal static DfWizardPageSelectGlobalDataField* ConstructSelectGlobalDataFieldPage(DfWizardPageSelectGlobalDataField* d) => d;
    internal static DropdownRecordPickerControlData* ConstructDropdownRecordPickerControlData(DropdownRecordPickerControlData* d) { ((PromptEntryControlData*)d)->TrialFeature = TrialFeaturesManager.FeatureId.DropdownRecordPicker; return d; }
    internal static void TidyPathList(std.PathListStorage* d, std.PathListAllocator* a) => EngineCall("TidyPathList");
    internal static void FreePathListNodes(std.PathListHead* d) => EngineCall("FreePathListNodes");
    internal static void FreeItemListNodes(std.ItemListNodes* d) => EngineCall("FreeItemListNodes");
    internal static int GetStringLength(ATL.CSimpleStringW* s) => anjr((ATL.eu*)s);
    internal static char* GetRawBuffer(ATL.CSimpleStringW* s) => anjt((ATL.eu*)s);
    internal static char CharAt(ATL.CSimpleStringW* s, int i) => anjt((ATL.eu*)s)[i];
    /// <summary>
    /// A start below zero or past the string's length makes IndexOf throw
    /// ArgumentOutOfRangeException, where ATL's CStringT::Find returns -1.
    /// </summary>
    internal static int FindChar(ATL.CStringW* s, char c, int start) => new string(anjt((ATL.eu*)s)).IndexOf(c, start);
    internal static DateTime SystemTimeToDateTime(_SYSTEMTIME* t) => new DateTime(t->wYear, t->wMonth, t->wDay, t->wHour, t->wMinute, t->wSecond, t->wMilliseconds);
    internal static _SYSTEMTIME DateTimeToSystemTime(DateTime d) => new _SYSTEMTIME { wYear = (ushort)d.Year, wMonth = (ushort)d.Month, wDayOfWeek = (ushort)d.DayOfWeek, wDay = (ushort)d.Day, wHour = (ushort)d.Hour, wMinute = (ushort)d.Minute, wSecond = (ushort)d.Second, wMilliseconds = (ushort)d.Millisecond };
    internal static int GetPromptTrialFeatures(PromptEntryControlData* d, CUIntArray* features, bool trialOnly)
    {
        var data = (uint*)@new((ulong)(features->m_nSize + 1) * 4);
        memmove(data, features->m_pData, (ulong)features->m_nSize * 4);
        free(features->m_pData);
        (features->m_pData = data)[features->m_nSize] = (uint)d->TrialFeature;
        return (int)++features->m_nSize;
    }
    internal static bool IsPromptFeatureUnreleasedOrUncommitted(PromptEntryControlData* d, TrialFeaturesManager.FeatureId f) => f == d->TrialFeature;
    internal static TrialFeaturesManager.FeatureId GetFirstTrialFeature(FormatDoc* doc, bool trialOnly, uint edition) => doc->FirstTrialFeature;
    internal static bool IsPromptFeatureUnreleasedOrUncommitted(PromptEntryControlData* d, TrialFeaturesManager.FeatureId f, uint edition) => TrialFeaturesManager.Licensing.LookupFeature(f, out var info) && info.Level <= edition;
}
