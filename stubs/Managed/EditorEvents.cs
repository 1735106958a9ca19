// Stand-in for the maker's managed editor libraries: the event-argument and data types that the editor-control proxies hand on, and the window types of MFC's managed support that the font code measures against.
namespace Microsoft.VisualC.MFC { [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)] internal struct fe { } }
namespace SimpleNativeContainer
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)] internal struct ui { }
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)] internal struct act { }
}
namespace Seagull.Forms.Controls { public class RecordPickerColumnInfo { } }
namespace Maestro { public class ColumnMovedEventArgs : System.EventArgs { } }
namespace Seagull.Data.Formatting
{
    public class DateTimePatternList : System.Collections.Generic.List<string> { }
    public class LegacyFormatterEventArgs : System.EventArgs { }
}
namespace Seagull.Editors.Metadata { public class DocumentMetadataControl { } }
namespace Seagull.Editors.Script { public class ScriptEditorEventArgs : System.EventArgs { } }
namespace Seagull.Data.Configuration
{
    public enum FilterVariableTypes { Prompt = 1 }
    public class FilterVariableInfo { public string PlainName { get; set; } public FilterVariableTypes VariableType { get; set; } }
}
namespace BarTender.Managed { public class TableDataEventArgs : System.EventArgs { } }
namespace BarTender.Managed.Controls { public class DropDownSelectionChangedEventArgs : System.EventArgs { } }
namespace BarTender.Managed.Script { public class QueryPromptEventArgs : System.EventArgs { } }
namespace BarTender.Support { public class SAPIDocSegmentDescriptionEventArgs : System.EventArgs { } }
