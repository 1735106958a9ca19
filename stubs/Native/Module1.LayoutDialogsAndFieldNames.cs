// Stand-in for the native half's calls that Module1.LayoutDialogsAndFieldNames.cs makes: the format's record set and field names, GCHandle roots, the duplicate-objects data and measurement units, licence control data (none arrives from the licensing service), the C++ runtime's exception and guard blocks, the column manager, trackers, image lists and the Win32 OffsetRect.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Seagull.Data.XmlSerialization;

/// <summary>
/// Gives the layout-dialog code fixed-size opaque structs to point at, and members that act on them
/// directly. Each Get/Set pair reads or writes one field of the DuplicateObjectsData block it is
/// handed, and GetUnits returns whatever measurementUnits holds. GetDecimalPlaces gives 0 for Dots,
/// 2 for Centimeters and 3 for any other unit. GetControlDataSynchronized returns the
/// licenseControlData field as stored, which is null until something assigns it. Class and
/// message-map pointers come from StaticBlock, and SearchItem always returns false after
/// EngineCall.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TextFileDbDataReaderRoot { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DatabaseConfigurationDelegateRoot { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ObjectRoot { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct LicensingControlServiceClientRoot { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PdfFileLocationDelegateRoot { }
[StructLayout(LayoutKind.Sequential)] internal struct DuplicateObjectsData { public int mode, copies, columns, rows; public double horizontalOffset, verticalOffset; public bool toReverseSide, cloneDataSourceValues; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ClrLSClient { }
[StructLayout(LayoutKind.Sequential)] internal struct LicenseControlData { public int batchSize; }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct ColumnManager { }
[StructLayout(LayoutKind.Sequential, Size = 0x100)] internal struct ColumnInfo { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ControlView { }
[StructLayout(LayoutKind.Sequential, Size = 448)] internal struct SImage { }
namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct exception { }
    [StructLayout(LayoutKind.Sequential, Size = 64)] internal struct system_error { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct facet { }
    [StructLayout(LayoutKind.Sequential, Size = 56)] internal struct bad_alloc { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct bad_cast { }
    [StructLayout(LayoutKind.Sequential, Size = 56)] internal struct bad_array_new_length { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PtGuard { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct MtGuard { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hit_test_base { }
}

internal unsafe partial class Module1
{
    internal static int measurementUnits;
    internal static bool UpdateFormatRecordSet(FormatDoc* d, DatabaseSetupData setup, RecordSetData recordSet) { if (d != null) HelperUpdateDocumentFromDataSourceSetup(setup, (ATL.cn*)null, d, false); return d != null; }
    internal static void ConvertFormatFieldNames(FormatDoc* d, List<FieldData> fields, ClrDatabaseConversionSupport.ColumnNameType type) => EngineCall($"ConvertFormatFieldNames {type} {string.Join(",", fields.Select(f => f.Name))}");
    internal static LicenseControlData* licenseControlData;
    internal static int GetDuplicateMode(DuplicateObjectsData* d) => d->mode;
    internal static void SetDuplicateMode(DuplicateObjectsData* d, int v) => d->mode = v;
    internal static int GetDuplicateCopies(DuplicateObjectsData* d) => d->copies;
    internal static void SetDuplicateCopies(DuplicateObjectsData* d, int v) => d->copies = v;
    internal static int GetDuplicateColumns(DuplicateObjectsData* d) => d->columns;
    internal static void SetDuplicateColumns(DuplicateObjectsData* d, int v) => d->columns = v;
    internal static int GetDuplicateRows(DuplicateObjectsData* d) => d->rows;
    internal static void SetDuplicateRows(DuplicateObjectsData* d, int v) => d->rows = v;
    internal static double GetDuplicateHorizontalOffset(DuplicateObjectsData* d) => d->horizontalOffset;
    internal static void SetDuplicateHorizontalOffset(DuplicateObjectsData* d, double v) => d->horizontalOffset = v;
    internal static double GetDuplicateVerticalOffset(DuplicateObjectsData* d) => d->verticalOffset;
    internal static void SetDuplicateVerticalOffset(DuplicateObjectsData* d, double v) => d->verticalOffset = v;
    internal static bool GetDuplicateToReverseSide(DuplicateObjectsData* d) => d->toReverseSide;
    internal static void SetDuplicateToReverseSide(DuplicateObjectsData* d, bool v) => d->toReverseSide = v;
    internal static bool GetCloneDataSourceValues(DuplicateObjectsData* d) => d->cloneDataSourceValues;
    internal static void SetCloneDataSourceValues(DuplicateObjectsData* d, bool v) => d->cloneDataSourceValues = v;
    internal static int GetUnits() => measurementUnits;
    internal static uint GetDecimalPlaces(int units) => units == (int)Seagull.PrintTicket.Units.Dots ? 0u : units == (int)Seagull.PrintTicket.Units.Centimeters ? 2u : 3u;
    internal static LicenseControlData* GetControlDataSynchronized() => licenseControlData;
    internal static int GetLicenseControlBatchSize(LicenseControlData* d) => d->batchSize;
    internal static ColumnManager* ConstructColumnManager(ColumnManager* m) => m;
    internal static CRuntimeClass* GetColumnManagerClass() => (CRuntimeClass*)StaticBlock();
    internal static bool SearchItem(ColumnManager* m, ColumnInfo* c, int direction) { EngineCall($"SearchItem {direction}"); return false; }
    internal static void DeleteColumnManagerStorage(void* p) => delete(p, 64UL);
    internal static void Resize(std.hit_test_base* h) => EngineCall("Resize");
    internal static void DrawObjectViewTracker(ObjectView* v, CPoint* start, CPoint* current) => EngineCall("DrawObjectViewTracker");
    internal static void CleanupList(SImage* image) => EngineCall("CleanupList");
    internal static int OffsetRect(tagRECT* r, int x, int y) { if (r == null) return 0; r->left += x; r->right += x; r->top += y; r->bottom += y; return 1; }
    internal static AFX_MSGMAP* GetThisMessageMap() => (AFX_MSGMAP*)StaticBlock();
}
