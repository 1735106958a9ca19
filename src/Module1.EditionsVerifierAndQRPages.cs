/*
 * Collects static helpers on Module1 that let native page, dialog and data objects call into
 * managed code and back. Factory functions allocate a raw block, construct an object in it, and
 * release the block if construction throws; runtime-class getters sit beside them. Many page
 * handlers only forward to another Module1 routine or return a fixed value. A few do real work:
 * clipboard checks, bitmap loading, drawing order for WorkspaceView and barcode-type mapping.
 * GCHandle slots keep managed VerifierDriverPerDocUI and VerifierInterop objects reachable from
 * native memory, and they must be allocated before they are read or set; licensing queries read
 * and edit feature entries through Licensing.LookupFeature.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Collections.Generic;
using System.Security;
using Seagull.License;
using Seagull.VerifierSetup;
using Seagull.Services.Verifier.Client;
using FeatureInfo = Seagull.License.Edition.FeatureInfo;

internal partial class Module1
{
	internal static unsafe CObject* aevu()
	{
		TableRecordData* ptr = (TableRecordData*)@new(584);
		bool constructed = false;
		TableRecordData* result;
		try
		{
			if (ptr != null)
			{
				result = Module1.aevy(ptr);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				Module1.___CxxCallUnwindDelDtor(&Module1.xgb, ptr);
			}
		}
		return (CObject*)result;
	}

	/// <summary>
	/// Returns whatever aofp gives; aflq below returns the same call.
	/// </summary>
	internal static unsafe CRuntimeClass* aevv()
	{
		return Module1.aofp();
	}

	/// <summary>
	/// Forwards to xnn with a fixed third argument of 0.
	/// </summary>
	internal unsafe static void aewe(TableRecordData* d, ja* dbFieldNameList)
	{
		Module1.xnn(d, dbFieldNameList, 0);
	}

	/// <summary>
	/// Ignores d and returns the map from aewr; the other AFX_MSGMAP getters in this file have the
	/// same shape, each with its own source routine.
	/// </summary>
	internal static unsafe AFX_MSGMAP* aewq(TableDataFieldNamePage* d)
	{
		return Module1.aewr();
	}

	/// <summary>
	/// Discards wParam and lParam, runs the single-argument aexr overload on the page, and always
	/// reports 0 back.
	/// </summary>
	internal unsafe static long aexr(TableDataFieldNamePage* d, ulong wParam, long lParam)
	{
		Module1.aexr(d);
		return 0;
	}

	/// <summary>
	/// The body is empty, so neither pointer is released or touched.
	/// </summary>
	internal unsafe static void delete(void* pointer, void* place, c.__clr_placement_new_t tag)
	{
	}

	internal static unsafe AFX_MSGMAP* aeyo(ShapePage* d)
	{
		return Module1.aeyp();
	}

	/// <summary>
	/// Runs aezn on the page first, then returns the result of aoph on the same object viewed as an
	/// SPropertyPage; afbo repeats this with afbq.
	/// </summary>
	internal unsafe static int aezi(ShapePage* d)
	{
		Module1.aezn(d);
		return Module1.aoph((SPropertyPage*)d);
	}

	internal static unsafe AFX_MSGMAP* afad(StockDialog* d)
	{
		return Module1.afae();
	}

	internal unsafe static int afbo(StockPage* d)
	{
		Module1.afbq(d);
		return Module1.aoph((SPropertyPage*)d);
	}

	internal static unsafe AFX_MSGMAP* afcm(SubStringFontDialog* d)
	{
		return Module1.afcn();
	}

	/// <summary>
	/// Most SubStringFontDialog members from here through afdj do nothing or return fixed values:
	/// afdf yields null and afdg yields true. Only afdd forwards, to asll on the navigator dialog
	/// view.
	/// </summary>
	internal unsafe static void afdc(SubStringFontDialog* d)
	{
	}

	internal unsafe static void afdd(SubStringFontDialog* d)
	{
		Module1.asll((Lib_PropertyPageNavigator.PropertyPageNavigatorDialog*)d);
	}

	internal unsafe static void afde(SubStringFontDialog* d, ATL.cn* name)
	{
	}

	internal unsafe static Lib_PropertyPageNavigator.PropertyPageItem* afdf(SubStringFontDialog* d)
	{
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool afdg(SubStringFontDialog* d)
	{
		return true;
	}

	internal unsafe static void afdh(SubStringFontDialog* d, ATL.cn* itemToSelect)
	{
	}

	internal unsafe static void afdi(SubStringFontDialog* d, SPropertyPage* pPage, [MarshalAs(UnmanagedType.U1)] bool forceTabPageSelect)
	{
	}

	internal unsafe static void afdi(SubStringFontDialog* d, _GUID guid, [MarshalAs(UnmanagedType.U1)] bool forceTabPageSelect)
	{
	}

	internal unsafe static void afdj(SubStringFontDialog* d, [MarshalAs(UnmanagedType.U1)] bool bUndo)
	{
	}

	/// <summary>
	/// Hands the object to aniw as a CObList; afdm does the same for zc.
	/// </summary>
	internal unsafe static void afdl(zb* d)
	{
		Module1.aniw((CObList*)d);
	}

	internal unsafe static void afdm(zc* d)
	{
		Module1.aniw((CObList*)d);
	}

	/// <summary>
	/// Calls anjs with the sibling page name and then returns null on every path, so callers never
	/// receive a page from here.
	/// </summary>
	internal unsafe static ModifyPropertyPage* affi(SubStringFontPage* d, ATL.cn* sParentSiblingPageName)
	{
		Module1.anjs(sParentSiblingPageName);
		return null;
	}

	internal static unsafe AFX_MSGMAP* affw(TemplatePage* d)
	{
		return Module1.affx();
	}

	/// <summary>
	/// Forwards to aspd on the CTreeCtrl view of the control.
	/// </summary>
	internal unsafe static void afga(STreeCtrl* d)
	{
		Module1.aspd((CTreeCtrl*)d);
	}

	internal unsafe static void afgf(TemplatePage* d, CDataExchange* pDX)
	{
	}

	/// <summary>
	/// Yields 0 when afgo reports 0. Otherwise it yields 1 if the clipboard offers format xcr or
	/// xcq, and 0 when it offers neither. The afgo check comes first, so the clipboard is not
	/// queried when afgo returns 0.
	/// </summary>
	internal unsafe static int afgu(TemplatePage* d)
	{
		if (Module1.afgo(d) == 0)
		{
			return 0;
		}
		return (Module1.IsClipboardFormatAvailable(Module1.xcr) != 0 || Module1.IsClipboardFormatAvailable(Module1.xcq) != 0) ? 1 : 0;
	}

	/// <summary>
	/// Calls afha with a null second argument.
	/// </summary>
	internal unsafe static void afgz(TemplatePage* d)
	{
		Module1.afha(d, null);
	}

	/// <summary>
	/// afhc runs only when afhg returns true; afhf below calls afhg alone and drops its result.
	/// </summary>
	internal unsafe static void afhe(TemplatePage* d)
	{
		if (Module1.afhg(d))
		{
			Module1.afhc(d);
		}
	}

	internal unsafe static void afhf(TemplatePage* d)
	{
		Module1.afhg(d);
	}

	/// <summary>
	/// Both afim and afin run afio before the base handler: aopj on the CPropertyPage view here,
	/// and asif on the SPropertyPage view in afin.
	/// </summary>
	internal unsafe static void afim(TemplatePage* d)
	{
		Module1.afio(d);
		Module1.aopj((CPropertyPage*)d);
	}

	internal unsafe static void afin(TemplatePage* d)
	{
		Module1.afio(d);
		Module1.asif((SPropertyPage*)d);
	}

	/// <summary>
	/// Takes ownership of the TemplateDesignDataEdit held in *p. The slot is cleared before asnl
	/// runs and before the 576-byte block is deleted, so the slot never points at freed memory. A
	/// slot that already holds null is left alone.
	/// </summary>
	internal unsafe static void afir(TemplateDesignDataEdit** p)
	{
		ulong address = (ulong)(*(nint*)p);
		if (address != 0L)
		{
			TemplateDesignDataEdit* ptr = (TemplateDesignDataEdit*)address;
			*p = null;
			if (ptr != null)
			{
				Module1.asnl(ptr);
				Module1.delete(ptr, 576);
			}
		}
	}

	/// <summary>
	/// Keeps only the low 16 bits of nIDResource; for example, 0x10065 becomes 0x65. That id
	/// locates the resource module through AfxFindResourceHandle with type 2, and LoadBitmapW loads
	/// the bitmap from it. The resulting handle goes with d to aqop, whose result is returned.
	/// </summary>
	internal unsafe static int afiu(CBitmap* d, uint nIDResource)
	{
		ushort lowBits = (ushort)nIDResource;
		uint resourceId = lowBits;
		return Module1.aqop((CGdiObject*)d, (void*)Module1.LoadBitmapW(Module1.AfxFindResourceHandle((nint)resourceId, 2), (nint)resourceId));
	}

	/// <summary>
	/// The zl slot stores a GCHandle as a 64-bit value in its first word. afjm and afjn both
	/// rebuild the handle from that word and cast its target to VerifierDriverPerDocUI. They need
	/// the slot to have been set up by afjq and not yet freed by afjp; a null target comes back as
	/// null.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static VerifierDriverPerDocUI afjm(zl* d)
	{
		IntPtr handleValue = new IntPtr(*(nint*)d);
		GCHandle gchandle = (GCHandle)handleValue;
		return (VerifierDriverPerDocUI)gchandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static VerifierDriverPerDocUI afjn(zl* d)
	{
		IntPtr handleValue = new IntPtr(*(nint*)d);
		GCHandle gchandle = (GCHandle)handleValue;
		return (VerifierDriverPerDocUI)gchandle.Target;
	}

	/// <summary>
	/// Replaces the object the handle points at and returns the same slot, so calls can be chained.
	/// The handle value stored in the slot does not change.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static zl* afjo(zl* d, VerifierDriverPerDocUI t)
	{
		IntPtr handleValue = new IntPtr(*(nint*)d);
		GCHandle gchandle = (GCHandle)handleValue;
		gchandle.Target = t;
		return d;
	}

	/// <summary>
	/// Frees the GCHandle and then zeroes the slot, so the managed object it targeted is no longer
	/// kept alive through it. The slot must hold a live handle from afjq when this runs.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void afjp(zl* d)
	{
		IntPtr handleValue = new IntPtr(*(nint*)d);
		GCHandle gchandle = (GCHandle)handleValue;
		gchandle.Free();
		*(long*)d = 0L;
	}

	/// <summary>
	/// Allocates a new GCHandle with a null target and writes its value into the slot; afjo then
	/// fills in the target. This must run before afjm, afjn, afjo or afjp read the slot.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static zl* afjq(zl* d)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(long*)d = value.ToInt64();
		return d;
	}

	/// <summary>
	/// Does nothing with the job or the page number.
	/// </summary>
	internal unsafe static void afkd(VerifierJob* d, int pageNumber)
	{
	}

	/// <summary>
	/// The zm slot helpers afkj through afkn mirror the zl ones above but hold a VerifierInterop:
	/// afkn allocates, afkl sets the target, afkj and afkk read it, and afkm frees and zeroes the
	/// slot.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static VerifierInterop afkj(zm* d)
	{
		IntPtr handleValue = new IntPtr(*(nint*)d);
		GCHandle gchandle = (GCHandle)handleValue;
		return (VerifierInterop)gchandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static VerifierInterop afkk(zm* d)
	{
		IntPtr handleValue = new IntPtr(*(nint*)d);
		GCHandle gchandle = (GCHandle)handleValue;
		return (VerifierInterop)gchandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static zm* afkl(zm* d, VerifierInterop t)
	{
		IntPtr handleValue = new IntPtr(*(nint*)d);
		GCHandle gchandle = (GCHandle)handleValue;
		gchandle.Target = t;
		return d;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void afkm(zm* d)
	{
		IntPtr handleValue = new IntPtr(*(nint*)d);
		GCHandle gchandle = (GCHandle)handleValue;
		gchandle.Free();
		*(long*)d = 0L;
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static zm* afkn(zm* d)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(long*)d = value.ToInt64();
		return d;
	}

	/// <summary>
	/// Forwards to afkx.
	/// </summary>
	internal unsafe static void afkw(std.zp* d)
	{
		Module1.afkx(d);
	}

	/// <summary>
	/// The body is empty; the range is not read.
	/// </summary>
	internal unsafe static void afky(std.zp* d, IVerifierJob** _First, IVerifierJob** _Last)
	{
	}

	internal unsafe static IVerifierJob** aflf(std.zq* d, ulong _Count)
	{
		if (_Count > 2305843009213693951L)
		{
			Module1.xfy();
		}
		ulong byteCount = _Count * 8L;
		void* ptr;
		if (byteCount >= 4096L)
		{
			ptr = Module1.xfz(byteCount);
		}
		else if (byteCount != 0L)
		{
			ptr = @new(byteCount);
		}
		else
		{
			ptr = null;
		}
		return (IVerifierJob**)ptr;
	}

	/// <summary>
	/// Same allocate-then-construct pattern as aevu, with a 176-byte ViewOptionsData built by aflt.
	/// </summary>
	internal unsafe static CObject* aflp()
	{
		ViewOptionsData* ptr = (ViewOptionsData*)@new(176);
		bool constructed = false;
		ViewOptionsData* result;
		try
		{
			if (ptr != null)
			{
				result = Module1.aflt(ptr);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				Module1.___CxxCallUnwindDelDtor(&Module1.xgb, ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* aflq()
	{
		return Module1.aofp();
	}

	/// <summary>
	/// Draws nothing when pDC is null. Otherwise afnx runs first and aqok is read into
	/// nWidthClient. Then afof runs, followed by afod and afob in that order, each with fillHole 1
	/// and nWidthClient in the bPrinting position; afod also gets 1 for bIncludeBackgroundObjects.
	/// </summary>
	internal unsafe static void afnu(WorkspaceView* d, SDC* pDC)
	{
		if (pDC != null)
		{
			Module1.afnx(d, pDC);
			int nWidthClient = Module1.aqok(pDC);
			Module1.afof(d, pDC);
			Module1.afod(d, pDC, 1, nWidthClient, 1);
			Module1.afob(d, pDC, 1, nWidthClient, null, 0);
		}
	}

	/// <summary>
	/// afnv, afnw and afoa share one shape: afof always runs first. Then afnv calls only afod, afnw
	/// only afob, and afoa both, afod before afob. afob always receives null and 0 for its last two
	/// arguments.
	/// </summary>
	internal unsafe static void afnv(WorkspaceView* d, SDC* pDC, int fillHole, int bPrinting, int bIncludeBackgroundObjects)
	{
		Module1.afof(d, pDC);
		Module1.afod(d, pDC, fillHole, bPrinting, bIncludeBackgroundObjects);
	}

	internal unsafe static void afnw(WorkspaceView* d, SDC* pDC, int fillHole, int bPrinting)
	{
		Module1.afof(d, pDC);
		Module1.afob(d, pDC, fillHole, bPrinting, null, 0);
	}

	internal unsafe static void afoa(WorkspaceView* d, SDC* pDC, int fillHole, int bPrinting, int bIncludeBackgroundObjects)
	{
		Module1.afof(d, pDC);
		Module1.afod(d, pDC, fillHole, bPrinting, bIncludeBackgroundObjects);
		Module1.afob(d, pDC, fillHole, bPrinting, null, 0);
	}

	/// <summary>
	/// When neither ardn nor aqoj is true for pDC, returns arth(5u); otherwise returns 0. afoh and
	/// afoi below test the same two conditions and fall back to true and false respectively.
	/// </summary>
	internal unsafe static uint afog(SDC* pDC)
	{
		if (!Module1.ardn(pDC) && !Module1.aqoj(pDC))
		{
			return Module1.arth(5u);
		}
		return 0u;
	}

	/// <summary>
	/// Reports whether arsr(2u) is non-zero when both checks fail, and true when either holds.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool afoh(SDC* pDC)
	{
		if (!Module1.ardn(pDC) && !Module1.aqoj(pDC))
		{
			return Module1.arsr(2u) != 0;
		}
		return true;
	}

	/// <summary>
	/// Reports whether arsr(1u) is non-zero when both checks fail, and false when either holds.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool afoi(SDC* pDC)
	{
		if (!Module1.ardn(pDC) && !Module1.aqoj(pDC))
		{
			return Module1.arsr(1u) != 0;
		}
		return false;
	}

	/// <summary>
	/// Ignores d and returns the static llu cast to int.
	/// </summary>
	internal unsafe static int afoo(WorkspaceView* d)
	{
		return (int)Module1.llu;
	}

	/// <summary>
	/// Forwards to afou.
	/// </summary>
	internal static unsafe void afot(ATL.zr* d)
	{
		Module1.afou(d);
	}

	/// <summary>
	/// Reads a GraphicsPath pointer from the first word of d. When one is present, it deletes the
	/// native path whose handle is that object's first word with GdipDeletePath, then releases the
	/// object itself with GdipFree. d is zeroed whether or not a path was there, so a second call
	/// does nothing.
	/// </summary>
	internal unsafe static void afou(ATL.zr* d)
	{
		Gdiplus.GraphicsPath* ptr = (Gdiplus.GraphicsPath*)(*(long*)d);
		if (ptr != null)
		{
			Module1.GdipDeletePath(*(long*)ptr);
			Module1.GdipFree(ptr);
		}
		*(long*)d = 0L;
	}

	/// <summary>
	/// Like afou but works on a raw GraphicsPath** slot: the slot is cleared before deletion, and a
	/// null slot is skipped entirely.
	/// </summary>
	internal unsafe static void afov(Gdiplus.GraphicsPath** p)
	{
		ulong address = (ulong)(*(nint*)p);
		if (address != 0L)
		{
			Gdiplus.GraphicsPath* ptr = (Gdiplus.GraphicsPath*)address;
			*p = null;
			if (ptr != null)
			{
				Module1.GdipDeletePath(*(long*)ptr);
				Module1.GdipFree(ptr);
			}
		}
	}

	/// <summary>
	/// Has the shape of a WPF HwndSource hook. For message 135 it marks the message handled and
	/// answers 137. Every other message returns zero and leaves handled as it was, so normal
	/// processing continues.
	/// </summary>
	internal static IntPtr WPFKeyInputHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
	{
		if (msg == 135)
		{
			handled = true;
			return (IntPtr)137;
		}
		return IntPtr.Zero;
	}

	/// <summary>
	/// Bounds-checked copy. A zero _SourceSize succeeds with 0 before either pointer is checked. A
	/// null destination or source sets errno to 22, calls _invalid_parameter_noinfo and returns 22;
	/// a destination smaller than the source does the same with 34. Only then does memmove copy
	/// _SourceSize bytes: copying 16 bytes into a 32-byte buffer returns 0, while 32 bytes into 16
	/// returns 34 and copies nothing.
	/// </summary>
	internal unsafe static int afpw(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
	{
		if (_SourceSize == 0L)
		{
			return 0;
		}
		if (_Destination == null)
		{
			*Module1._errno() = 22;
			Module1._invalid_parameter_noinfo();
			return 22;
		}
		if (_Source == null)
		{
			*Module1._errno() = 22;
			Module1._invalid_parameter_noinfo();
			return 22;
		}
		if (_DestinationSize < _SourceSize)
		{
			*Module1._errno() = 34;
			Module1._invalid_parameter_noinfo();
			return 34;
		}
		Module1.memmove(_Destination, _Source, _SourceSize);
		return 0;
	}

	/// <summary>
	/// Passes Licensing.IsTrialEditionEnterprise straight through as a one-byte bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool afqf()
	{
		return Licensing.IsTrialEditionEnterprise();
	}

	/// <summary>
	/// Returns false at once when the enterprise trial edition is active. Otherwise it converts
	/// docFeatureArray into a FeatureId list with CompileFeatureList and returns whether Licensing
	/// finds any of those features above the trial edition.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool afqg(CUIntArray* docFeatureArray)
	{
		List<FeatureId> list = null;
		if (Licensing.IsTrialEditionEnterprise())
		{
			return false;
		}
		list = new List<FeatureId>();
		Module1.CompileFeatureList(ref list, docFeatureArray);
		return Licensing.IsAnyFeatureHigherThanTrialEdition(list);
	}

	/// <summary>
	/// Looks up the feature and returns its Level as an EditionLevel, or -1 cast to EditionLevel
	/// when the id is unknown. afqp treats that same -1 as meaning the level stays unchanged.
	/// </summary>
	internal static EditionLevel afqk(TrialFeaturesManager.FeatureId id)
	{
		EditionLevel result;
		FeatureInfo featureInfo = null;
		if (Licensing.LookupFeature(id, out featureInfo))
		{
			result = (EditionLevel)featureInfo.Level;
		}
		else
		{
			result = (EditionLevel)(-1);
		}
		return result;
	}

	/// <summary>
	/// True when Licensing knows the feature id; the looked-up entry is discarded.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool afql(TrialFeaturesManager.FeatureId id)
	{
		FeatureInfo featureInfo = null;
		return Licensing.LookupFeature(id, out featureInfo);
	}

	/// <summary>
	/// True only when the feature is found and its IsRImage flag is set; an unknown id gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool afqm(TrialFeaturesManager.FeatureId id)
	{
		int num;
		FeatureInfo featureInfo = null;
		if (Licensing.LookupFeature(id, out featureInfo) && featureInfo.IsRImage)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return (byte)num != 0;
	}

	/// <summary>
	/// Edits a known feature in place and returns true, or returns false without changes when the
	/// id is unknown. A level of -1 keeps the current Level. A name or description is copied into a
	/// managed string and stored only when anjr reports a length above 0, so an empty string leaves
	/// that field as it was.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool afqp(TrialFeaturesManager.FeatureId id, EditionLevel newLevel, ATL.cn* newName, ATL.cn* newShortDescription, ATL.cn* newLongDescription)
	{
		FeatureInfo featureInfo = null;
		if (Licensing.LookupFeature(id, out featureInfo))
		{
			if (newLevel != (EditionLevel)(-1))
			{
				featureInfo.Level = (int)newLevel;
			}
			if (Module1.anjr((ATL.eu*)newName) > 0)
			{
				string name = new string(Module1.anjt((ATL.eu*)newName));
				featureInfo.Name = name;
			}
			if (Module1.anjr((ATL.eu*)newShortDescription) > 0)
			{
				string text = new string(Module1.anjt((ATL.eu*)newShortDescription));
				featureInfo.ShortDescription = text;
			}
			if (Module1.anjr((ATL.eu*)newLongDescription) > 0)
			{
				string longDescription = new string(Module1.anjt((ATL.eu*)newLongDescription));
				featureInfo.LongDescription = longDescription;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// True only when the feature is found and IsSupportedIn30DaysTrialLicense is set; an unknown
	/// id gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool afqq(TrialFeaturesManager.FeatureId id)
	{
		int num;
		FeatureInfo featureInfo = null;
		if (Licensing.LookupFeature(id, out featureInfo) && featureInfo.IsSupportedIn30DaysTrialLicense)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return (byte)num != 0;
	}

	internal unsafe static AFX_MSGMAP* afrc(DbFieldNamePage* d)
	{
		return Module1.afrd();
	}

	/// <summary>
	/// Forwards to afrw; afse below runs afsg before the same call.
	/// </summary>
	internal unsafe static void afrv(DbFieldNamePage* d)
	{
		Module1.afrw(d);
	}

	/// <summary>
	/// Calls asqw on the page's CWnd view with 1.
	/// </summary>
	internal unsafe static void afsb(DbFieldNamePage* d)
	{
		Module1.asqw((CWnd*)d, 1);
	}

	internal unsafe static void afse(DbFieldNamePage* d)
	{
		Module1.afsg(d);
		Module1.afrw(d);
	}

	internal unsafe static void afsf(DbFieldNamePage* d)
	{
		// Runs afsg alone, without the afrw step that afse adds.
		Module1.afsg(d);
	}

	/// <summary>
	/// Delegates to aoko on the ModifyPropertyPage view and passes onOK through unchanged.
	/// </summary>
	internal unsafe static int afsl(DbFieldNamePage* d, [MarshalAs(UnmanagedType.U1)] bool onOK)
	{
		return Module1.aoko((ModifyPropertyPage*)d, onOK);
	}

	/// <summary>
	/// Discards wParam and lParam, runs the single-argument afsp overload and always reports 0.
	/// </summary>
	internal unsafe static long afsp(DbFieldNamePage* d, ulong wParam, long lParam)
	{
		Module1.afsp(d);
		return 0;
	}

	/// <summary>
	/// Forwards to afss.
	/// </summary>
	internal unsafe static void afsr(DbFieldNamePage* d)
	{
		Module1.afss(d);
	}

	internal unsafe static AFX_MSGMAP* afte(BC2of5Page* d)
	{
		return Module1.aftf();
	}

	/// <summary>
	/// Returns 1 without reading d. Many one-line int members on the barcode and human-readable
	/// pages below behave the same way; agtu, agjd and agkb return 0 instead.
	/// </summary>
	internal unsafe static int aftt(BC2of5Page* d)
	{
		return 1;
	}

	/// <summary>
	/// aftu and aftv always return false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool aftu(BC2of5Page* d)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool aftv(BC2of5Page* d)
	{
		return false;
	}

	internal unsafe static AFX_MSGMAP* afty(HR2of5Page* d)
	{
		return Module1.aftz();
	}

	internal unsafe static int afum(HR2of5Page* d)
	{
		return 1;
	}

	internal unsafe static AFX_MSGMAP* afuv(BCAustPostPage* d)
	{
		return Module1.afuw();
	}

	/// <summary>
	/// Looks up child 6253 of the page. When it exists, its check is set to 1 if ahhe returns false
	/// and to 0 if ahhe returns true; a missing child is skipped. aghq does the same for child 6257
	/// on the MaxiCode page.
	/// </summary>
	internal unsafe static void afvm(BCAustPostPage* d)
	{
		CWnd* ptr = Module1.anpk((CWnd*)d, 6253);
		if (ptr != null)
		{
			int nCheck = (!Module1.ahhe((BCPage*)d)) ? 1 : 0;
			Module1.anzr(ptr, nCheck);
		}
	}

	internal unsafe static int afvo(BCAustPostPage* d)
	{
		return 1;
	}

	internal unsafe static AFX_MSGMAP* afvq(BCAztecPage* d)
	{
		return Module1.afvr();
	}

	internal unsafe static int afvy(BCAztecPage* d)
	{
		return 1;
	}

	internal unsafe static AFX_MSGMAP* afwv(BCCode128Page* d)
	{
		return Module1.afww();
	}

	/// <summary>
	/// Calls the two-argument afxg overload with true; afyv and agmm follow the same pattern with
	/// their own overloads.
	/// </summary>
	internal unsafe static void afxg(BCCode128Page* d)
	{
		Module1.afxg(d, true);
	}

	internal unsafe static void afxr(BCCode128Page* d)
	{
	}

	/// <summary>
	/// Forwards to astl on the HRGS1Page view of the page.
	/// </summary>
	internal unsafe static void afxv(HRCode128Page* d)
	{
		Module1.astl((HRGS1Page*)d);
	}

	internal unsafe static AFX_MSGMAP* afyf(BCCompositePage* d)
	{
		return Module1.afyg();
	}

	internal unsafe static void afyv(BCCompositePage* d)
	{
		Module1.afyv(d, true);
	}

	/// <summary>
	/// Writes 0 to both outputs regardless of d; both pointers must point at writable ints.
	/// </summary>
	internal unsafe static void afzn(BCCompositePage* d, int* supplementalDigit, int* supplementalStyle)
	{
		*supplementalDigit = 0;
		*supplementalStyle = 0;
	}

	internal unsafe static int afzs(BCCompositePage* d)
	{
		return 1;
	}

	internal unsafe static int afzv(BCCompositePage* d)
	{
		return 1;
	}

	internal unsafe static AFX_MSGMAP* agac(HRCompositePage* d)
	{
		return Module1.agad();
	}

	/// <summary>
	/// Maps the four UCC encoder types to the matching BarCodeId and asks agcf for that page. Any
	/// other type returns null without calling agcf.
	/// </summary>
	internal unsafe static HRPage* agbw(HRCompositeTab* d, BcEncoderUCC.Type id)
	{
		BcId.BarCodeId barCodeId;
		switch (id)
		{
		case BcEncoderUCC.Type.UccEAN128:
			barCodeId = BcId.BarCodeId.UccEAN128;
			break;
		case BcEncoderUCC.Type.UccRSS_14:
			barCodeId = BcId.BarCodeId.UccRSS_14;
			break;
		case BcEncoderUCC.Type.UccRSS_14_Truncated:
			barCodeId = BcId.BarCodeId.UccRSS_14_Truncated;
			break;
		case BcEncoderUCC.Type.UccRSS_Limited:
			barCodeId = BcId.BarCodeId.UccRSS_Limited;
			break;
		default:
			return null;
		}
		return Module1.agcf(d, (int)barCodeId);
	}

	internal unsafe static AFX_MSGMAP* agcr(BCDatamatrixPage* d)
	{
		return Module1.agcs();
	}

	internal unsafe static int agcz(BCDatamatrixPage* d)
	{
		return 1;
	}

	internal unsafe static void agdn(BCDatamatrixPage* d)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool agdq(BCDatamatrixPage* d)
	{
		return false;
	}

	internal unsafe static int ageb(BCFullASCIIPage* d)
	{
		Module1.ages((BCRegularPage*)d);
		return 1;
	}

	internal unsafe static AFX_MSGMAP* aged(BCRegularPage* d)
	{
		return Module1.agee();
	}

	internal unsafe static int agew(BCRegularPage* d)
	{
		return 1;
	}

	internal unsafe static int agey(BCRegularPage* d)
	{
		return 1;
	}

	internal unsafe static int agez(BCRegularPage* d)
	{
		return 1;
	}

	internal unsafe static AFX_MSGMAP* agfb(HRFullASCIIPage* d)
	{
		return Module1.agfc();
	}

	internal unsafe static int agfs(HRFullASCIIPage* d)
	{
		return 1;
	}

	internal unsafe static int agfu(HRFullASCIIPage* d)
	{
		return 1;
	}

	internal unsafe static AFX_MSGMAP* agfv(HRRegularPage* d)
	{
		return Module1.agfw();
	}

	internal unsafe static int aggl(HRRegularPage* d)
	{
		return 1;
	}

	internal unsafe static int aggn(HRRegularPage* d)
	{
		return 1;
	}

	internal static unsafe AFX_MSGMAP* aggw(BCMaxicodePage* d)
	{
		return Module1.aggx();
	}

	/// <summary>
	/// Forwards to agho on the BcMaxicodeGenerateTemplate view of the template.
	/// </summary>
	internal unsafe static void aghn(BcMaxicodeDataSourceTemplate* d)
	{
		Module1.agho((BcMaxicodeGenerateTemplate*)d);
	}

	internal static unsafe void aghq(BCMaxicodePage* d)
	{
		CWnd* ptr = Module1.anpk((CWnd*)d, 6257);
		if (ptr != null)
		{
			int nCheck = (!Module1.ahhe((BCPage*)d)) ? 1 : 0;
			Module1.anzr(ptr, nCheck);
		}
	}

	internal unsafe static int aghs(BCMaxicodePage* d)
	{
		return 1;
	}

	internal unsafe static AFX_MSGMAP* aght(BCQrcodePage* d)
	{
		return Module1.aghu();
	}

	/// <summary>
	/// Factory for an 18776-byte BcIQRcodeData built by agiw, with the same unwind cleanup as aevu.
	/// agjv below repeats it but returns the object as ObjectData.
	/// </summary>
	internal unsafe static CObject* agis()
	{
		BcIQRcodeData* ptr = (BcIQRcodeData*)@new(18776);
		bool constructed = false;
		BcIQRcodeData* result;
		try
		{
			if (ptr != null)
			{
				result = Module1.agiw(ptr);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				Module1.___CxxCallUnwindDelDtor(&Module1.xgb, ptr);
			}
		}
		return (CObject*)result;
	}

	/// <summary>
	/// Returns the runtime class from asyy.
	/// </summary>
	internal unsafe static CRuntimeClass* agit()
	{
		return Module1.asyy();
	}

	/// <summary>
	/// Builds a 192-byte BcEncoderIQRcode through asys. If asys throws, the block is freed with
	/// delete and size 192 instead of the unwind routine the other factories use. d is not read.
	/// </summary>
	internal unsafe static BcEncoder* agjb(BcIQRcodeData* d)
	{
		BcEncoderIQRcode* ptr = (BcEncoderIQRcode*)@new(192);
		bool constructed = false;
		BcEncoderIQRcode* result;
		try
		{
			if (ptr != null)
			{
				result = Module1.asys(ptr);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				Module1.delete(ptr, 192);
			}
		}
		return (BcEncoder*)result;
	}

	/// <summary>
	/// Returns 0 without writing *ppUTSymbData, whatever bCheckSupportOnly is.
	/// </summary>
	internal unsafe static int agjd(BcIQRcodeData* d, UTSymbologyData** ppUTSymbData, [MarshalAs(UnmanagedType.U1)] bool bCheckSupportOnly)
	{
		return 0;
	}

	/// <summary>
	/// Reads the system ANSI code page with GetACP. When it is 936, 949 or 950, that code page is
	/// returned in place of mode; for any other code page, mode comes back unchanged.
	/// </summary>
	internal static ushort agjt(ushort mode)
	{
		switch ((int)Module1.GetACP())
		{
		case 936:
			return 936;
		case 949:
			return 949;
		case 950:
			return 950;
		default:
			return mode;
		}
	}

	internal unsafe static ObjectData* agjv(BcIQRcodeData* d)
	{
		BcIQRcodeData* ptr = (BcIQRcodeData*)@new(18776);
		bool constructed = false;
		BcIQRcodeData* result;
		try
		{
			if (ptr != null)
			{
				result = Module1.agiw(ptr);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				Module1.___CxxCallUnwindDelDtor(&Module1.xgb, ptr);
			}
		}
		return (ObjectData*)result;
	}

	/// <summary>
	/// Returns the fixed value 88602; d is not read.
	/// </summary>
	internal unsafe static int agjy(BcIQRcodeData* d)
	{
		return 88602;
	}

	internal unsafe static int agkb(BcIQRcodeData* d)
	{
		return 0;
	}

	internal static unsafe AFX_MSGMAP* agkm(BCIQRcodePage* d)
	{
		return Module1.agkn();
	}

	/// <summary>
	/// Runs ahll on the four-state postal view first, then ahgy on the BCPage view with the same
	/// data treated as ObjectStringData; agui does the same for the USPS page.
	/// </summary>
	internal unsafe static void aglu(BCKixPage* d, BcData* pBcData)
	{
		Module1.ahll((BC4StatePostalPage*)d, pBcData);
		Module1.ahgy((BCPage*)d, (ObjectStringData*)pBcData);
	}

	internal unsafe static AFX_MSGMAP* aglx(BCMicroQrcodePage* d)
	{
		return Module1.agly();
	}

	internal unsafe static void agmm(BCMicroQrcodePage* d)
	{
		Module1.agmm(d, true);
	}

	internal unsafe static AFX_MSGMAP* agmv(BCJapanPostPage* d)
	{
		return Module1.agmw();
	}

	internal unsafe static AFX_MSGMAP* agnh(BCMSIPlesseyPage* d)
	{
		return Module1.agni();
	}

	internal unsafe static int agnu(BCMSIPlesseyPage* d)
	{
		return 1;
	}

	internal unsafe static AFX_MSGMAP* agnv(HRMSIPlesseyPage* d)
	{
		return Module1.agnw();
	}

	internal unsafe static int agoj(HRMSIPlesseyPage* d)
	{
		return 1;
	}

	internal unsafe static AFX_MSGMAP* agok(BCRSSPage* d)
	{
		return Module1.agol();
	}

	internal unsafe static int agpl(BCRSSPage* d)
	{
		return 1;
	}

	/// <summary>
	/// Runs agig on the QR page view, then calls aolc with false for controls 511, 7235 and 512 in
	/// turn, and reports 1.
	/// </summary>
	internal unsafe static int agpo(BCGS1QrcodePage* d)
	{
		Module1.agig((BCQrcodePage*)d);
		Module1.aolc((SPropertyPage*)d, 511, false);
		Module1.aolc((SPropertyPage*)d, 7235, false);
		Module1.aolc((SPropertyPage*)d, 512, false);
		return 1;
	}

	internal unsafe static AFX_MSGMAP* agqk(HRUPCEPage* d)
	{
		return Module1.agql();
	}

	internal unsafe static int agrj(HRUPCEPage* d)
	{
		return 1;
	}

	internal unsafe static AFX_MSGMAP* agrk(HRUPCAPage* d)
	{
		return Module1.agrl();
	}

	/// <summary>
	/// agrs runs before agsh is called with 1.
	/// </summary>
	internal unsafe static void agrt(HRUPCAPage* d)
	{
		Module1.agrs(d);
		Module1.agsh(d, 1);
	}

	internal unsafe static int agsm(HRUPCAPage* d)
	{
		return 1;
	}

	internal unsafe static AFX_MSGMAP* agsn(BCTelepenPage* d)
	{
		return Module1.agso();
	}

	internal unsafe static int agtc(BCTelepenPage* d)
	{
		return 1;
	}

	internal unsafe static AFX_MSGMAP* agte(HRTelepenPage* d)
	{
		return Module1.agtf();
	}

	internal unsafe static int agtu(HRTelepenPage* d)
	{
		return 0;
	}

	internal unsafe static int agtw(HRTelepenPage* d)
	{
		return 1;
	}

	internal unsafe static void agui(BCUSPS4StatePage* d, BcData* pBcData)
	{
		Module1.ahll((BC4StatePostalPage*)d, pBcData);
		Module1.ahgy((BCPage*)d, (ObjectStringData*)pBcData);
	}

	internal unsafe static int agup(BCDatalogic25Page* d)
	{
		return 1;
	}

	internal unsafe static int aguu(HRDatalogic25Page* d)
	{
		return 1;
	}

	internal unsafe static int aguz(BCCode32Page* d)
	{
		return 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool agva(BCCode32Page* d)
	{
		return true;
	}

	internal unsafe static int agvf(HRCode32Page* d)
	{
		return 1;
	}

	internal unsafe static AFX_MSGMAP* agvg(BCCode11Page* d)
	{
		return Module1.agvh();
	}

	internal unsafe static int agvz(BCCode11Page* d)
	{
		return 1;
	}

	internal unsafe static int agwb(BCCode11Page* d)
	{
		return 1;
	}

	internal unsafe static AFX_MSGMAP* agwc(HRCode11Page* d)
	{
		return Module1.agwd();
	}

	internal unsafe static int agwq(HRCode11Page* d)
	{
		return 1;
	}

	/// <summary>
	/// The BcData and CDataExchange handlers here are empty, as are those of BCPlesseyPage and
	/// BCPharmacode2TPage below.
	/// </summary>
	internal unsafe static void agyb(BCAnkerPlesseyPage* d, BcData* pBcData)
	{
	}

	internal unsafe static void agyc(BCAnkerPlesseyPage* d, BcData* pBcData)
	{
	}

	internal unsafe static void agyd(BCAnkerPlesseyPage* d, CDataExchange* pDX)
	{
	}

	/// <summary>
	/// Calls ahhc on the BCPage view and reports 1; agza and ahat do the same for their pages.
	/// </summary>
	internal unsafe static int agye(BCAnkerPlesseyPage* d)
	{
		Module1.ahhc((BCPage*)d);
		return 1;
	}

	internal unsafe static AFX_MSGMAP* agyf(HRAnkerPlesseyPage* d)
	{
		return Module1.agyg();
	}

	internal unsafe static int agys(HRAnkerPlesseyPage* d)
	{
		return 1;
	}

	internal unsafe static void agyx(BCPlesseyPage* d, BcData* pBcData)
	{
	}

	internal unsafe static void agyy(BCPlesseyPage* d, BcData* pBcData)
	{
	}

	internal unsafe static void agyz(BCPlesseyPage* d, CDataExchange* pDX)
	{
	}

	internal unsafe static int agza(BCPlesseyPage* d)
	{
		Module1.ahhc((BCPage*)d);
		return 1;
	}

	internal unsafe static AFX_MSGMAP* agzb(HRPlesseyPage* d)
	{
		return Module1.agzc();
	}

	internal unsafe static int agzo(HRPlesseyPage* d)
	{
		return 1;
	}

	internal unsafe static AFX_MSGMAP* agzp(BCChannelCodePage* d)
	{
		return Module1.agzq();
	}

	internal unsafe static AFX_MSGMAP* ahaa(BCPharmacode1TPage* d)
	{
		return Module1.ahab();
	}

	internal unsafe static void ahaq(BCPharmacode2TPage* d, BcData* pBcData)
	{
	}

	internal unsafe static void ahar(BCPharmacode2TPage* d, BcData* pBcData)
	{
	}

	internal unsafe static void ahas(BCPharmacode2TPage* d, CDataExchange* pDX)
	{
	}

	/// <summary>
	/// Same steps as agye, applied to the two-track pharmacode page.
	/// </summary>
	internal unsafe static int ahat(BCPharmacode2TPage* d)
	{
		Module1.ahhc((BCPage*)d);
		return 1;
	}
}
