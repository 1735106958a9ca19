// Stand-in for the colour libraries: the managed colour value, the distance between two colours, the recent-colours list, the colour-picker control and the picker's callback interface.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Seagull.ColorUtility
{
    public class ManagedColorData { public Color Color { get; set; } }
    public static class ColorUtility
    {
        public static int ColorDistance(ManagedColorData a, ManagedColorData b)
        {
            int r = a.Color.R - b.Color.R, g = a.Color.G - b.Color.G, bl = a.Color.B - b.Color.B;
            return (int)Math.Round(Math.Sqrt(r * r + g * g + bl * bl));
        }
    }
    public static class RecentColors
    {
        public static readonly List<ManagedColorData> Colors = new List<ManagedColorData>();
        public static void AddColor(ManagedColorData color) => Colors.Insert(0, color);
    }
}
namespace Seagull.ColorPicker
{
    public class ColorPickerControl : System.Windows.Forms.UserControl { }
}
namespace BarTender.Managed
{
    public interface IManagedColorPickerCallback
    {
        Seagull.ColorUtility.ManagedColorData ColorSelection { set; }
        bool IsVisible { get; }
    }
}
