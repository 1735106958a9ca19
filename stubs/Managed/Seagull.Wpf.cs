// Stand-in for the maker's WPF theming helper: it keeps the elements that the current theme was applied to.
using System.Collections.Generic;

namespace Seagull.Wpf
{
    public static class ThemeApplicator
    {
        static readonly HashSet<object> themed = new HashSet<object>();
        public static void ApplyTheme(object element) { lock (themed) themed.Add(element); }
        public static bool IsThemed(object element) { lock (themed) return themed.Contains(element); }
    }
}
