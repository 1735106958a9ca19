// Stand-in for the native property pages' event handlers: each handler records the last event that reached its page.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BarTender.Managed;
using BarTender.Managed.Controls;
using BarTender.Managed.Script;
using BarTender.Support;
using Maestro;
using Seagull.Data.Configuration;
using Seagull.Data.Formatting;
using Seagull.Editors.Script;
using Seagull.Forms.Controls;
using NativePDFPrinterClrSupport;


internal unsafe partial class Module1
{
    internal static readonly Dictionary<IntPtr, object> pageEvents = new Dictionary<IntPtr, object>();
    static void Received(void* page, object args) => pageEvents[(IntPtr)page] = args;
    internal static bool adno(ObjectEditorView* view) => view->Modified;
    internal static void aalb(DataEntryColumnPage* p, object sender, ColumnMovedEventArgs e) => Received(p, e);
    internal static void aalc(DataEntryColumnPage* p, object sender, List<RecordPickerColumnInfo> e) => Received(p, e);
    internal static void aapg(DataEntryPage* p, object sender, EventArgs e) => Received(p, e);
    internal static bool aiuw(DataSourceDataTypePage* p, object sender, bool e) { Received(p, e); return false; }
    internal static string aiux(DataSourceDataTypePage* p, object sender, LegacyFormatterEventArgs e) { Received(p, e); return null; }
    internal static DateTimePatternList aiuy(DataSourceDataTypePage* p, object sender, LegacyFormatterEventArgs e) { Received(p, e); return null; }
    internal static void aazz(DotNetPathAwareDropDown* p, object sender, DropDownSelectionChangedEventArgs e) => Received(p, e);
    internal static void abgb(DropdownRecordPickerPage* p, object sender, EventArgs e) => Received(p, e);
    internal static void abhk(ErrorHandlingPage* p, object sender, EventArgs e) => Received(p, e);
    internal static void akfd(ListBoxPage* p, object sender, EventArgs e) => Received(p, e);
    internal static void akfe(ListBoxPage* p, object sender, EventArgs e) => Received(p, e);
    internal static void aeia(PrinterNameGeneralPage* p, object sender, EventArgs e) => Received(p, e);
    internal static void aeib(PrinterNameGeneralPage* p, object sender, EventArgs e) => Received(p, e);
    internal static void aenn(RecordPickerPage* p, object sender, EventArgs e) => Received(p, e);
    internal static void aetu(ScriptPage* p, object sender, EventArgs e) => Received(p, e);
    internal static void aetv(ScriptPage* p, object sender, ScriptEditorEventArgs e) => Received(p, e);
    internal static void amhl(TableDataPage* p, object sender, TableDataEventArgs e) => Received(p, e);
    internal static void amhs(TableDataPage* p, object sender, EventArgs e) => Received(p, e);
    internal static void amhn(TableDataPage* p, object sender, EventArgs e) => Received(p, e);
    internal static void zzp(DatabaseConfigurationProxy* p, IntPtr window, QueryPromptEventArgs e) => Received(p, e);
    internal static void zzs(DatabaseConfigurationProxy* p, object sender, SAPIDocSegmentDescriptionEventArgs e) => Received(p, e);
    internal static void zzq(DatabaseConfigurationProxy* p, IntPtr window, string query, ref List<FilterVariableInfo> prompts) => Received(p, query);
    internal static void aafv(NativePDFPrinterFileLocationDataSource* p, object sender, EventArgs e) => Received(p, e);
    internal static void aafw(NativePDFPrinterFileLocationDataSource* p, object sender, EventArgs e) => Received(p, e);
}
