// Stand-in for the maker's editor libraries: the script editor and its document items.
namespace Seagull.Editors.Script
{
    internal class ScriptEditor { }
    internal class ScriptDocumentItem { }
}
