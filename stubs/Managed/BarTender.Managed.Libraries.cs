// Stand-in for the maker's library support: a library (a folder, or an internet library, which is read-only) and whether it can be edited, and the print-languages property page hosted on the native page.
using System.IO;

namespace BarTender.Managed.Libraries
{
    public class PrintLanguagesPropertyPage : System.Windows.Forms.UserControl { }
    public enum LibraryType { Normal, Internet }
    public class Library { public string Path { get; set; } public string Name { get; set; } public LibraryType Type { get; set; } }
    public static class LibrarySupport
    {
        public static bool IsLibraryEditable(Library library) => library.Type == LibraryType.Normal && Directory.Exists(library.Path) && (new DirectoryInfo(library.Path).Attributes & FileAttributes.ReadOnly) == 0;
    }
}
