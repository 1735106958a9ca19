// Stand-in for the native half as Module1.SecurityCenterAndRepository.cs calls it: the dialog and layout classes, the data-services object, the security and repository support, the location manager and symbol dialog, and the registered window messages.
using System;
using System.Runtime.InteropServices;
using Seagull.Librarian;

[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SDialog { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SDialogMgr { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CLayoutMgr { internal struct CPane { public int Metric, Index; } internal struct CPaneGroupBox { public CPane Pane; } }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct aft { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct afu { }
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct SMsgTargetDataServices { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ScopedSecurityContext { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SLocationManager { public class delegate_proxy_type { } }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct SSymbolDialog { public class delegate_proxy_type { } }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ScriptEditorDialog { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct afv { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct afy { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct aca { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct abz { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct aga { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct aef { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct adr { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct aed { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct xm { }

internal static class SRepositorySupport { internal enum PathType { FileSystem, Repository } }

internal unsafe partial class Module1
{
    internal static uint wep, wmd, wox, wyq;
    internal static char* weh, wlw, woq, wyi;
    internal static int wfz;
    static readonly afv* clientSupportSlot = (afv*)@new(8);
    internal static CRuntimeClass* auya() => (CRuntimeClass*)StaticBlock();
    internal static CRuntimeClass* auyz() => (CRuntimeClass*)StaticBlock();
    internal static AFX_MSGMAP* amru() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* amvb() => (AFX_MSGMAP*)StaticBlock();
    internal static void amsk(SDialog* d) { }
    internal static void aqbo(CWnd* w, ATL.cn* text) { fixed (char* p = windows.TryGetValue((IntPtr)w, out var s) ? s.Text ?? "" : "") anjc(text, p); }
    internal static void anzq(CWnd* w, char* text) { if (windows.TryGetValue((IntPtr)w, out var s)) s.Text = text == null ? "" : new string(text); }
    internal static void ShowEnableWindow(CWnd* w, bool show) { anpi(w, show ? 5 : 0); anzr(w, show ? 1 : 0); }
    internal static void amui(CLayoutMgr.CPane* p) { }
    internal static int amur(CLayoutMgr.CPane* p) => p->Metric;
    internal static int amup(CLayoutMgr.CPane* p) => p->Index;
    internal static SMsgTargetDataServices* amwc(SMsgTargetDataServices* d) => d;
    internal static void ankv(SObject* target, SObject* source) { }
    internal static byte[] amvr(byte[] data, int keyNumber) => null;
    internal static UnmanagedClientSupport amxw() => GetClientSupportRoot(*(long*)clientSupportSlot != 0 ? clientSupportSlot : SetClientSupportRoot(AllocClientSupportRoot(clientSupportSlot), new UnmanagedClientSupport()));
    internal static SRepositorySupport.PathType amyd(char* path) => path != null && new string(path).StartsWith("librarian://", StringComparison.OrdinalIgnoreCase) ? SRepositorySupport.PathType.Repository : SRepositorySupport.PathType.FileSystem;
    internal static int auxi() { var v = typeof(Module1).Assembly.GetName().Version; return v.Major * 10 + v.Minor; }
}
