// Stand-in for the maker's symbol-font library: the symbol form.
namespace Seagull.Text.Symbols
{
    internal class SymbolForm { }
}
