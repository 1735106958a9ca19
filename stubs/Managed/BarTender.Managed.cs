// Stand-in for the maker's managed editor library: the image box control, the list-box property page control, the help path, the corner options, the table-data property page control, the data navigation strip's width and the rich-text view manager, which keeps one view per name.
using System.Collections.Generic;

namespace BarTender.Managed
{
    public class BtImageBox : System.Windows.Forms.UserControl { }
    public class ListBoxPropertyPage : System.Windows.Forms.UserControl { }

    public static class HelpUtility
    {
        public static string HelpPath { get; private set; }
        public static void InitializeHelpPath(string helpPath) => HelpPath = helpPath;
    }

    public class CornerOptions
    {
        public enum CornerType { Square, Rounded }
        public class CornerInfo { public CornerType CornerType { get; set; } public bool WidthEqualsHeight { get; set; } public int Width { get; set; } public int Height { get; set; } }
    }

    internal class TableDataPropertyPage : System.Windows.Forms.UserControl { }

    public class DataNavigationStrip { public static int RequiredWidth { get; set; } }

    public class RichTextViewInfo { public float CorrectiveZoomLevel { get; set; } = 1f; }

    public class RichTextView
    {
        public float PreferredWidth { get; set; }
        public RichTextViewInfo ViewInfo { get; } = new RichTextViewInfo();
        public bool HasImages { get; set; }
    }

    public static class RichTextViewManager
    {
        static readonly Dictionary<string, RichTextView> views = new Dictionary<string, RichTextView>();
        public static RichTextView GetView(string name)
        {
            lock (views) return views.TryGetValue(name, out var v) ? v : views[name] = new RichTextView();
        }
    }
}
