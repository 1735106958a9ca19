// Stand-in for the native half as Module1.LicensingAndControls.cs calls it: the form-control objects, the table-data page host, the activation wizard pages and the CRT helpers.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Seagull.Services.Licensing;
using Seagull.Services.Licensing.ClientExtensions;
using Seagull.Services.Licensing.Contracts;

/// <summary>
/// Supplies the licensing and form-control code with opaque blocks and mostly inert calls.
/// Constructors return their argument, page hooks have empty bodies, and class and message-map
/// pointers come from StaticBlock. AWMessageBoxEx shows nothing: it appends the id to messageBoxIds
/// and answers 1, and amit always answers false.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 2440)] internal struct NumberControlData { }
[StructLayout(LayoutKind.Sequential, Size = 3032)] internal struct RadioButtonControlData { }
[StructLayout(LayoutKind.Sequential, Size = 2432)] internal struct TimePickerControlData { }
[StructLayout(LayoutKind.Sequential)] internal unsafe struct ObjectDisplayProperties { public char* Name; public int NameId; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct WinFormsDataEntryControl { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TableLayoutPage { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tw { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct afd { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct afe { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct aff { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct afq { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct afr { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct afs { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct aa { internal struct __clr_placement_new_t { } }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct k { internal struct __clr_placement_new_t { } }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct RegistrationInfo1Page { }
[StructLayout(LayoutKind.Sequential)] internal struct SelectLicensingServicePage { public afq Selected; public afr Services; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ActivationWizardPage { }
[StructLayout(LayoutKind.Sequential)] internal struct ActivationWizardDialog { public int ViaLicensingService; public ATL.cn ProductKey; }
[StructLayout(LayoutKind.Sequential)] internal struct ClrLSManagementClient { public afe Client; }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct GeoNamesDataBridge { }

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct afl { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct afm { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct afn { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct afo { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct afj { [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct INSTRUCTION { } }
}

internal unsafe partial class Module1
{
    internal static readonly List<int> messageBoxIds = new List<int>();
    internal static RadioButtonControlData* amcc(RadioButtonControlData* d) => d;
    internal static TimePickerControlData* amex(TimePickerControlData* d) => d;
    internal static CRuntimeClass* apzk() => (CRuntimeClass*)StaticBlock();
    internal static AFX_MSGMAP* amhb() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* amlw() => (AFX_MSGMAP*)StaticBlock();
    internal static AFX_MSGMAP* amos() => (AFX_MSGMAP*)StaticBlock();
    internal static int amic(Microsoft.VisualC.MFC.afc* d, Type type, uint style, tagRECT* rect, CWnd* parent, int id) => CreateManagedControl((CWnd*)d, type, style, rect, parent, id);
    /// <summary>
    /// The cast turns values above int.MaxValue, other than 0xFFFFFFFF, negative, so Thread.Sleep
    /// throws where Win32 Sleep waits; 0xFFFFFFFF becomes -1 and waits forever, as in Win32.
    /// </summary>
    internal static void Sleep(uint ms) => Thread.Sleep((int)ms);
    internal static LicensingManagementServiceClient amjs(ClrLSManagementClient* d) => GetLicensingManagementClient(&d->Client);
    internal static void ammk(RegistrationInfo1Page* d) { }
    internal static void amra(GeoNamesDataBridge* d) { }
    /// <summary>
    /// Bad input returns 22 and sets errno without invoking the invalid-parameter handler that the
    /// CRT function invokes; letters are lowered with the invariant culture rather than the current
    /// locale.
    /// </summary>
    internal static int _wcslwr_s(char* s, ulong size)
    {
        if (s == null) { *_errno() = 22; return 22; }
        ulong n = 0;
        while (n < size && s[n] != '\0') n++;
        if (n == size) { if (size > 0) s[0] = '\0'; *_errno() = 22; return 22; }
        for (ulong i = 0; i < n; i++) s[i] = char.ToLowerInvariant(s[i]);
        return 0;
    }
    internal static LicensingServiceInfoEx ampi(SelectLicensingServicePage* d) => GetSelectedLicensingService(&d->Selected);
    internal static int ampf(SelectLicensingServicePage* d) => ampi(d)?.ServiceInfo.Running == true ? 1 : 0;
    internal static void ampk(SelectLicensingServicePage* d) => SetLicensingServicesRoot(&d->Services, LicensingServiceInfoCollector.Instance.GetKnownLicensingServices());
    internal static void ampm(SelectLicensingServicePage* d) { LicensingServiceInfoCollector.Instance.UpdateKnownServices(1000); ampk(d); }
    internal static void auxb(ActivationWizardPage* d) { }
    internal static bool auwy(ActivationWizardDialog* d) => d->ViaLicensingService != 0;
    internal static ATL.cn* auvx(ActivationWizardDialog* d) => &d->ProductKey;
    internal static bool amit(ATL.cn* productKey) => false;
    internal static int AWMessageBoxEx(int id, uint type, long a, long b, long c) { messageBoxIds.Add(id); return 1; }
}
