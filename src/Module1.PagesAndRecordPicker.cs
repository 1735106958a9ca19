internal partial class Module1 {
    /// <summary>
    /// Adding an object changes nothing here, and neither pObject nor the undo flag is read.
    /// </summary>
    internal static unsafe void OnObjectAdded(ObjectEditorView* d, ObjectData* pObject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bUndo) {
    }
    /// <summary>
    /// Deletions are ignored the same way, whether or not they come from an undo.
    /// </summary>
    internal static unsafe void OnObjectDeleted(ObjectEditorView* d, ObjectData* pObject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bUndo) {
    }
    /// <summary>
    /// Gives 1 for every window, hit-test code and message; none of the arguments are read.
    /// </summary>
    internal static unsafe int OnMouseActivate(ObjectEditorView* d, CWnd* pWnd, uint nHitTest, uint message) {
        return 1;
    }
    /// <summary>
    /// Gives the zero value of ViewId rather than an id read from the view.
    /// </summary>
    internal static unsafe ViewId GetViewId(ObjectEditorView* d) {
        return default(ViewId);
    }
    /// <summary>
    /// Returns null, so a caller that uses this window, or the font mapper below, must test for
    /// null first.
    /// </summary>
    internal static unsafe CWnd* GetViewWindow(ObjectEditorView* d) {
        return null;
    }
    internal static unsafe FontMapper* GetFontMapper(ObjectEditorView* d) {
        return null;
    }
    /// <summary>
    /// The context menu id here and the help id below are both 0 for every view.
    /// </summary>
    internal static unsafe uint GetContextMenuId(ObjectEditorView* d) {
        return 0u;
    }
    /// <summary>
    /// Editability here and selectability below are both reported as 1 without reading the view.
    /// </summary>
    internal static unsafe int IsEditable(ObjectEditorView* d) {
        return 1;
    }
    internal static unsafe int IsSelectable(ObjectEditorView* d) {
        return 1;
    }
    internal static unsafe uint GetHelpId(ObjectEditorView* d) {
        return 0u;
    }
    /// <summary>
    /// The rectangle is left exactly as passed in.
    /// </summary>
    internal static unsafe void AdjustEditRect(ObjectEditorView* d, CRect* rect) {
    }
    internal static unsafe void Refresh(ObjectEditorView* d) {
    }
    /// <summary>
    /// Returns false and never writes to rect, so a caller must not treat rect as a filled-in
    /// preferred size.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GetPreferredRect(ObjectEditorView* d, CRect* rect) {
        return false;
    }
    /// <summary>
    /// No toolbar is supplied, and UpdateToolbar below has nothing to update.
    /// </summary>
    internal static unsafe ToolbarStruct* GetToolbar(ObjectEditorView* d) {
        return null;
    }
    internal static unsafe void UpdateToolbar(ObjectEditorView* d) {
    }
    /// <summary>
    /// Tests bit 3 of the value from admf. Shift binds tighter than &amp;, so this is (value
    /// &gt;&gt; 3) &amp; 1. For 12 (binary 1100) the result is 1 and the view counts as locked; for
    /// 7 (binary 0111) it is 0 and it does not.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsLocked(ObjectEditorView* d) {
        return (admf(d) >> 3 & 1) != 0;
    }
    /// <summary>
    /// int.MaxValue means that any size a caller can hold in an int passes a comparison against
    /// this maximum.
    /// </summary>
    internal static unsafe int GetMaximumSize(ObjectEditorView* d) {
        return int.MaxValue;
    }
    internal static unsafe void delete(void* pointer, void* place, u.__clr_placement_new_t tag) {
    }
    internal static unsafe int LoadMenu(CMenu* d, uint nIDResource) {
        // The cast to ushort keeps only the low 16 bits before widening to long, so 0x10065
        // becomes 0x65. Two ids that differ only above bit 15 therefore load the same menu.
        long resourceId = (ushort)nIDResource;
        // The same widened id is used twice. First it is passed with type argument 4L to find the
        // module handle that holds the resource, then it loads the menu from that handle. Whatever
        // arma returns for the loaded menu is passed back.
        return arma(d, LoadMenuW(AfxFindResourceHandle(resourceId, 4L), resourceId));
    }
    internal static unsafe AFX_MSGMAP* GetMessageMap(OrderPage* d) {
        return adrg();
    }
    /// <summary>
    /// adrv runs before the base aoph, so its work is done before the page's activation result is
    /// computed; that result is returned unchanged.
    /// </summary>
    internal static unsafe int OnSetActive(OrderPage* d) {
        adrv(d);
        return aoph((SPropertyPage*)d);
    }
    internal static unsafe CRuntimeClass* GetPagePreviewBaseClass() {
        return apyh();
    }
    internal static unsafe AFX_MSGMAP* GetMessageMap(PagePreview* d) {
        return adsi();
    }
    internal static unsafe int OnEraseBkgnd(PagePreview* d, CDC* pDC) {
        return 1;
    }
    /// <summary>
    /// Packs a Win32 color value, with red in its low byte, into the ARGB layout that GDI+ keeps in
    /// the Color's first four bytes, with alpha forced to 255.
    /// </summary>
    internal static unsafe void ConstructColor(Gdiplus.Color* d, uint rgb) {
        byte red = (byte)rgb;
        byte green = (byte)(rgb >> 8);
        // Any bits above the third byte of rgb are dropped. Example: rgb 0x00332211 gives red
        // 0x11, green 0x22 and blue 0x33, so the stored value is 0xFF112233.
        byte blue = (byte)(rgb >> 16);
        *(int*)d = unchecked((int)0xFF000000) | red << 16 | green << 8 | blue;
    }
    internal static unsafe void DestroyGraphics(Gdiplus.Graphics* d) {
        // The first 8 bytes of the Graphics object are passed to GdipDeleteGraphics as the native
        // graphics handle.
        GdipDeleteGraphics(*(long*)d);
    }
    internal static unsafe AFX_MSGMAP* GetMessageMap(PageSetupDialog* d) {
        return aduo();
    }
    /// <summary>
    /// Decides whether the dialog may run its default action, based on which control has the
    /// keyboard focus.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsDefaultActionAllowed(PageSetupDialog* d) {
        // GetFocus gives the focused window handle, which aoya turns into a CWnd pointer that may
        // be null.
        CWnd* focus = aoya(GetFocus());
        if (focus != null) {
            // The int that aqbp gives for the focused window is matched against a fixed list, and
            // a match blocks the default action. For example, 5513 gives false, while 5514 falls
            // through to true.
            switch (aqbp(focus)) {
            case 5505:
            case 5508:
            case 5513:
            case 5516:
            case 5519:
            case 5522:
            case 5525:
            case 5526:
            case 5528:
            case 5532:
                return false;
            }
        }
        // Also reached when no window has the focus.
        return true;
    }
    internal static unsafe AFX_MSGMAP* GetMessageMap(PageSetupPaperPage* d) {
        return adxa();
    }
    /// <summary>
    /// Reports false for every paper page, so no unsaved change is signalled from here.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsModified(PageSetupPaperPage* d) {
        return false;
    }
    /// <summary>
    /// Every tab is reported as enabled.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEnabled(PageSetupTab* d) {
        return true;
    }
    internal static unsafe AFX_MSGMAP* GetMessageMap(PaperPage* d) {
        return adzc();
    }
    /// <summary>
    /// adzx runs before the base aoph and is also the whole body of UpdateControls below, so
    /// activating the page and updating its controls do the same work.
    /// </summary>
    internal static unsafe int OnSetActive(PaperPage* d) {
        adzx(d);
        return aoph((SPropertyPage*)d);
    }
    internal static unsafe void UpdateControls(PaperPage* d) {
        adzx(d);
    }
    internal static unsafe AFX_MSGMAP* GetMessageMap(PaperPageThermal* d) {
        return aean();
    }
    /// <summary>
    /// Refresh goes through aeba, while activation and UpdateControls below both go through aebi; a
    /// change to one path does not reach the other.
    /// </summary>
    internal static unsafe void Refresh(PaperPageThermal* d) {
        aeba(d);
    }
    internal static unsafe int OnSetActive(PaperPageThermal* d) {
        // aebi runs first, then the base aoph, whose result is returned unchanged.
        aebi(d);
        return aoph((SPropertyPage*)d);
    }
    internal static unsafe void UpdateControls(PaperPageThermal* d) {
        aebi(d);
    }
    /// <summary>
    /// Appends two interface names to the caller's list; a null list is skipped without error.
    /// </summary>
    internal static void GetInterfaceNames(System.Collections.Generic.List<string> pNameList) {
        if (pNameList != null) {
            // List.Add does not check for duplicates, so calling this twice on one list leaves
            // each name in it twice.
            pNameList.Add("IFormat");
            pNameList.Add("IApplication");
        }
    }
    /// <summary>
    /// Builds one counter definition and adds it to the collection; a null collection makes
    /// counters.Add throw NullReferenceException.
    /// </summary>
    internal static void AddCounter(System.Diagnostics.CounterCreationDataCollection counters, string counterName, string commandHelpText) {
        System.Diagnostics.CounterCreationData counter = new System.Diagnostics.CounterCreationData();
        counter.CounterName = counterName;
        counter.CounterHelp = commandHelpText;
        // NumberOfItems32 holds an instantaneous 32-bit count rather than a rate.
        counter.CounterType = System.Diagnostics.PerformanceCounterType.NumberOfItems32;
        counters.Add(counter);
    }
    /// <summary>
    /// The 8 bytes at d hold a GCHandle stored as a 64-bit integer. This reads it back and returns
    /// its target as a dictionary of counters keyed by name.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Collections.Generic.Dictionary<string, System.Diagnostics.PerformanceCounter> GetTarget(xk* d) {
        // After Free has zeroed the slot, FromIntPtr receives zero and throws
        // InvalidOperationException, so every method here needs an earlier Construct.
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        // A null target yields null; a target of another type makes the cast throw
        // InvalidCastException.
        return (System.Collections.Generic.Dictionary<string, System.Diagnostics.PerformanceCounter>)handle.Target;
    }
    /// <summary>
    /// Replaces the handle's target in place. The slot keeps the same handle value and only the
    /// referenced object changes; d is returned for chaining.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe xk* Assign(xk* d, System.Collections.Generic.Dictionary<string, System.Diagnostics.PerformanceCounter> t) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        handle.Target = t;
        return d;
    }
    /// <summary>
    /// Releases the handle, then zeroes the slot so that the freed handle value cannot be reached
    /// through d again.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void Free(xk* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        handle.Free();
        *(long*)d = 0L;
    }
    /// <summary>
    /// Allocates a strong handle with a null target and stores it in the slot. Assign later points
    /// it at a dictionary, and the target stays reachable until Free.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe xk* Construct(xk* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)d = System.Runtime.InteropServices.GCHandle.ToIntPtr(handle).ToInt64();
        return d;
    }
    /// <summary>
    /// Uses the same slot layout as above, here holding a Mutex; the order Construct, Assign,
    /// GetTarget, Free applies unchanged.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Threading.Mutex GetTarget(xl* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        return (System.Threading.Mutex)handle.Target;
    }
    /// <summary>
    /// Swaps the Mutex that the existing handle refers to without allocating a new handle.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe xl* Assign(xl* d, System.Threading.Mutex t) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        handle.Target = t;
        return d;
    }
    /// <summary>
    /// Only the handle is freed; the Mutex it referred to is not released or disposed here.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void Free(xl* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        handle.Free();
        *(long*)d = 0L;
    }
    /// <summary>
    /// Starts the slot with a null target, so GetTarget returns null until Assign runs.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe xl* Construct(xl* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)d = System.Runtime.InteropServices.GCHandle.ToIntPtr(handle).ToInt64();
        return d;
    }
    /// <summary>
    /// Uses the same slot layout, holding a string; a null target gives a null string.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe string GetTarget(xm* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        return (string)handle.Target;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe xm* Assign(xm* d, string t) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        handle.Target = t;
        return d;
    }
    /// <summary>
    /// After Free the slot is 0, so a second Free passes zero to FromIntPtr and throws.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void Free(xm* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        handle.Free();
        *(long*)d = 0L;
    }
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe xm* Construct(xm* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)d = System.Runtime.InteropServices.GCHandle.ToIntPtr(handle).ToInt64();
        return d;
    }
    /// <summary>
    /// GetTarget and Dereference below do the same read and cast, so either can be used.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Diagnostics.PerformanceCounter GetTarget(xn* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        return (System.Diagnostics.PerformanceCounter)handle.Target;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Diagnostics.PerformanceCounter Dereference(xn* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        return (System.Diagnostics.PerformanceCounter)handle.Target;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe xn* Assign(xn* d, System.Diagnostics.PerformanceCounter t) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        handle.Target = t;
        return d;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void Free(xn* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        handle.Free();
        *(long*)d = 0L;
    }
    /// <summary>
    /// Unlike the other Construct methods, this one allocates the handle with the counter already
    /// as its target, so no Assign is needed before GetTarget.
    /// </summary>
    internal static unsafe xn* Construct(xn* d, System.Diagnostics.PerformanceCounter t) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)d = System.Runtime.InteropServices.GCHandle.ToIntPtr(handle).ToInt64();
        return d;
    }
    /// <summary>
    /// The parameterless variant: the target starts null until Assign sets a counter.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe xn* Construct(xn* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)d = System.Runtime.InteropServices.GCHandle.ToIntPtr(handle).ToInt64();
        return d;
    }
    /// <summary>
    /// Each of these three methods only forwards to a single call: aeby, aeca and znb in turn.
    /// </summary>
    internal static void RegisterPerformanceCounters() {
        aeby();
    }
    internal static void UnregisterPerformanceCounters() {
        aeca();
    }
    internal static unsafe void CreatePerformanceCounters() {
        znb();
    }
    internal static unsafe AFX_MSGMAP* GetMessageMap(PredefinedStocksPage* d) {
        return aedi();
    }
    internal static unsafe void ReleaseException(CException* d) {
    }
    /// <summary>
    /// Maps the value from asdx to an edition number from 1 to 4. It gives 0 when znd returns no
    /// version, when asdy rejects the version, or when asdx returns a value not listed.
    /// </summary>
    internal static unsafe int GetSuiteEdition(PreferencesData* d) {
        int edition = 0;
        BtwVersion* version = znd();
        // && short-circuits, so asdy is never called with a null version.
        if (version != null && asdy((LibLicense.SuiteVersion*)version)) {
            switch (asdx()) {
            case 1u:
                edition = 1;
                break;
            case 32u:
                edition = 2;
                break;
            // Example: asdx returning 32 gives 2, returning 1 gives 1, and returning 2 matches no
            // case and leaves 0.
            case 4294967279u:
                edition = 3;
                break;
            case uint.MaxValue:
                edition = 4;
                break;
            }
        }
        return edition;
    }
    internal static unsafe AFX_MSGMAP* GetMessageMap(PrinterNameGeneralPage* d) {
        return aehr();
    }
    internal static unsafe void DestroyControl(Microsoft.VisualC.MFC.xp* d) {
        anpq((CWnd*)d);
    }
    /// <summary>
    /// The 8 bytes at d hold a GCHandle to the general page's delegate proxy. GetTarget and
    /// Dereference are identical, and the Construct, Assign, Free rules above apply.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe PrinterNameGeneralPage.delegate_proxy_type GetTarget(tz* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        return (PrinterNameGeneralPage.delegate_proxy_type)handle.Target;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe PrinterNameGeneralPage.delegate_proxy_type Dereference(tz* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        return (PrinterNameGeneralPage.delegate_proxy_type)handle.Target;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe tz* Assign(tz* d, PrinterNameGeneralPage.delegate_proxy_type t) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        handle.Target = t;
        return d;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void Free(tz* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        handle.Free();
        *(long*)d = 0L;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe tz* Construct(tz* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)d = System.Runtime.InteropServices.GCHandle.ToIntPtr(handle).ToInt64();
        return d;
    }
    internal static unsafe AFX_MSGMAP* GetMessageMap(PrintVerifierPage* d) {
        return aejh();
    }
    /// <summary>
    /// Hands the message to anwc with the page viewed as a CPropertyPage and returns its result.
    /// </summary>
    internal static unsafe int PreTranslateMessage(PrintVerifierPage* d, tagMSG* pMsg) {
        return anwc((CPropertyPage*)d, pMsg);
    }
    /// <summary>
    /// Gives 0 as soon as the base check aonl fails, without calling aekb; otherwise the bool from
    /// aekb becomes 1 or 0.
    /// </summary>
    internal static unsafe int ValidatePage(PrintVerifierPage* d, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool onOK) {
        if (aonl((SPropertyPage*)d, onOK) == 0) {
            return 0;
        }
        return aekb(d, false) ? 1 : 0;
    }
    internal static unsafe int OnSetActive(PrintVerifierPage* d) {
        return aoph((SPropertyPage*)d);
    }
    /// <summary>
    /// Calls ankj(false) and discards its result before returning the fixed id.
    /// </summary>
    internal static unsafe uint GetHelpId() {
        ankj(false);
        return 5936u;
    }
    /// <summary>
    /// Allocates a raw 2856-byte block and runs aekt on it to construct the record picker data.
    /// </summary>
    internal static unsafe CObject* CreateRecordPickerObject() {
        RecordPickerControlData* data = (RecordPickerControlData*)@new(2856ul);
        bool constructed = false;
        RecordPickerControlData* result;
        try {
            // A null block from @new skips construction, and the method yields null.
            result = data != null ? aekt(data) : null;
            constructed = true;
        } finally {
            if (!constructed) {
                ___CxxCallUnwindDelDtor(&xgb, data);
            }
        }
        return (CObject*)result;
    }
    internal static unsafe CRuntimeClass* GetRecordPickerBaseClass() {
        return apzk();
    }
    /// <summary>
    /// Uses the same allocation and unwind steps as CreateRecordPickerObject; d is not passed to
    /// aekt.
    /// </summary>
    internal static unsafe ObjectData* CreateNew(RecordPickerControlData* d) {
        RecordPickerControlData* data = (RecordPickerControlData*)@new(2856ul);
        bool constructed = false;
        RecordPickerControlData* result;
        try {
            result = data != null ? aekt(data) : null;
            constructed = true;
        } finally {
            if (!constructed) {
                ___CxxCallUnwindDelDtor(&xgb, data);
            }
        }
        return (ObjectData*)result;
    }
    internal static unsafe void Serialize(RecordPickerControlData* d, SArchive* ar) {
        // The base-class data is handled first; only then is the schema value read and this type's
        // own data handled.
        apzd((PromptEntryControlData*)d, ar);
        uint version = SArchive_GetObjectSchema(ar);
        // Example: schema 100000 takes aekx and then FinishObject, since 100000 is at least 87803.
        // Schema 80000 takes aekx without FinishObject, and 120000 takes aeky and FinishObject.
        if (version < 111046u) {
            aekx(d, ar);
        } else {
            aeky(d, ar);
        }
        if (version >= 87803u) {
            SArchive_FinishObject(ar);
        }
    }
    internal static unsafe int GetUsedFeatures(RecordPickerControlData* d, CUIntArray* features, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bTrialFeaturesOnly) {
        // A null features array gives 0 without calling GetPromptTrialFeatures.
        if (features == null) {
            return 0;
        }
        return GetPromptTrialFeatures((PromptEntryControlData*)d, features, bTrialFeaturesOnly);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool UsesFeature(RecordPickerControlData* d, TrialFeaturesManager.FeatureId specifiedFeature) {
        FormatDoc* document;
        // This is computed before the check below, so it stays the answer when the feature does
        // not match or the document has no trial feature.
        bool usesFeature = IsPromptFeatureUnreleasedOrUncommitted((PromptEntryControlData*)d, specifiedFeature);
        // For the record picker feature, the answer becomes false when the current document
        // reports any trial feature other than None, whatever usesFeature holds. A null document
        // leaves usesFeature in place.
        if (apyt(specifiedFeature, TrialFeaturesManager.FeatureId.RecordPicker)) {
            document = ankj(true);
            if (document != null && GetFirstTrialFeature(document, true, uint.MaxValue) != TrialFeaturesManager.FeatureId.None) {
                return false;
            }
        }
        return usesFeature;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFeatureSupported(RecordPickerControlData* d, TrialFeaturesManager.FeatureId specifiedFeature, uint nTestEdition) {
        // Passes nTestEdition straight through; the record picker adds no rule of its own.
        return IsPromptFeatureUnreleasedOrUncommitted((PromptEntryControlData*)d, specifiedFeature, nTestEdition);
    }
    internal static unsafe void GetDisplayProperties(RecordPickerControlData* d, ObjectDisplayProperties* displayProperties) {
        ObjectData_GetDisplayProperties((ObjectData*)d, displayProperties);
        // The name id is replaced only while the base properties still use the default name, so a
        // name set earlier is kept.
        if (ObjectDisplayProperties_UsesDefaultName(displayProperties)) {
            ObjectDisplayProperties_SetNameId(displayProperties, 33230);
        }
    }
    internal static unsafe void InitializeControl(RecordPickerControlData* d, CWnd* pParent) {
    }
    /// <summary>
    /// 63 has its six low bits set.
    /// </summary>
    internal static unsafe int GetSupportedProperties(RecordPickerControlData* d) {
        return 63;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanMove(RecordPickerControlData* d) {
        return true;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsPrintable(RecordPickerControlData* d) {
        return false;
    }
    internal static unsafe int GetDefaultAlignment(RecordPickerControlData* d) {
        return 3;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SupportsFonts(RecordPickerControlData* d) {
        return true;
    }
    internal static unsafe int GetNameResourceId(RecordPickerControlData* d) {
        return 5822;
    }
    internal static unsafe int GetIconId(RecordPickerControlData* d) {
        return 1030;
    }
    internal static unsafe int GetHelpId(RecordPickerControlData* d) {
        return 16047;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SupportsDataSources(RecordPickerControlData* d) {
        return true;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SupportsTabOrder(RecordPickerControlData* d) {
        return true;
    }
    /// <summary>
    /// bCheckLock is not read, so 2 is returned whether or not locks are checked.
    /// </summary>
    internal static unsafe int GetEditMode(RecordPickerControlData* d, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bCheckLock) {
        return 2;
    }
    internal static unsafe int GetMinimumVersion(RecordPickerControlData* d) {
        return 88724;
    }
    internal static unsafe ObjectData.SizeSupport GetSizeSupport(RecordPickerControlData* d) {
        return ObjectData.SizeSupport.All;
    }
    /// <summary>
    /// The zero value of SizeMode.
    /// </summary>
    internal static unsafe ObjectData.SizeMode GetSizeMode(RecordPickerControlData* d) {
        return default(ObjectData.SizeMode);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsTransparent(RecordPickerControlData* d) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanCopy(RecordPickerControlData* d) {
        return true;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanDelete(RecordPickerControlData* d) {
        return true;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanGroup(RecordPickerControlData* d) {
        return true;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CanLock(RecordPickerControlData* d) {
        return true;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsDataEntryControl(RecordPickerControlData* d) {
        return true;
    }
    internal static unsafe void Cleanup(RecordPickerPage* d) {
    }
    /// <summary>
    /// The 8 bytes at d hold a GCHandle to the record picker page's delegate proxy, read, replaced
    /// and freed the same way as the slots above.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe RecordPickerPage.delegate_proxy_type GetTarget(ty* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        return (RecordPickerPage.delegate_proxy_type)handle.Target;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe RecordPickerPage.delegate_proxy_type Dereference(ty* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        return (RecordPickerPage.delegate_proxy_type)handle.Target;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ty* Assign(ty* d, RecordPickerPage.delegate_proxy_type t) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        handle.Target = t;
        return d;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void Free(ty* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        handle.Free();
        *(long*)d = 0L;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe ty* Construct(ty* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)d = System.Runtime.InteropServices.GCHandle.ToIntPtr(handle).ToInt64();
        return d;
    }
    internal static unsafe AFX_MSGMAP* GetMessageMap(RFIDSecurityPage* d) {
        return aeog();
    }
    internal static unsafe void DestroyControl(Microsoft.VisualC.MFC.xt* d) {
        anpq((CWnd*)d);
    }
    /// <summary>
    /// Fills the dialog with the named data sources and the lists of database fields.
    /// </summary>
    internal static void InitializePasswordDialog(BarTender.Managed.RFID.RFIDPasswordEntryDialog dialog) {
        // Both lists start null and are filled by aeou through ref. If aeou leaves one unset, null
        // is passed on to SetDatabaseFields.
        System.Collections.Generic.List<string> fieldNames = null;
        System.Collections.Generic.List<string> fieldDisplayNames = null;
        // Data sources are set before the fields. A null dialog throws NullReferenceException
        // here, before aeou runs.
        dialog.SetNamedDataSources(aeov());
        aeou(ref fieldNames, ref fieldDisplayNames);
        dialog.SetDatabaseFields(fieldNames, fieldDisplayNames);
    }
    internal static unsafe void Destroy(std.xu* d) {
        aeps(d);
    }
    /// <summary>
    /// The 8 bytes at d hold a GCHandle to the security properties object; GetTarget and
    /// Dereference are identical.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe BarTender.Managed.RFID.RFIDSecurityProperties GetTarget(xv* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        return (BarTender.Managed.RFID.RFIDSecurityProperties)handle.Target;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe BarTender.Managed.RFID.RFIDSecurityProperties Dereference(xv* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        return (BarTender.Managed.RFID.RFIDSecurityProperties)handle.Target;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe xv* Assign(xv* d, BarTender.Managed.RFID.RFIDSecurityProperties t) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        handle.Target = t;
        return d;
    }
    /// <summary>
    /// Only the handle is freed; the properties object itself is not touched.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void Free(xv* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        handle.Free();
        *(long*)d = 0L;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe xv* Construct(xv* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)d = System.Runtime.InteropServices.GCHandle.ToIntPtr(handle).ToInt64();
        return d;
    }
    internal static unsafe int CreateControl(Microsoft.VisualC.MFC.xt* d, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, int nID) {
        // Passes the managed page type to aepu together with the unchanged style, rectangle,
        // parent and id.
        return aepu(d, typeof(BarTender.Managed.RFID.RFIDSecurityPropertyPage), dwStyle, rect, pParentWnd, nID);
    }
    /// <summary>
    /// Returns false for 23 to 29, 31 and 32, and true otherwise, including 30 and negative values.
    /// Example: 30 is writable and also encodable below; 23 is not writable but encodable; 20 is
    /// writable but not encodable.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsWritableDataType(int dataType) {
        switch (dataType) {
        case 23:
        case 24:
        case 25:
        case 26:
        case 27:
        case 28:
        case 29:
        case 31:
        case 32:
            return false;
        }
        return true;
    }
    /// <summary>
    /// Returns true only for 3 to 16, 19, 23, 24 and 30; every other value, including 0, gives
    /// false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsEncodableDataType(int dataType) {
        switch (dataType) {
        case 3:
        case 4:
        case 5:
        case 6:
        case 7:
        case 8:
        case 9:
        case 10:
        case 11:
        case 12:
        case 13:
        case 14:
        case 15:
        case 16:
        case 19:
        case 23:
        case 24:
        case 30:
            return true;
        }
        return false;
    }
    internal static unsafe AFX_MSGMAP* GetMessageMap(ScreenDataPage* d) {
        return aeql();
    }
    internal static unsafe void Destroy(SRichEditPad* d) {
        asim((SRichEdit*)d);
    }
    /// <summary>
    /// Validation is left entirely to aoko, with the page viewed as a ModifyPropertyPage.
    /// </summary>
    internal static unsafe int ValidatePage(ScreenDataPage* d, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool onOK) {
        return aoko((ModifyPropertyPage*)d, onOK);
    }
    /// <summary>
    /// wParam and lParam are ignored; aerh is called and 0 is returned.
    /// </summary>
    internal static unsafe long OnDataChanged(ScreenDataPage* d, ulong wParam, long lParam) {
        aerh(d);
        return 0L;
    }
    internal static unsafe void OnUpdateCommand(ScreenDataPage* d, CCmdUI* pCmdUI) {
    }
    internal static unsafe AFX_MSGMAP* GetMessageMap(ScriptPage* d) {
        return aesw();
    }
    internal static unsafe void DestroyControl(Microsoft.VisualC.MFC.xz* d) {
        anpq((CWnd*)d);
    }
    internal static unsafe void Cleanup(ScriptPage* d) {
    }
    internal static unsafe void EnableControls(ScriptPage* d, int enable) {
    }
    /// <summary>
    /// The 8 bytes at d hold a GCHandle to the script page's delegate proxy. The Construct, Assign,
    /// GetTarget and Free rules above apply.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe ScriptPage.delegate_proxy_type GetTarget(tx* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        return (ScriptPage.delegate_proxy_type)handle.Target;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe ScriptPage.delegate_proxy_type Dereference(tx* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        return (ScriptPage.delegate_proxy_type)handle.Target;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe tx* Assign(tx* d, ScriptPage.delegate_proxy_type t) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        handle.Target = t;
        return d;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void Free(tx* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(*(long*)d));
        handle.Free();
        *(long*)d = 0L;
    }
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe tx* Construct(tx* d) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)d = System.Runtime.InteropServices.GCHandle.ToIntPtr(handle).ToInt64();
        return d;
    }
    /// <summary>
    /// Passes true as the second argument to aevb.
    /// </summary>
    internal static unsafe void Release(AutoLock* d) {
        aevb(d, true);
    }
}
