// Stand-in for what src files not yet in the build hold (ListBoxPage, DataSourceDataTypePage: ProprietaryEditorControls.cs): delete each line when its file joins the build.
using System.Runtime.InteropServices;
[StructLayout(LayoutKind.Sequential, Size = 744)] internal struct ListBoxPage { public class delegate_proxy_type { public unsafe delegate_proxy_type(ListBoxPage* p) { } } }
[StructLayout(LayoutKind.Sequential, Size = 880)] internal struct DataSourceDataTypePage { public class delegate_proxy_type { public unsafe delegate_proxy_type(DataSourceDataTypePage* p) { } } }
