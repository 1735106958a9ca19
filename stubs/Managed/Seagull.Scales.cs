// Stand-in for the scales support and the scale device library: scales are devices, so it knows only the scales its depot file lists (<Scales><Scale Name="" Model="" /></Scales>); the setup dialog lists them.
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Seagull.Scales;
using Seagull.Scales.Configuration;

namespace Seagull.Scales
{
    public class ScaleDefinition { public string Name { get; set; } public string Model { get; set; } }
    public class ScaleModel { public string Name { get; set; } }
    public interface IScale { }
    internal class Scale : IScale { public ScaleDefinition Definition; }
}

internal static unsafe class ScaleSupport
{
    internal static string scalesDepot, scaleModelsDepot;
    static ScaleDefinition[] Scales() => scalesDepot == null || !File.Exists(scalesDepot) ? new ScaleDefinition[0] : XElement.Load(scalesDepot).Elements("Scale").Select(e => new ScaleDefinition { Name = (string)e.Attribute("Name"), Model = (string)e.Attribute("Model") }).ToArray();
    static void Write(ATL.cn* s, string text) { fixed (char* p = text) Module1.anjc(s, p); }
    public static void SetScalesDepotFileLocation(char* path) => scalesDepot = new string(path);
    public static void SetScaleModelsDepotFileLocation(char* path) => scaleModelsDepot = new string(path);
    public static void GetDefaultControlXmlData(ATL.cn* xml) => Write(xml, new ScaleSettings { ScaleName = Scales().FirstOrDefault()?.Name ?? "" }.Serialize());
    public static bool AutoSelectScale(ATL.cn* xml)
    {
        var settings = ScaleSettings.Deserialize(new string(Module1.anjt((ATL.eu*)xml))) ?? new ScaleSettings();
        var scales = Scales();
        if (scales.Any(s => s.Name == settings.ScaleName) || scales.Length == 0) return false;
        settings.ScaleName = scales[0].Name;
        Write(xml, settings.Serialize());
        return true;
    }
    public static bool GetScaleProperties(string name, ref ScaleDefinition definition, ref ScaleModel model, ref IScale scale)
    {
        definition = Scales().FirstOrDefault(s => s.Name == name);
        if (definition == null) return false;
        model = new ScaleModel { Name = definition.Model };
        scale = new Scale { Definition = definition };
        return true;
    }
    public static bool ShowScaleSetupDialog(HWND__* parent, ATL.cn* selectedScaleName)
    {
        using (var form = new Form { Text = "Scales" })
        {
            var list = new ListBox { Dock = DockStyle.Top };
            list.Items.AddRange(Scales().Select(s => (object)s.Name).ToArray());
            list.SelectedItem = new string(Module1.anjt((ATL.eu*)selectedScaleName));
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            form.Controls.AddRange(new Control[] { list, ok, cancel });
            form.AcceptButton = ok; form.CancelButton = cancel;
            if (form.ShowDialog(new Seagull.Framework.Utility.WindowWrapper((System.IntPtr)parent)) != DialogResult.OK || list.SelectedItem == null) return false;
            Write(selectedScaleName, (string)list.SelectedItem);
            return true;
        }
    }
}
