// Stand-in for the maker's script editor library: the editor, its document folders and items.
namespace Seagull.Editors.Script
{
    public class ScriptEditor { }
    public class ScriptDocumentFolder { }
    public class ScriptDocumentItem { [System.Flags] public enum ScriptDocumentItemType { } }
}
