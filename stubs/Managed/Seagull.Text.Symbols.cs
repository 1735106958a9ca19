// Stand-in for the maker's symbol library: the symbol picker form.
namespace Seagull.Text.Symbols { public class SymbolForm : System.Windows.Forms.Form { } }
