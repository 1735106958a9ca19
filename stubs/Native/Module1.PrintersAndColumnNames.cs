// Stand-in for the native half's calls that Module1.PrintersAndColumnNames.cs makes: a record set's column-name conversion, the performance publisher, the unlicensed-feature warning and printer-settings callbacks, library info, scale control data, XML strings and print-condition processing.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BarTender.Managed.ConditionalPrinting;
using Seagull.Data.XmlSerialization;

/// <summary>
/// Keeps one performance-publisher block, allocated on first call and reused, whose flags and size
/// are set directly. The unlicensed-feature warning becomes a function pointer that logs an engine
/// call and returns 0, and the printer-settings callback becomes one that bumps a counter. Library,
/// scale and XML structs are read by field.
/// </summary>
[StructLayout(LayoutKind.Sequential)] internal struct PerformancePublisher { public bool publishing; public int size; }
[StructLayout(LayoutKind.Sequential)] internal struct LibraryInfo { public ATL.cn path, name; public LibraryType type; internal enum LibraryType { LIBRARYTYPE_NORMAL, LIBRARYTYPE_INTERNET } }
[StructLayout(LayoutKind.Sequential)] internal struct ScaleControlData { public ATL.cn xml; }
[StructLayout(LayoutKind.Sequential, Size = 240)] internal struct SXmlString { public ATL.cn text; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ra { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct rb { }
namespace std { [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct qp { } }
namespace msclr.interop.details { [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct qq { } }
namespace ab { internal struct __clr_placement_new_t { } }
internal static class ClrDatabaseConversionSupport { internal enum ColumnNameType { HandleOnly, Localized, Wildcard, AsIs } internal enum LastKnownSchemaQuoteType { UnQualified, Qualified } }

internal unsafe partial class Module1
{
    static PerformancePublisher* performancePublisher;
    internal static void* drd;
    internal static int printerSettingsChanges;
    static readonly Seagull.License.DelegateShowUnlicensedFeatureWarning unlicensedFeatureWarning = (feature, buttons) => { EngineCall($"dvn {feature} {buttons}"); return 0; };
    static readonly Action printerSettingsChanged = () => printerSettingsChanges++;
    static readonly IntPtr dvn = Marshal.GetFunctionPointerForDelegate(unlicensedFeatureWarning), dvo = Marshal.GetFunctionPointerForDelegate(printerSettingsChanged);
    internal static PerformancePublisher* znb() => performancePublisher != null ? performancePublisher : performancePublisher = (PerformancePublisher*)@new((ulong)sizeof(PerformancePublisher));
    internal static void aebs(PerformancePublisher* p) => p->publishing = true;
    internal static void aebt(PerformancePublisher* p) => p->publishing = false;
    internal static void aebu(PerformancePublisher* p, int size) => p->size = size;
    internal static ATL.cn* anke(LibraryInfo* l) => &l->path;
    internal static ATL.cn* ankf(LibraryInfo* l) => &l->name;
    internal static LibraryInfo.LibraryType ankg(LibraryInfo* l) => l->type;
    internal static char* aoyx(ScaleControlData* d) => anjt((ATL.eu*)&d->xml);
    internal static void aozv(SXmlString* s) => anjs(&s->text);
    internal static void zoo(DatabaseSetupData setup, RecordSetData recordSet, ClrDatabaseConversionSupport.ColumnNameType type) { ConvertRecordSetNames(setup, recordSet.Name, type); ConvertFieldListNames(recordSet.LastKnownSchemaFieldList, type); ConvertAliasList(recordSet, type); }
    internal static void zkj(List<PrintConditionField> fields, long printId, bool preview) => EngineCall($"zkj {fields.Count} {printId} {preview}");
}
