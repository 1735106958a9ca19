// Stand-in for the maker's managed layer controls: the layer list (a WPF control in the original, a plain class here) and its items, and the layer properties form.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace BarTender.Managed.Layers
{
    public class LayerListItem { public Guid Id { get; set; } public string Name { get; set; } }

    public class LayerListItemCollection : Collection<LayerListItem> { public LayerListItem this[Guid id] => this.FirstOrDefault(l => l.Id == id); }

    public class LayerListControl
    {
        public LayerListItemCollection Layers { get; } = new LayerListItemCollection();
        public int ActiveLayerIndex { get; set; } = -1;
        public LayerListItem ActiveLayer => ActiveLayerIndex >= 0 && ActiveLayerIndex < Layers.Count ? Layers[ActiveLayerIndex] : null;
        public int LayerCount => Layers.Count;
        public bool InRenameMode { get; private set; }
        public int ScrolledIntoView { get; private set; } = -1;
        public bool HeadersShown { get; private set; }
        public void RefreshToolbar() { }
        public void DispatcherInvoke() { }
        public void BeginRenameMode() => InRenameMode = true;
        public void ScrollIntoView(int index) => ScrolledIntoView = index;
        public void UpdateLayerHeadersShown() => HeadersShown = Layers.Count > 1;
    }

    public class LayerPropertiesForm : System.Windows.Forms.Form { }
}
