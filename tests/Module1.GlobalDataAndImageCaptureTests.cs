/*
 * Tests drive Module1's exported entry points for merging check states on the error-handling page,
 * the format view's life cycle, global-data folder, field and reference operations, message-id
 * choice, image capture control cloning, revision-log dialog controls, pointer-release helpers and
 * page proxy slots. Several tests share state. Module1.engineCalls records engine calls by name in
 * order, so a test clears it before asserting on a sequence. Module1.windows maps native window
 * pointers to their Visible and Enabled flags. GlobalDataClient.Instance is one store for the
 * whole process. Native memory comes from Module1.@new and goes back through free or the sized
 * delete.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BarTender.Managed.GlobalData;
using Xunit;
using State = ErrorActionsSupplementary.ErrorActionsStateEnum;

public unsafe class Module1GlobalDataAndImageCaptureTests
{
    /// <summary>
    /// Allocates 8 bytes for the string object and fills it from s through anjc while fixed pins
    /// the characters.
    /// </summary>
    static ATL.cn* Str(string s)
    {
        var p = (ATL.cn*)Module1.@new(8);
        fixed (char* c = s) Module1.anjc(p, c);
        return p;
    }

    [Fact]
    public void ErrorHandlingPageMergesCheckStatesAndActions()
    {
        // (CheckState)(-1) lies outside the enum and acts as no prior merged state, so the item's
        // own flag decides: -1 with true and Enabled gives Checked. Checked with true stays
        // Checked, Checked with false becomes Indeterminate, and a Disabled or Hidden state always
        // yields Indeterminate.
        var none = (CheckState)(-1);
        Assert.Equal(CheckState.Checked, Module1.UpdateCheckState(null, none, true, State.Enabled));
        Assert.Equal(CheckState.Checked, Module1.UpdateCheckState(null, CheckState.Checked, true, State.Enabled));
        Assert.Equal(CheckState.Indeterminate, Module1.UpdateCheckState(null, CheckState.Checked, false, State.Enabled));
        Assert.Equal(CheckState.Indeterminate, Module1.UpdateCheckState(null, CheckState.Unchecked, false, State.Disabled));
        Assert.Equal(CheckState.Indeterminate, Module1.UpdateCheckState(null, CheckState.Checked, true, State.Hidden));

        var actions = new ErrorActionsData();
        // A null actions pointer gives false. Condition 1 gives true even with default data. For
        // NotFound, apzu alone turns the result true and aqae then turns it false again, so aqae
        // wins over apzu.
        Assert.False(Module1.RetrieveErrorActions(null, null, ErrorConditionID.NotFound));
        Assert.True(Module1.RetrieveErrorActions(null, &actions, (ErrorConditionID)1));
        Assert.False(Module1.RetrieveErrorActions(null, &actions, ErrorConditionID.NotFound));
        actions.apzu = true;
        Assert.True(Module1.RetrieveErrorActions(null, &actions, ErrorConditionID.NotFound));
        actions.aqae = true;
        Assert.False(Module1.RetrieveErrorActions(null, &actions, ErrorConditionID.NotFound));

        var supp = new ErrorActionsSupplementary { apzv = State.Enabled };
        // Without an actions pointer the state is Hidden. For NotFound the supplementary apzv
        // value comes back. Condition 1 stays Disabled until aqab, aqaf and apzx are all Enabled
        // as well.
        Assert.Equal(State.Hidden, Module1.GetErrorActionsSuppStateEnum(null, &supp, null, ErrorConditionID.NotFound));
        Assert.Equal(State.Enabled, Module1.GetErrorActionsSuppStateEnum(null, &supp, &actions, ErrorConditionID.NotFound));
        Assert.Equal(State.Disabled, Module1.GetErrorActionsSuppStateEnum(null, &supp, &actions, (ErrorConditionID)1));
        supp.aqab = supp.aqaf = supp.apzx = State.Enabled;
        Assert.Equal(State.Enabled, Module1.GetErrorActionsSuppStateEnum(null, &supp, &actions, (ErrorConditionID)1));
    }

    [Fact]
    public void FormatView()
    {
        var view = (FormatView*)Module1.CreateFormatView();
        Assert.True(view != null);
        Assert.True(Module1.GetFormatViewRuntimeClass() == Module1.acyz());
        var renderer = new DesignLayerRenderer { aqmb = true };
        var data = new ObjectData();
        // The renderer has aqmb set, which makes the call return true; a null renderer returns
        // false.
        Assert.True(Module1.SetBackupNamesInDesignLayerRenderer(&data, &renderer));
        Assert.False(Module1.SetBackupNamesInDesignLayerRenderer(&data, null));
        // Clearing first leaves only AddObjectData's aczv entry, carrying the data address and
        // flag, followed by Reset's ankw.
        Module1.engineCalls.Clear();
        Module1.AddObjectData(view, &data, true);
        Module1.Reset((OutputMethodData*)view);
        Assert.Equal(new[] { $"aczv {(long)&data} True", "ankw" }, Module1.engineCalls);
        // ids is static and GetFormatViewResourceId reads it back, so it is set to 0 again for
        // later tests.
        Module1.ids = 7;
        Assert.Equal(7u, Module1.GetFormatViewResourceId(view));
        Module1.ids = 0;
        // delete is given a size along with the pointer, and it matches this type's allocation.
        Module1.delete(view, 12416);
    }

    [Fact]
    public void SharedDataFields()
    {
        var store = GlobalDataClient.Instance;
        // The store is process-wide, so a fresh Guid-based root keeps these folders apart from
        // other tests and earlier runs.
        string root = "T" + Guid.NewGuid().ToString("N");
        var empty = Str("");
        // An empty path is rejected. Creating root\A\B also creates the intermediate root\A, as
        // the next assert shows.
        Assert.Equal(EGlobalDataResult.InvalidParameter, Module1.CreatePath(empty));
        Assert.Equal(EGlobalDataResult.Success, Module1.CreatePath(Str(root + "\\A\\B")));
        Assert.Contains(root + "\\A", store.Folders);
        store.Fields.Add(root + "\\A\\B\\Price");
        // Deleting a folder that does not exist reports InvalidParameter, not Success.
        Assert.Equal(EGlobalDataResult.InvalidParameter, Module1.DeleteFolderAndContents(Str(root + "\\None"), false));
        Assert.True(Module1.FieldExists(Str(root + "\\A\\B\\Price"), true));
        Assert.False(Module1.FieldExists(empty, false));

        // RenameFolder takes the full old path but only the new leaf name. Fields below the folder
        // follow it, so Price is then at root\C\B\Price.
        Assert.Equal(EGlobalDataResult.Success, Module1.RenameFolder(Str(root + "\\A"), Str("C")));
        Assert.True(Module1.FieldExists(Str(root + "\\C\\B\\Price"), false));
        Assert.Equal(EGlobalDataResult.InvalidParameter, Module1.RenameFolder(Str(root + "\\C"), empty));
        Module1.CreatePath(Str(root + "\\D"));
        // After the move the field is found under root\D\B. Empty source and destination paths are
        // rejected.
        Assert.Equal(EGlobalDataResult.Success, Module1.MoveFolder(Str(root + "\\C"), Str(root + "\\D"), Str("B")));
        Assert.True(Module1.FieldExists(Str(root + "\\D\\B\\Price"), false));
        Assert.Equal(EGlobalDataResult.InvalidParameter, Module1.MoveFolder(empty, empty, Str("B")));

        // References are keyed by root. Renaming a reference to its own name is rejected, while
        // Old to New replaces the entry in that set.
        store.References[root] = new HashSet<string> { "Old" };
        var old = Str("Old");
        Assert.Equal(EGlobalDataResult.InvalidParameter, Module1.RenameReference(old, old));
        Assert.Equal(EGlobalDataResult.Success, Module1.RenameReference(old, Str("New")));
        Assert.Contains("New", store.References[root]);

        // Deleting root\D removes the fields below it as well as the folder entry.
        Assert.Equal(EGlobalDataResult.Success, Module1.DeleteFolderAndContents(Str(root + "\\D"), false));
        Assert.False(Module1.FieldExists(Str(root + "\\D\\B\\Price"), false));
        Assert.DoesNotContain(root + "\\D", store.Folders);
        Assert.Equal(EGlobalDataResult.InvalidParameter, Module1.DeleteFolderAndContents(empty, false));
        // Drops this test's key so the shared store keeps no reference set for it.
        store.References.Remove(root);

        Module1.engineCalls.Clear();
        // The refresh starts the store's worker and records a single gkk call. StopWorker is
        // needed so the worker does not keep running into other tests.
        Module1.RefreshGlobalDataFieldCache();
        Assert.True(store.WorkerRunning);
        Assert.Equal(new[] { "gkk" }, Module1.engineCalls);
        Module1.StopWorker();
        Assert.False(store.WorkerRunning);
    }

    [Fact]
    public void GetDisplayMessageIdPicksRepositoryOrGenericMessage()
    {
        // The same result code -45 maps to different ids depending on the flag, true or false.
        // Other codes, and Success, each map to their own fixed id.
        Assert.Equal(16537u, Module1.GetDisplayMessageId((EGlobalDataResult)(-45), true));
        Assert.Equal(16558u, Module1.GetDisplayMessageId((EGlobalDataResult)(-45), false));
        Assert.Equal(16553u, Module1.GetDisplayMessageId((EGlobalDataResult)(-13), false));
        Assert.Equal(2046u, Module1.GetDisplayMessageId((EGlobalDataResult)(-7), true));
        Assert.Equal(7378u, Module1.GetDisplayMessageId(EGlobalDataResult.Success, false));
    }

    [Fact]
    public void ImageCaptureControlAndRevisionLogDialog()
    {
        var control = (ImageCaptureControlData*)Module1.CreateImageCaptureControlData();
        // Clone returns a new object rather than the same pointer, so both must be deleted
        // separately.
        var copy = (ImageCaptureControlData*)Module1.Clone(control);
        Assert.True(control != null && copy != null && copy != control);
        Assert.True(Module1.GetImageCaptureControlDataRuntimeClass() == Module1.apzk());
        Module1.delete(control, 2520);
        Module1.delete(copy, 2520);

        // The dialog is a bare 8-byte allocation. CreateDialogItem registers one child window per
        // control id in Module1.windows.
        var dialog = (LabelFormatRevisionLogDialog*)Module1.@new(8);
        var log = Module1.CreateDialogItem((CWnd*)dialog, 7363);
        var extra = Module1.CreateDialogItem((CWnd*)dialog, 7366);
        var secondary = Module1.CreateDialogItem((CWnd*)dialog, 7365);
        // Hiding hides the log control and both hides and disables extra, but leaves secondary
        // visible. Only ShowRevisionLogSecondaryControl changes secondary.
        Module1.ShowRevisionLogControls(dialog, false);
        Assert.False(Module1.windows[(IntPtr)log].Visible);
        Assert.False(Module1.windows[(IntPtr)extra].Visible || Module1.windows[(IntPtr)extra].Enabled);
        Assert.True(Module1.windows[(IntPtr)secondary].Visible);
        Module1.ShowRevisionLogSecondaryControl(dialog, false);
        Assert.False(Module1.windows[(IntPtr)secondary].Visible);
        Module1.anpq(log);
        // Showing again does not make extra visible.
        Module1.ShowRevisionLogControls(dialog, true);
        Assert.False(Module1.windows[(IntPtr)extra].Visible);
        Module1.anpq(extra);
        Module1.anpq(secondary);
        Module1.free(dialog);
    }

    [Fact]
    public void OwnedPointersAreReleasedOnce()
    {
        Module1.engineCalls.Clear();
        var slot = (std.vm*)Module1.@new(8);
        // The first call on the freshly allocated slot adds no engine call, because the expected
        // list has no entry before aqcu. That entry appears only after a 16-byte block is stored
        // in the slot.
        Module1.DeletePrinterConfigSnapshot(slot);
        *(long*)slot = (long)Module1.@new(16);
        Module1.DeletePrinterConfigSnapshot(slot);
        var analyzer = (PathAnalyzer*)Module1.@new(104);
        // Each Reset helper releases once, records one call and nulls the caller's pointer, so the
        // second call adds nothing. That gives exactly aqcu, aqcs and aqkc.
        Module1.ResetPathAnalyzer(&analyzer);
        Module1.ResetPathAnalyzer(&analyzer);
        var job = (XMLReturnPrintJob*)Module1.@new(8);
        Module1.ResetXmlReturnPrintJob(&job);
        Module1.ResetXmlReturnPrintJob(&job);
        Assert.True(analyzer == null && job == null);
        Assert.Equal(new[] { "aqcu", "aqcs", "aqkc" }, Module1.engineCalls);
        var buffer = (byte*)Module1.@new(4);
        // FreeBuffer nulls the pointer, so the second call is made on null.
        Module1.FreeBuffer(&buffer);
        Assert.True(buffer == null);
        Module1.FreeBuffer(&buffer);
        // The long holds the allocated pointer, and its address is passed as the CComBSTR that
        // FreeBstr releases.
        var bstr = (long)Module1.@new(4);
        Module1.FreeBstr((ATL.CComBSTR*)&bstr);
        Module1.free(slot);
    }

    [Fact]
    public void PageProxySlots()
    {
        var slot = (uc*)Module1.@new(8);
        // After Alloc the slot reads back as null until Set stores a proxy. The Const getter
        // returns the same instance.
        Module1.AllocDropdownRecordPickerPageProxy(slot);
        Assert.Null(Module1.GetDropdownRecordPickerPageProxy(slot));
        var proxy = new DropdownRecordPickerPage.delegate_proxy_type((DropdownRecordPickerPage*)slot);
        Module1.SetDropdownRecordPickerPageProxy(slot, proxy);
        Assert.Same(proxy, Module1.GetDropdownRecordPickerPageProxyConst(slot));
        // Free writes 0 into the slot, and a later Get throws InvalidOperationException rather
        // than returning null.
        Module1.FreeDropdownRecordPickerPageProxy(slot);
        Assert.Equal(0, *(long*)slot);
        Assert.Throws<InvalidOperationException>(() => Module1.GetDropdownRecordPickerPageProxy(slot));
        Module1.free(slot);
    }
}
