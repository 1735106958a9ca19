/*
 * Collects static helpers that back native page, view and control-data classes and connect them to
 * the managed global data client. Most page and control-data members return fixed values or pass
 * the pointer they get to another helper. Managed objects tied to native structs are held through
 * a GCHandle whose IntPtr sits in the struct's first eight bytes: an Alloc helper creates it with
 * a null target, Set and Get replace and read the target, and Free releases it and zeroes the
 * slot. Several global data wrappers call CheckIfDataExists first and return the cached result gid
 * when that check does not give Success.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using ATL;
using BarTender.Managed.GlobalData;
using Microsoft.VisualC.MFC;
using Seagull.Forms.Controls;

internal unsafe partial class Module1
{
  /// <summary>
  /// These record picker answers are fixed; none of them reads d, so every instance reports the
  /// same values.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasRecordPickerControlData(DropdownRecordPickerControlData* d)
  {
    return true;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasFieldPickerControlData(DropdownRecordPickerControlData* d)
  {
    return true;
  }

  internal static unsafe int GetControlDataLockFlags(DropdownRecordPickerControlData* d, [MarshalAs(UnmanagedType.U1)] bool bCheckLock)
  {
    return 2;
  }

  internal static unsafe int GetControlDataHelpAnchor(DropdownRecordPickerControlData* d)
  {
    return 88724;
  }

  internal static unsafe ObjectData.SizeSupport GetControlDataSizeSupport(DropdownRecordPickerControlData* d)
  {
    return (ObjectData.SizeSupport)1;
  }

  internal static unsafe uint GetControlBindingFlags(DropdownRecordPickerControlData* d)
  {
    return 257u;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsControlDataMultipleLineText(DropdownRecordPickerControlData* d)
  {
    return false;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsControlDataMagneticMedia(DropdownRecordPickerControlData* d)
  {
    return true;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsControlDataPrintEngineOnly(DropdownRecordPickerControlData* d)
  {
    return true;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsControlDataGroupableSize(DropdownRecordPickerControlData* d)
  {
    return true;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsControlDataGroupableLocation(DropdownRecordPickerControlData* d)
  {
    return true;
  }

  internal static unsafe void Serialize(vg* d)
  {
    anpq((CWnd*)d);
  }

  internal static unsafe void ReleaseDropdownRecordPickerPage(DropdownRecordPickerPage* d)
  {
  }

  [SecuritySafeCritical]
  internal static unsafe DropdownRecordPickerPage.delegate_proxy_type GetDropdownRecordPickerPageProxy(uc* d)
  {
    // The struct's first eight bytes hold the IntPtr of a handle made by
    // AllocDropdownRecordPickerPageProxy. Reading after FreeDropdownRecordPickerPageProxy has
    // zeroed the slot makes the GCHandle conversion throw, so every read must come between Alloc
    // and Free.
    IntPtr ptr = new IntPtr(*(Int64*)d);
    GCHandle gcHandle = (GCHandle)ptr;
    // A null target casts to null, which is the case between Alloc and the first Set. A target of
    // another type throws InvalidCastException.
    return (DropdownRecordPickerPage.delegate_proxy_type)gcHandle.Target;
  }

  [SecuritySafeCritical]
  internal static unsafe DropdownRecordPickerPage.delegate_proxy_type GetDropdownRecordPickerPageProxyConst(uc* d)
  {
    // Same read as the non-const getter. The handle is only dereferenced, so the native side sees
    // no change.
    IntPtr ptr = new IntPtr(*(Int64*)d);
    GCHandle gcHandle = (GCHandle)ptr;
    return (DropdownRecordPickerPage.delegate_proxy_type)gcHandle.Target;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe uc* SetDropdownRecordPickerPageProxy(uc* d, DropdownRecordPickerPage.delegate_proxy_type t)
  {
    IntPtr ptr = new IntPtr(*(Int64*)d);
    GCHandle gcHandle = (GCHandle)ptr;
    // Replacing the target keeps the same handle, so the stored IntPtr stays valid and no other
    // slot needs updating.
    gcHandle.Target = t;
    return d;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe void FreeDropdownRecordPickerPageProxy(uc* d)
  {
    IntPtr ptr = new IntPtr(*(Int64*)d);
    GCHandle gcHandle = (GCHandle)ptr;
    // Freeing invalidates the IntPtr. The slot is then zeroed so that a stale value is never read
    // back as a live handle.
    gcHandle.Free();
    *(Int64*)d = 0;
  }

  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static unsafe uc* AllocDropdownRecordPickerPageProxy(uc* d)
  {
    // GCHandle.Alloc with a null target gives a Normal handle that the Set helper fills later.
    // This must run before any Get, Set or Free on the same slot.
    IntPtr ptr = (IntPtr)GCHandle.Alloc(null);
    *(Int64*)d = (Int64)ptr.ToPointer();
    return d;
  }

  internal static unsafe void Serialize(vi* d)
  {
    anpq((CWnd*)d);
  }

  internal static unsafe CheckState UpdateCheckState(ErrorHandlingPage* d, CheckState currentButtonState, [MarshalAs(UnmanagedType.U1)] bool newSetting, ErrorActionsSupplementary.ErrorActionsStateEnum state)
  {
    // Hidden ignores all earlier state and forces Indeterminate.
    if (state == ErrorActionsSupplementary.ErrorActionsStateEnum.Hidden)
      return CheckState.Indeterminate;
    if (state == ErrorActionsSupplementary.ErrorActionsStateEnum.Disabled)
    {
      currentButtonState = CheckState.Indeterminate;
    }
    else
    {
      // A currentButtonState of -1 means no value has been merged yet, so the first setting is
      // taken as is. Later settings that disagree turn the state Indeterminate. For example, -1
      // with true gives Checked; Checked with true stays Checked; Checked with false gives
      // Indeterminate, and it stays that way after that.
      CheckState newState = newSetting ? CheckState.Checked : CheckState.Unchecked;
      if (currentButtonState == (CheckState)(-1))
        currentButtonState = newState;
      else if (currentButtonState != newState)
        currentButtonState = CheckState.Indeterminate;
    }
    return currentButtonState;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool RetrieveErrorActions(ErrorHandlingPage* d, ErrorActionsData* pErrorActions, ErrorConditionID id)
  {
    // A null pointer counts as "not retrieved" rather than as an error.
    if (pErrorActions == null)
      return false;
    // The result is true only when aqaa, aqae and apzw all return false.
    bool result = !aqaa(pErrorActions) && !aqae(pErrorActions) && !apzw(pErrorActions);
    // For NotFound, apzu must also hold. The non-short-circuit & means apzu is still called even
    // when result is already false.
    if (id == ErrorConditionID.NotFound)
      result = apzu(pErrorActions) & result;
    return result;
  }

  internal static unsafe ErrorActionsSupplementary.ErrorActionsStateEnum GetErrorActionsSuppStateEnum(ErrorHandlingPage* d, ErrorActionsSupplementary* pSupplementary, ErrorActionsData* pActions, ErrorConditionID id)
  {
    // Either pointer missing hides the option outright.
    if (pActions == null || pSupplementary == null)
      return ErrorActionsSupplementary.ErrorActionsStateEnum.Hidden;
    // NotFound has its own path to Enabled, through apzu and apzv. If that path fails, the general
    // three-way test below still applies.
    if (id == ErrorConditionID.NotFound && apzu(pActions) && apzv(pSupplementary) == ErrorActionsSupplementary.ErrorActionsStateEnum.Enabled)
      return ErrorActionsSupplementary.ErrorActionsStateEnum.Enabled;
    // All three supplementary states must be Enabled. Any single one that is not Enabled falls
    // through to Disabled.
    if (aqab(pSupplementary) == ErrorActionsSupplementary.ErrorActionsStateEnum.Enabled && aqaf(pSupplementary) == ErrorActionsSupplementary.ErrorActionsStateEnum.Enabled && apzx(pSupplementary) == ErrorActionsSupplementary.ErrorActionsStateEnum.Enabled)
      return ErrorActionsSupplementary.ErrorActionsStateEnum.Enabled;
    return ErrorActionsSupplementary.ErrorActionsStateEnum.Disabled;
  }

  [SecuritySafeCritical]
  internal static unsafe ErrorHandlingPage.delegate_proxy_type GetErrorHandlingPageProxy(ub* d)
  {
    // This uses the same GCHandle slot protocol as the record picker proxy helpers, applied to ub
    // structs.
    IntPtr ptr = new IntPtr(*(Int64*)d);
    GCHandle gcHandle = (GCHandle)ptr;
    return (ErrorHandlingPage.delegate_proxy_type)gcHandle.Target;
  }

  [SecuritySafeCritical]
  internal static unsafe ErrorHandlingPage.delegate_proxy_type GetErrorHandlingPageProxyConst(ub* d)
  {
    IntPtr ptr = new IntPtr(*(Int64*)d);
    GCHandle gcHandle = (GCHandle)ptr;
    return (ErrorHandlingPage.delegate_proxy_type)gcHandle.Target;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe ub* SetErrorHandlingPageProxy(ub* d, ErrorHandlingPage.delegate_proxy_type t)
  {
    IntPtr ptr = new IntPtr(*(Int64*)d);
    GCHandle gcHandle = (GCHandle)ptr;
    gcHandle.Target = t;
    return d;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeErrorHandlingPageProxy(ub* d)
  {
    IntPtr ptr = new IntPtr(*(Int64*)d);
    GCHandle gcHandle = (GCHandle)ptr;
    gcHandle.Free();
    *(Int64*)d = 0;
  }

  [DebuggerStepThrough]
  [SecuritySafeCritical]
  internal static unsafe ub* AllocErrorHandlingPageProxy(ub* d)
  {
    // Must run before Get, Set or Free on this slot. Free zeroes the slot again.
    IntPtr ptr = (IntPtr)GCHandle.Alloc(null);
    *(Int64*)d = (Int64)ptr.ToPointer();
    return d;
  }

  internal static unsafe AFX_MSGMAP* GetMessageMap(FillStylePanel* d)
  {
    return abik();
  }

  internal static unsafe long OnBnClickedButtonSettings(FillStylePanel* d, ulong wParam, long lParam)
  {
    // wParam and lParam are ignored. Each button passes its own fixed value to aqbm, and aqbm's
    // return value is passed back.
    return aqbm((SPropertyPage*)d, 8025);
  }

  internal static unsafe long OnBnClickedButtonSettings2(FillStylePanel* d, ulong wParam, long lParam)
  {
    return aqbm((SPropertyPage*)d, 8026);
  }

  internal static unsafe AFX_MSGMAP* GetMessageMap(FontPromptStylePage* d)
  {
    return abjn();
  }

  internal static unsafe AFX_MSGMAP* GetMessageMap(FontUnderlinePage* d)
  {
    return abka();
  }

  internal static unsafe void OnDestroy(LineStyleComboBox* d)
  {
    ycl((SComboBox*)d);
  }

  internal static unsafe void DoDataExchange(FormatOptionsMetadataPage* d, CDataExchange* pDX)
  {
  }

  internal static unsafe CObject* CreateFormatView()
  {
    // The raw block is allocated first and then constructed in place by abmc. A null allocation
    // skips construction and returns null.
    FormatView* memory = (FormatView*)@new(12416ul);
    bool constructed = false;
    FormatView* view;
    try
    {
      if (memory != null)
        view = abmc(memory);
      else
        view = null;
      // This is reached only if abmc returns normally. If it throws, the finally block frees the
      // raw block through the unwind helper, and the exception keeps propagating.
      constructed = true;
    }
    finally
    {
      if (!constructed)
        ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&xgb), (void*)memory);
    }
    return (CObject*)view;
  }

  internal static unsafe CRuntimeClass* GetFormatViewRuntimeClass()
  {
    return acyz();
  }

  internal static unsafe AFX_MSGMAP* GetMessageMap(FormatView* d)
  {
    return abmb();
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool SetBackupNamesInDesignLayerRenderer(ObjectData* pObjectData, void* pParam)
  {
    // A null pParam gives false without calling aqmb. Otherwise pParam is treated as the renderer
    // that receives pObjectData.
    if (pParam == null)
      return false;
    return aqmb((DesignLayerRenderer*)pParam, pObjectData);
  }

  internal static unsafe int GetFormatViewConstant(FormatView* d)
  {
    return 5000;
  }

  internal static unsafe void OnInitialUpdate(FormatView* d)
  {
  }

  internal static unsafe void SetRedraw(FormatView* d)
  {
    abno(d, 1, false);
  }

  internal static unsafe void Reset(OutputMethodData* d)
  {
    ankw((SObject*)d);
  }

  internal static unsafe void AddObjectData(FormatView* d, ObjectData* pObjectData, [MarshalAs(UnmanagedType.U1)] bool createObjectViews)
  {
    aczv((ObjectEditorView*)d, pObjectData, createObjectViews);
  }

  internal static unsafe uint GetFormatViewResourceId(FormatView* d)
  {
    // Returns the value of the static ids, not a per-view value. Every FormatView reports the same
    // id.
    return ids;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsFormatViewSupported(FormatView* d)
  {
    return true;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsAllowLockIconInContextMenu(FormatView* d)
  {
    return true;
  }

  internal static unsafe BackgroundMagneticStripeData* GetBackgroundSmd(FormatView* d)
  {
    return null;
  }

  internal static unsafe void DeletePrinterConfigSnapshot(std.vm* d)
  {
    // The first eight bytes hold the snapshot value. Zero means there is nothing to delete, so
    // aqcu is called only for a nonzero value. The slot itself is left unchanged.
    ulong snapshot = (ulong)*(Int64*)d;
    if (snapshot != 0)
    {
      aqcu((PrinterConfigSnapshotDeleter*)d, snapshot);
    }
  }

  internal static unsafe void ResetPathAnalyzer(PathAnalyzer** p)
  {
    // The slot is zeroed before aqcs and delete run. A second call then sees zero and does nothing
    // instead of deleting the same object again.
    ulong value = (ulong)*(Int64*)p;
    if (value != 0)
    {
      PathAnalyzer* analyzer = (PathAnalyzer*)value;
      *(Int64*)p = 0;
      if (analyzer != null)
      {
        aqcs(analyzer);
        // The size passed to delete, 104, must match the allocation size of a PathAnalyzer.
        delete((void*)analyzer, 104ul);
      }
    }
  }

  internal static unsafe void ResetXmlReturnPrintJob(XMLReturnPrintJob** p)
  {
    // Follows the same clear-then-destroy order as ResetPathAnalyzer, here with a delete size of
    // 8.
    ulong value = (ulong)*(Int64*)p;
    if (value != 0)
    {
      XMLReturnPrintJob* printJob = (XMLReturnPrintJob*)value;
      *(Int64*)p = 0;
      if (printJob != null)
      {
        aqkc(printJob);
        delete((void*)printJob, 8ul);
      }
    }
  }

  internal static unsafe EGlobalDataResult DeleteFolderAndContents(cn* folderName, [MarshalAs(UnmanagedType.U1)] bool waitForRefresh)
  {
    // Names for which anpf returns true are rejected before the client is touched. Otherwise
    // anjt's text is copied into a new managed string.
    if (anpf((eu*)folderName))
      return EGlobalDataResult.InvalidParameter;
    // This call does not go through CheckIfDataExists, so a datastore failure comes back from the
    // client itself rather than from gid.
    return GlobalDataClient.Instance.DeleteFolderAndContents(new string(anjt((eu*)folderName)), waitForRefresh);
  }

  internal static EGlobalDataResult IsDatastoreAvailable()
  {
    return GlobalDataClient.Instance.IsDatastoreAvailable(true);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool WaitForCacheManagerResume()
  {
    return GlobalDataClient.Instance.WaitForCacheManagerResume();
  }

  internal static int GetCacheCount()
  {
    return GlobalDataClient.Instance.FieldCount;
  }

  internal static unsafe EGlobalDataResult RenameReference(cn* oldName, cn* newName)
  {
    // The names are rejected when either one makes anpf true, or when anly, comparing oldName with
    // newName's text, returns 0.
    if (anpf((eu*)oldName) || anpf((eu*)newName) || anly(oldName, anjt((eu*)newName)) == 0)
      return EGlobalDataResult.InvalidParameter;
    // On failure the caller gets gid, which CheckIfDataExists has just set, not a separate error
    // code.
    if (CheckIfDataExists() != EGlobalDataResult.Success)
      return gid;
    return GlobalDataClient.Instance.RenameReference(new string(anjt((eu*)oldName)), new string(anjt((eu*)newName)));
  }

  internal static unsafe EGlobalDataResult RemoveDeadReferences(cn* documentName, CStringList* fieldsInUse)
  {
    if (anpf((eu*)documentName))
      return EGlobalDataResult.InvalidParameter;
    if (CheckIfDataExists() != EGlobalDataResult.Success)
      return gid;
    // The native string list is turned into a managed List<string> by aaep before the call, so the
    // client never sees the CStringList.
    List<string> fields = aaep(fieldsInUse);
    return GlobalDataClient.Instance.RemoveDeadReferences(new string(anjt((eu*)documentName)), fields);
  }

  internal static EGlobalDataResult RemoveAllReferences()
  {
    if (CheckIfDataExists() != EGlobalDataResult.Success)
      return gid;
    return GlobalDataClient.Instance.RemoveAllReferences();
  }

  internal static unsafe EGlobalDataResult CreatePath(cn* pathName)
  {
    if (anpf((eu*)pathName))
      return EGlobalDataResult.InvalidParameter;
    return GlobalDataClient.Instance.CreatePath(new string(anjt((eu*)pathName)));
  }

  internal static unsafe EGlobalDataResult MoveFolder(cn* oldPath, cn* newPath, cn* folderName)
  {
    // && binds tighter than ||, so the request is invalid when folderName fails anpf, or when both
    // paths fail it. One empty path on its own is passed through.
    if (anpf((eu*)folderName) || anpf((eu*)oldPath) && anpf((eu*)newPath))
      return EGlobalDataResult.InvalidParameter;
    if (CheckIfDataExists() != EGlobalDataResult.Success)
      return gid;
    return GlobalDataClient.Instance.MoveFolder(new string(anjt((eu*)oldPath)), new string(anjt((eu*)newPath)), new string(anjt((eu*)folderName)));
  }

  internal static unsafe EGlobalDataResult RenameFolder(cn* fullPathToFolder, cn* newFolderName)
  {
    if (anpf((eu*)fullPathToFolder) || anpf((eu*)newFolderName))
      return EGlobalDataResult.InvalidParameter;
    if (CheckIfDataExists() != EGlobalDataResult.Success)
      return gid;
    return GlobalDataClient.Instance.RenameFolder(new string(anjt((eu*)fullPathToFolder)), new string(anjt((eu*)newFolderName)));
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool FieldExists(cn* name, [MarshalAs(UnmanagedType.U1)] bool testAccess)
  {
    if (anpf((eu*)name))
      return false;
    // The access check runs only when testAccess is true. A failed check gives false, the same
    // answer as a missing field.
    if (testAccess && CheckIfDataExists() != EGlobalDataResult.Success)
      return false;
    return GlobalDataClient.Instance.FieldExists(new string(anjt((eu*)name)));
  }

  internal static unsafe void RefreshGlobalDataFieldCache()
  {
    GlobalDataClient instance;
    Delegate notify;
    Type notifyType = typeof(DelegateRefreshGlobalDataFieldCacheNotify);
    // Wraps the native function at gkk as a managed delegate of the notify type. The delegate is
    // stored on the client, so it stays reachable while the worker may call it.
    notify = Marshal.GetDelegateForFunctionPointer(new IntPtr((void*)gkk), notifyType);
    instance = GlobalDataClient.Instance;
    // The callback is set before StartWorker, so the worker has it from its first refresh.
    // StopWorker is the matching shutdown.
    instance.OnCacheRefreshed = (DelegateRefreshGlobalDataFieldCacheNotify)notify;
    instance.StartWorker(113003);
  }

  internal static void StopWorker()
  {
    GlobalDataClient.Instance.StopWorker();
  }

  internal static void SetSuspendClientCacheUpdate()
  {
    // Suspend and resume only flip a flag on the singleton client. Calls do not nest: one resume
    // clears any number of suspends.
    GlobalDataClient.Instance.IsClientUpdateSuspended = true;
  }

  internal static void ResumeSuspendClientCacheUpdate()
  {
    GlobalDataClient.Instance.IsClientUpdateSuspended = false;
  }

  internal static unsafe int ReportGlobalDataError(cn* globalDataFieldName, EGlobalDataResult error)
  {
    // The result of absc is returned unchanged. The error and the field name are passed through,
    // with a fixed 2648 and a trailing true.
    return absc(2648u, null, globalDataFieldName, error, true);
  }

  internal static uint GetDisplayMessageId(EGlobalDataResult errorCode, [MarshalAs(UnmanagedType.U1)] bool useRepositoryMessage)
  {
    // Offsetting by 45 turns the negative codes into small case labels. For example, errorCode -9
    // gives 36, so the result is 2044 with the repository message and 16547 without it. Codes -12
    // and -13 give one id whatever useRepositoryMessage is.
    switch ((int)errorCode + 45)
    {
      case 0:
        return useRepositoryMessage ? 16537u : 16558u;
      case 2:
        return useRepositoryMessage ? 16539u : 16534u;
      case 32:
        return 16553u;
      case 33:
        return 16554u;
      case 36:
        return useRepositoryMessage ? 2044u : 16547u;
      case 42:
        return 16548u;
      case 43:
        return useRepositoryMessage ? 2043u : 16549u;
      case 44:
        return useRepositoryMessage ? 16533u : 16534u;
    }
    // Any code outside the listed cases, including every non-negative code, gets the generic pair.
    return useRepositoryMessage ? 2046u : 7378u;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool CheckForQueryResults(int retries, uint sleepTime)
  {
    // gie is checked before each sleep, so a ready result returns at once. Zero or negative
    // retries return false without a check. A miss sleeps even after the last check, so the
    // worst-case wait is retries times sleepTime, for example 5 × 200 = 1000.
    for (int n = 0; n < retries; ++n)
    {
      if (gie)
        return true;
      Sleep(sleepTime);
    }

    return false;
  }

  internal static EGlobalDataResult CheckIfDataExists()
  {
    GlobalDataClient instance = GlobalDataClient.Instance;
    // gid is shared state. The wrappers above return it after this method has run, so it must be
    // refreshed here before they read it.
    gid = instance.LastAccessResult;
    // Only a last access result of 0 triggers a fresh IsDatastoreAvailable probe. Any other value
    // is reported as is, without a new probe.
    if (gid == 0)
      GlobalDataClient.Instance.IsDatastoreAvailable(true);
    // Re-read after the probe, because IsDatastoreAvailable updates LastAccessResult. Its own
    // return value is discarded.
    gid = instance.LastAccessResult;
    return gid;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool TestAndSetConnectionChangeNotify()
  {
    return GlobalDataClient.Instance.TestAndSetConnectionChangeNotify();
  }

  internal static EGlobalDataResult IsSupportedByCurrentDatabaseVersion()
  {
    return GlobalDataClient.Instance.IsSupportedByCurrentDatabaseVersion();
  }

  internal static unsafe void FreeBuffer(byte** p)
  {
    // The slot is zeroed before anjn releases the buffer, so a repeated call finds zero and frees
    // nothing.
    ulong buffer = (ulong)*(Int64*)p;
    if (buffer != 0)
    {
      *(Int64*)p = 0;
      anjn(buffer);
    }
  }

  internal static unsafe CTime* InitializeTime(CTime* d)
  {
    *(Int64*)d = _time64(null);
    return d;
  }

  internal static unsafe AFX_MSGMAP* GetMessageMap(GlobalDataFieldPage* d)
  {
    return abth();
  }

  internal static unsafe CObject* CreateImageCaptureControlData()
  {
    // Uses the same construct-or-unwind pattern as CreateFormatView, with 2520 bytes and abua as
    // the constructor.
    ImageCaptureControlData* memory = (ImageCaptureControlData*)@new(2520ul);
    bool constructed = false;
    ImageCaptureControlData* controlData;
    try
    {
      if (memory != null)
        controlData = abua(memory);
      else
        controlData = null;
      constructed = true;
    }
    finally
    {
      if (!constructed)
        ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&xgb), (void*)memory);
    }
    return (CObject*)controlData;
  }

  internal static unsafe CRuntimeClass* GetImageCaptureControlDataRuntimeClass()
  {
    return apzk();
  }

  /// <summary>
  /// These ImageCapture answers are fixed constants. d is never read, so every instance reports the
  /// same values.
  /// </summary>
  internal static unsafe int GetControlDataHelpAnchor(ImageCaptureControlData* d)
  {
    return 88506;
  }

  internal static unsafe int GetObjectHelpAnchor(ImageCaptureControlData* d)
  {
    return 27;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsControlDataMagneticMedia(ImageCaptureControlData* d)
  {
    return true;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsControlDataPrintEngineOnly(ImageCaptureControlData* d)
  {
    return false;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsControlDataPrintEngineOnlyDb(ImageCaptureControlData* d)
  {
    return true;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsGroupableObject(ImageCaptureControlData* d)
  {
    return true;
  }

  internal static unsafe void DoDataExchange(ImageCaptureControlData* d, CWnd* pParent)
  {
  }

  internal static unsafe ObjectData* Clone(ImageCaptureControlData* d)
  {
    // Allocates and constructs a new object in the same way as CreateImageCaptureControlData. A
    // construction failure frees the block before the exception propagates.
    ImageCaptureControlData* memory = (ImageCaptureControlData*)@new(2520ul);
    bool constructed = false;
    ImageCaptureControlData* copy;
    try
    {
      if (memory != null)
        copy = abua(memory);
      else
        copy = null;
      constructed = true;
    }
    finally
    {
      if (!constructed)
        ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&xgb), (void*)memory);
    }
    return (ObjectData*)copy;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsAllowLockIconInContextMenu(ImageCaptureControlData* d)
  {
    return true;
  }

  internal static unsafe int GetControlDataLockFlags(ImageCaptureControlData* d)
  {
    return 5892;
  }

  internal static unsafe int GetObjectLockFlags(ImageCaptureControlData* d)
  {
    return 5893;
  }

  internal static unsafe int GetControlDataFlags(ImageCaptureControlData* d)
  {
    return 4194307;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsControlDataAllowOverride(ImageCaptureControlData* d)
  {
    return false;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsControlDataAllowContentOverride(ImageCaptureControlData* d)
  {
    return false;
  }

  internal static unsafe ObjectData.BackgroundMode GetControlDataBackgroundModeSupport(ImageCaptureControlData* d)
  {
    return (ObjectData.BackgroundMode)0;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsControlDataAllowExternalBitmap(ImageCaptureControlData* d)
  {
    return true;
  }

  /// <summary>
  /// This overload ignores bCheckLock and returns 2 whatever the lock state, unlike the
  /// parameterless overload.
  /// </summary>
  internal static unsafe int GetControlDataLockFlags(ImageCaptureControlData* d, [MarshalAs(UnmanagedType.U1)] bool bCheckLock)
  {
    return 2;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsControlDataUnique(ImageCaptureControlData* d)
  {
    return false;
  }

  internal static unsafe ObjectData.SizeSupport GetControlDataSizeSupport(ImageCaptureControlData* d)
  {
    return (ObjectData.SizeSupport)255;
  }

  internal static unsafe ObjectData.SizeMode GetControlDataSizeModeSupport(ImageCaptureControlData* d)
  {
    return (ObjectData.SizeMode)0;
  }

  internal static unsafe uint GetControlBindingFlags(ImageCaptureControlData* d)
  {
    return 256u;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsControlDataDisplayOnly(ImageCaptureControlData* d)
  {
    return false;
  }

  internal static unsafe AFX_MSGMAP* GetMessageMap(ImageCapturePage* d)
  {
    return abvm();
  }

  [SecuritySafeCritical]
  internal static unsafe ImageCaptureSettings GetImageCaptureSettings(wd* d)
  {
    // Uses the same GCHandle slot protocol as the page proxies. There is no const getter here, so
    // this is the only way to read the settings.
    IntPtr ptr = new IntPtr(*(Int64*)d);
    GCHandle gcHandle = (GCHandle)ptr;
    return (ImageCaptureSettings)gcHandle.Target;
  }

  [SecurityCritical]
  [DebuggerStepThrough]
  internal static unsafe wd* SetImageCaptureSettings(wd* d, ImageCaptureSettings t)
  {
    IntPtr ptr = new IntPtr(*(Int64*)d);
    GCHandle gcHandle = (GCHandle)ptr;
    gcHandle.Target = t;
    return d;
  }

  [DebuggerStepThrough]
  [SecurityCritical]
  internal static unsafe void FreeImageCaptureSettingsHandle(wd* d)
  {
    IntPtr ptr = new IntPtr(*(Int64*)d);
    GCHandle gcHandle = (GCHandle)ptr;
    // After the handle is freed, the slot is zeroed, and it must be allocated again before any
    // further use.
    gcHandle.Free();
    *(Int64*)d = 0;
  }

  [SecuritySafeCritical]
  [DebuggerStepThrough]
  internal static unsafe wd* AllocImageCaptureSettingsHandle(wd* d)
  {
    // Creates a handle with a null target. GetImageCaptureSettings returns null until
    // SetImageCaptureSettings runs.
    IntPtr ptr = (IntPtr)GCHandle.Alloc(null);
    *(Int64*)d = (Int64)ptr.ToPointer();
    return d;
  }

  internal static unsafe AFX_MSGMAP* GetMessageMap(LabelFormatRevisionLogDialog* d)
  {
    return abwq();
  }

  internal static unsafe void ShowRevisionLogControls(LabelFormatRevisionLogDialog* d, [MarshalAs(UnmanagedType.U1)] bool bShow)
  {
    // The control 7366 is looked up only when 7363 exists. If 7363 is missing, neither control
    // changes.
    CWnd* wnd = anpk((CWnd*)d, 7363);
    if (wnd != null)
    {
      anpi(wnd, bShow ? 5 : 0);
      wnd = anpk((CWnd*)d, 7366);
      if (wnd != null)
      {
        // The second control also gets anzr with 1 or 0, matching bShow, before its visibility
        // call.
        anzr(wnd, bShow ? 1 : 0);
        anpi(wnd, bShow ? 5 : 0);
      }
    }
  }

  internal static unsafe void ShowRevisionLogSecondaryControl(LabelFormatRevisionLogDialog* d, [MarshalAs(UnmanagedType.U1)] bool bShow)
  {
    // This changes only control 7365. A missing control is silently skipped.
    CWnd* wnd = anpk((CWnd*)d, 7365);
    if (wnd != null)
    {
      anpi(wnd, bShow ? 5 : 0);
    }
  }

  internal static unsafe void Serialize(we* d)
  {
    anpq((CWnd*)d);
  }

  internal static unsafe void SendToAppHelper(ac.__l2.LabelImageToDataServicesWrapper* d)
  {
    // The first eight bytes of the wrapper are passed to abxw together with false.
    abxw(*(Int64*)d, false);
  }

  internal static unsafe void FreeBstr(CComBSTR* d)
  {
    // The stored BSTR is released with SysFreeString. The first eight bytes are taken as the
    // string pointer.
    SysFreeString(*(Int64*)d);
  }

  internal static unsafe CRuntimeClass* GetLabelImagingPageRuntimeClass()
  {
    return apyh();
  }

  internal static unsafe AFX_MSGMAP* GetMessageMap(LabelPreview* d)
  {
    return abyr();
  }

  internal static unsafe int OnEraseBkgnd(LabelPreview* d, CDC* pDC)
  {
    // Returning nonzero tells the framework the background has already been handled, so nothing is
    // erased behind the preview.
    return 1;
  }

  internal static unsafe AFX_MSGMAP* GetMessageMap(LayoutPage* d)
  {
    return acaf();
  }

  internal static unsafe int RefreshAndActivate(LayoutPage* d)
  {
    // acbn runs first, so aoph works on refreshed page state, and aoph's result is returned.
    // Refresh below does only the acbn step.
    acbn(d);
    return aoph((SPropertyPage*)d);
  }

  internal static unsafe void Refresh(LayoutPage* d)
  {
    acbn(d);
  }

  internal static unsafe AFX_MSGMAP* GetMessageMap(LineStylePanel* d)
  {
    return acbr();
  }
}
