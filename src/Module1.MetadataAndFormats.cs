/*
 * Bridges native page, control and document objects to managed objects and .NET formatting. Native
 * structs reach a managed object through a GCHandle whose value sits in the struct's first eight
 * bytes. An Alloc function creates a handle with a null target, Set points it at an object, Get or
 * To returns the target, and Free releases the handle and zeroes the slot; CreateMetadata and the
 * two-argument AllocRecordSet instead create a handle that already targets an object. Other
 * helpers copy settings between native structs and managed settings classes, shift dates by unit
 * offsets, parse numbers and rewrite format strings with culture rules, and build native objects
 * in place, releasing the raw block if construction throws.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using BarTender.Managed;
using Seagull.Data;
using Seagull.Data.Core;
using Seagull.Data.Formatting;
using Seagull.Editors.Metadata;
using Seagull.Forms.Controls;

internal static partial class Module1
{
	/// <summary>
	/// Copies a native corner record into an existing managed CornerInfo field by field. The
	/// integer corner type is cast straight to the managed enum, so the native codes must match
	/// that enum's values.
	/// </summary>
	internal unsafe static void CopyToManagedCornerInfo(CornerInfo* src, CornerOptions.CornerInfo dest)
	{
		dest.CornerType = (CornerOptions.CornerType)src->CornerType;
		dest.WidthEqualsHeight = src->WidthEqualsHeight;
		dest.Width = src->Width;
		dest.Height = src->Height;
	}

	/// <summary>
	/// Writes the managed values back into the native record, mirroring CopyToManagedCornerInfo, so
	/// a round trip through both methods leaves each of the four fields as it was.
	/// </summary>
	internal unsafe static void CopyToNativeCornerInfo(CornerOptions.CornerInfo src, CornerInfo* dest)
	{
		dest->CornerType = (int)src.CornerType;
		dest->WidthEqualsHeight = src.WidthEqualsHeight;
		dest->Width = src.Width;
		dest->Height = src.Height;
	}

	internal unsafe static void OnUpdateCorners(CornersPage* d)
	{
		UpdateCorners(d);
	}

	/// <summary>
	/// Message-handler form of OnUpdateCorners; it turns UpdateCorners' bool result into 1 or 0 for
	/// the message result.
	/// </summary>
	internal unsafe static long OnUpdateCorners(CornersPage* d, ulong wParam, long lParam)
	{
		return UpdateCorners(d) ? 1 : 0;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(DataEntryColumnPage* d)
	{
		return GetDataEntryColumnPageMessageMap();
	}

	/// <summary>
	/// Passes the host control to anpq as its base window; the data entry and path drop-down hosts
	/// further down use the same call.
	/// </summary>
	internal unsafe static void ReleaseHostWindow(Microsoft.VisualC.MFC.ColumnPageFormsControl* d)
	{
		anpq((CWnd*)d);
	}

	internal unsafe static void DoDataExchange(DataEntryColumnPage* d, CDataExchange* pDX)
	{
	}

	/// <summary>
	/// Column settings are loaded before the base activation runs, and the base call's result is
	/// what the page returns.
	/// </summary>
	internal unsafe static int OnSetActive(DataEntryColumnPage* d)
	{
		LoadColumnSettings(d);
		return aoph((SPropertyPage*)d);
	}

	/// <summary>
	/// When anlx yields a view and adno accepts it, adnj runs on that view before the base apply,
	/// whose result is returned; the base apply is always given false.
	/// </summary>
	internal unsafe static int OnApply(DataEntryColumnPage* d, [MarshalAs(UnmanagedType.U1)] bool onOK)
	{
		ObjectEditorView* ptr = anlx();
		if (ptr != null && adno(ptr))
		{
			adnj(ptr);
		}
		return aoko((ModifyPropertyPage*)d, false);
	}

	/// <summary>
	/// The native root's first eight bytes hold a GCHandle value stored as a long; this rebuilds
	/// the handle from them and casts its target. A null target comes back as null, and a target of
	/// another type makes the cast throw InvalidCastException.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static RecordPickerColumnInfo GetColumnInfo(GcRootRecordPickerColumnInfo* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		return (RecordPickerColumnInfo)gchandle.Target;
	}

	/// <summary>
	/// Replaces the target of the handle already stored in the root instead of allocating one, so
	/// the root must hold a live handle from an earlier Alloc. The same root pointer is returned so
	/// calls can be chained.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static GcRootRecordPickerColumnInfo* SetColumnInfo(GcRootRecordPickerColumnInfo* d, RecordPickerColumnInfo t)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		gchandle.Target = t;
		return d;
	}

	/// <summary>
	/// Frees the handle and then writes zero into the slot, so the root no longer holds the freed
	/// handle's value; the root must be allocated again before any later Get or Set.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeColumnInfo(GcRootRecordPickerColumnInfo* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		gchandle.Free();
		*(long*)d = 0;
	}

	/// <summary>
	/// GetColumnPageDelegate and ToColumnPageDelegate read the root the same way and return the
	/// same delegate object.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static DataEntryColumnPage.delegate_proxy_type GetColumnPageDelegate(GcRootColumnPageDelegate* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		return (DataEntryColumnPage.delegate_proxy_type)gchandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static DataEntryColumnPage.delegate_proxy_type ToColumnPageDelegate(GcRootColumnPageDelegate* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		return (DataEntryColumnPage.delegate_proxy_type)gchandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static GcRootColumnPageDelegate* SetColumnPageDelegate(GcRootColumnPageDelegate* d, DataEntryColumnPage.delegate_proxy_type t)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		gchandle.Target = t;
		return d;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeColumnPageDelegate(GcRootColumnPageDelegate* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		gchandle.Free();
		*(long*)d = 0;
	}

	/// <summary>
	/// Allocates a normal handle with a null target and stores its value in the root's first eight
	/// bytes. The target stays null until a Set call, and each Alloc needs exactly one matching
	/// Free.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static GcRootColumnPageDelegate* AllocColumnPageDelegate(GcRootColumnPageDelegate* d)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(long*)d = value.ToInt64();
		return d;
	}

	/// <summary>
	/// Keeps the pointer in the shared static field dataEntryCallbackObject, replacing any earlier
	/// value; the pointer is stored as given and this method takes no ownership of what it points
	/// to.
	/// </summary>
	internal unsafe static void SetDataEntryCallback(void* callbackObject)
	{
		dataEntryCallbackObject = callbackObject;
	}

	/// <summary>
	/// Same handle-reading pattern as GetColumnInfo, typed for record sets; ToRecordSet further
	/// down returns the same object from the same root.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static RecordSet GetRecordSet(GcRootRecordSet* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		return (RecordSet)gchandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeRecordSet(GcRootRecordSet* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		gchandle.Free();
		*(long*)d = 0;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(DataEntryPage* d)
	{
		return GetDataEntryPageMessageMap();
	}

	internal unsafe static void ReleaseHostWindow(Microsoft.VisualC.MFC.DataEntryFormsControl* d)
	{
		anpq((CWnd*)d);
	}

	internal unsafe static void DoDataExchange(DataEntryPage* d, CDataExchange* pDX)
	{
	}

	/// <summary>
	/// Data entry settings are loaded before the base activation runs, in the same order as the
	/// column page's OnSetActive.
	/// </summary>
	internal unsafe static int OnSetActive(DataEntryPage* d)
	{
		LoadDataEntrySettings(d);
		return aoph((SPropertyPage*)d);
	}

	[SecuritySafeCritical]
	internal unsafe static DataEntryPage.delegate_proxy_type GetDataEntryPageDelegate(GcRootDataEntryPageDelegate* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		return (DataEntryPage.delegate_proxy_type)gchandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static DataEntryPage.delegate_proxy_type ToDataEntryPageDelegate(GcRootDataEntryPageDelegate* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		return (DataEntryPage.delegate_proxy_type)gchandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static GcRootDataEntryPageDelegate* SetDataEntryPageDelegate(GcRootDataEntryPageDelegate* d, DataEntryPage.delegate_proxy_type t)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		gchandle.Target = t;
		return d;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeDataEntryPageDelegate(GcRootDataEntryPageDelegate* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		gchandle.Free();
		*(long*)d = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static GcRootDataEntryPageDelegate* AllocDataEntryPageDelegate(GcRootDataEntryPageDelegate* d)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(long*)d = value.ToInt64();
		return d;
	}

	/// <summary>
	/// Picks DataEntryPropertyPage as the managed type for the general CreateHostWindow overload;
	/// style, rectangle, parent and id pass through unchanged.
	/// </summary>
	internal unsafe static int CreateHostWindow(Microsoft.VisualC.MFC.DataEntryFormsControl* d, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, int nID)
	{
		return CreateHostWindow(d, typeof(DataEntryPropertyPage), dwStyle, rect, pParentWnd, nID);
	}

	/// <summary>
	/// Copies the nine managed picture settings into the native struct, casting each enum to its
	/// int code. If either argument is null nothing is written.
	/// </summary>
	internal unsafe static void ApplySettings(PictureFormatData* pPictureData, PictureTypeFormatterSettings settings)
	{
		if (settings != null && pPictureData != null)
		{
			pPictureData->format = (int)settings.PictureFormat;
			pPictureData->colorMode = (int)settings.PictureColors;
			pPictureData->ditherMode = (int)settings.PictureDithering;
			pPictureData->jpegQuality = settings.PictureJPEGQuality;
			pPictureData->sizingType = (int)settings.PictureSizing;
			pPictureData->width = settings.Width;
			pPictureData->height = settings.Height;
			pPictureData->fitToRect = settings.PictureFitToRectangle;
			pPictureData->percentageOfOriginalSize = settings.PicturePercentageOfOriginalSize;
		}
	}

	/// <summary>
	/// Inverse of ApplySettings. Int codes are cast to the enums without range checks, so an
	/// unknown code becomes an undefined enum value rather than an error.
	/// </summary>
	internal unsafe static void UpdateSettings(PictureTypeFormatterSettings settings, PictureFormatData* pPictureData)
	{
		if (settings != null && pPictureData != null)
		{
			settings.PictureFormat = (PictureFileFormat)pPictureData->format;
			settings.PictureColors = (PictureColors)pPictureData->colorMode;
			settings.PictureDithering = (PictureColorDithering)pPictureData->ditherMode;
			settings.PictureJPEGQuality = pPictureData->jpegQuality;
			settings.PictureSizing = (PictureSizing)pPictureData->sizingType;
			settings.Width = pPictureData->width;
			settings.Height = pPictureData->height;
			settings.PictureFitToRectangle = pPictureData->fitToRect;
			settings.PicturePercentageOfOriginalSize = pPictureData->percentageOfOriginalSize;
		}
	}

	/// <summary>
	/// Applies the offset only when offset data exists and its offsetUsed flag is set; otherwise
	/// the boxed input is unboxed and returned unchanged. The boxed argument must hold a DateTime
	/// or the cast throws.
	/// </summary>
	internal unsafe static DateTime AdjustDateTimeWithOffset(ValueType dateTime, DateTimeOffsetData* pOffsetData, [MarshalAs(UnmanagedType.U1)] bool negativeOffset)
	{
		if (pOffsetData != null && pOffsetData->offsetUsed)
		{
			int offsetUnit = pOffsetData->offsetUnit;
			double offsetValue = pOffsetData->offsetValue;
			return Module1.AdjustDateTimeWithOffset(dateTime, offsetValue, offsetUnit, negativeOffset);
		}
		return (DateTime)dateTime;
	}

	/// <summary>
	/// Converts the native system time to a DateTime, applies the offset through the ValueType
	/// overload, and converts the result back to a system time.
	/// </summary>
	internal unsafe static _SYSTEMTIME AdjustDateTimeWithOffset(_SYSTEMTIME* dateTimeIn, double offsetValue, int offsetUnit, [MarshalAs(UnmanagedType.U1)] bool negativeOffset)
	{
		return Module1.DateTimeToSystemTime(Module1.AdjustDateTimeWithOffset(Module1.SystemTimeToDateTime(dateTimeIn), offsetValue, offsetUnit, negativeOffset));
	}

	internal static DateTime AdjustDateTimeWithOffset(ValueType dateTime, double offsetValue, int offsetUnit, [MarshalAs(UnmanagedType.U1)] bool negativeOffset)
	{
		// Unit codes: 0 days, 1 weeks, 2 months, 3 years, 4 hours, 5 minutes, 6 seconds. Fractions of
		// a month or year count in days of the month reached. Any other unit leaves the value as is.
		DateTime value = (DateTime)dateTime;
		// The sign is flipped once here so every unit below subtracts the same amount: offsetValue
		// 3 with unit 1 and negativeOffset true gives AddDays(-21).
		double amount = negativeOffset ? -offsetValue : offsetValue;
		switch (offsetUnit)
		{
			case 0: return value.AddDays(amount);
			case 1: return value.AddDays(amount * 7.0);
			case 2: return AddMonthsWithFraction(value, amount);
			// Years become months before the whole and fractional split, so 1.25 years is 15 whole
			// months with no fraction left over.
			case 3: return AddMonthsWithFraction(value, amount * 12.0);
			case 4: return value.AddHours(amount);
			case 5: return value.AddMinutes(amount);
			case 6: return value.AddSeconds(amount);
		}
		return value;
	}

	/// <summary>
	/// Math.Truncate rounds toward zero, so the whole and fractional parts share a sign: -1.5
	/// splits into -1 and -0.5. Example: 1.5 months from 10 January of a non-leap year gives
	/// AddMonths(1) = 10 February, then 0.5 × 28 days = 14 days, ending on 24 February. The
	/// fraction is scaled by the length of the month reached, not the starting month.
	/// </summary>
	static DateTime AddMonthsWithFraction(DateTime value, double months)
	{
		int whole = (int)Math.Truncate(months);
		DateTime result = value.AddMonths(whole);
		return result.AddDays((months - whole) * DateTime.DaysInMonth(result.Year, result.Month));
	}

	/// <summary>
	/// Walks the format once, skipping text inside single quotes and the character after a
	/// backslash, and returns true at the first remaining character found in specifiers. With
	/// specifiers "dy", the format 'day' gives false because every d and y is quoted, while 'on' d
	/// gives true at the final d. An unclosed quote hides the rest of the string, and an empty
	/// format gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsMixedFormat(ATL.CStringW* format, ATL.CStringW* specifiers)
	{
		int length = Module1.GetStringLength((ATL.CSimpleStringW*)format);
		bool escapeNext = false;
		bool inQuote = false;
		for (int i = 0; i < length; i++)
		{
			char @char = Module1.CharAt((ATL.CSimpleStringW*)format, i);
			// The escaped character is consumed before any quote test, so a backslash in front of
			// a quote keeps that quote from opening a quoted run.
			if (escapeNext)
			{
				escapeNext = false;
			}
			else if (inQuote)
			{
				if (@char == '\'')
				{
					inQuote = false;
				}
			}
			else if (@char == '\'')
			{
				inQuote = true;
			}
			else if (@char == '\\')
			{
				escapeNext = true;
			}
			else if (Module1.FindChar(specifiers, @char, 0) >= 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Accepts anything decimal.TryParse takes under NumberStyles.Any in the current culture, such
	/// as surrounding signs, thousands separators, currency symbols, parentheses and exponents.
	/// Empty text gives false, and the parsed value is discarded.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNumeric(ATL.CStringW* stringToParse)
	{
		decimal parsed = 0m;
		return decimal.TryParse(new string(Module1.GetRawBuffer((ATL.CSimpleStringW*)stringToParse)), NumberStyles.Any, CultureInfo.CurrentCulture, out parsed);
	}

	/// <summary>
	/// Returns the numeric LCID of the current culture, the same fallback StringToDouble uses when
	/// it is given an id of zero or below.
	/// </summary>
	internal static int GetDefaultLocale()
	{
		return CultureInfo.CurrentCulture.LCID;
	}

	internal static string ConvertStandardToCustomFormat(string format)
	{
		if (string.IsNullOrEmpty(format))
		{
			return format;
		}
		string result = format;
		string customSpecifiers = "dtfgmMsyh";
		if (format == "@d")
		{
			result = "d";
		}
		else if (format == "@D")
		{
			result = "D";
		}
		else if (format == "@f")
		{
			result = "f";
		}
		else if (format == "@F")
		{
			result = "F";
		}
		else if (format == "@g")
		{
			result = "g";
		}
		else if (format == "@G")
		{
			result = "G";
		}
		else if (format == "@m")
		{
			result = "m";
		}
		else if (format == "@y")
		{
			result = "y";
		}
		else if (format == "@t")
		{
			result = "t";
		}
		else if (format == "@T")
		{
			result = "T";
		}
		else if (format.Length == 1 && customSpecifiers.IndexOf(format) >= 0)
		{
			result = string.Format("%{0}", format);
		}
		return result;
	}

	/// <summary>
	/// An id of zero or below means the current culture. Parsing uses NumberStyles.Any with that
	/// culture, so "1.234,5" reads as 1234.5 under a culture whose group separator is a period and
	/// decimal separator a comma.
	/// </summary>
	internal unsafe static double StringToDouble(ATL.CStringW* value, int cultureID)
	{
		if (cultureID <= 0)
		{
			cultureID = CultureInfo.CurrentCulture.LCID;
		}
		double result;
		try
		{
			string s = new string(Module1.GetRawBuffer((ATL.CSimpleStringW*)value));
			CultureInfo provider = new CultureInfo(cultureID);
			result = double.Parse(s, NumberStyles.Any, provider);
		}
		catch (Exception)
		{
			// Any exception, such as an unknown culture id or text that does not parse, yields
			// 0.0, so the caller cannot tell a failure from a literal zero.
			result = 0.0;
		}
		return result;
	}

	/// <summary>
	/// Numeric and date-time formatter roots follow the same Get, Set, Free and Alloc handle
	/// pattern as the column roots above.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static NumericTypeFormatter GetNumericFormatter(GcRootNumericFormatter* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		return (NumericTypeFormatter)gchandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static GcRootNumericFormatter* SetNumericFormatter(GcRootNumericFormatter* d, NumericTypeFormatter t)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		gchandle.Target = t;
		return d;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeNumericFormatter(GcRootNumericFormatter* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		gchandle.Free();
		*(long*)d = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static GcRootNumericFormatter* AllocNumericFormatter(GcRootNumericFormatter* d)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(long*)d = value.ToInt64();
		return d;
	}

	[SecuritySafeCritical]
	internal unsafe static DateTimeTypeFormatter GetDateTimeFormatter(GcRootDateTimeFormatter* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		return (DateTimeTypeFormatter)gchandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static GcRootDateTimeFormatter* SetDateTimeFormatter(GcRootDateTimeFormatter* d, DateTimeTypeFormatter t)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		gchandle.Target = t;
		return d;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeDateTimeFormatter(GcRootDateTimeFormatter* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		gchandle.Free();
		*(long*)d = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static GcRootDateTimeFormatter* AllocDateTimeFormatter(GcRootDateTimeFormatter* d)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(long*)d = value.ToInt64();
		return d;
	}

	internal unsafe static AFX_MSGMAP* GetMessageMap(DataSourceOptionPage* d)
	{
		return GetDataSourceOptionPageMessageMap();
	}

	internal unsafe static void DoDataExchange(DataSourceOptionPage* d, CDataExchange* pDX)
	{
	}

	internal unsafe static void OnSubStringChanged(DataSourceOptionPage* d, SubString* pNewSubString, SubString* pSubStringInPage)
	{
	}

	internal unsafe static void OnFontChanged(DataSourceOptionPage* d, char* pFaceName, byte charSet)
	{
	}

	internal unsafe static void ResetPage(DataSourceOptionPage* d)
	{
	}

	/// <summary>
	/// Looks up the child control by id through anpk and passes it to the overload that takes the
	/// control itself, so a caller can label a control by id alone.
	/// </summary>
	internal unsafe static void SetControlLabel(DataSourceOptionPage* d, int ctrlId, int labelId)
	{
		Module1.SetControlLabel(d, Module1.anpk((CWnd*)d, ctrlId), labelId);
	}

	internal unsafe static int GetHelpId(DataSourceOptionPage* d)
	{
		return 0;
	}

	internal unsafe static void ApplyToSubString(DataSourceOptionPage* d, SubString* pSubString, DataSource* pDs, PrinterInfo* pPrinterInfo, FontMapper* pFontMapper)
	{
	}

	internal unsafe static void ApplyToDataSource(DataSourceOptionPage* d, DataSource* pDs)
	{
	}

	internal unsafe static void EnableControls(DataSourceOptionPage* d, int enable)
	{
	}

	internal unsafe static void UpdateControls(DataSourceOptionPage* d)
	{
	}

	/// <summary>
	/// Writes each managed flag as 1 or 0; nothing is written if either argument is null.
	/// </summary>
	internal unsafe static void CopyToNativeFieldName(RecordSetBridge* d, DbFieldName* pDbFieldName, FieldName fieldName)
	{
		if (pDbFieldName != null && fieldName != null)
		{
			pDbFieldName->hasPrimaryKey = fieldName.HasPrimaryKey ? 1 : 0;
			pDbFieldName->isPrimaryKey = fieldName.IsPrimaryKey ? 1 : 0;
			pDbFieldName->hasUpdate = fieldName.SupportsDataUpdate ? 1 : 0;
			pDbFieldName->hasWritePermissions = fieldName.HasWritePermissions ? 1 : 0;
		}
	}

	/// <summary>
	/// Any positive native value counts as true, so zero and negative values both read as false.
	/// </summary>
	internal unsafe static void CopyToManagedFieldName(RecordSetBridge* d, DbFieldName* dbFieldName, FieldName fieldName)
	{
		if (fieldName != null)
		{
			fieldName.HasPrimaryKey = (0 < dbFieldName->hasPrimaryKey);
			fieldName.HasWritePermissions = (0 < dbFieldName->hasWritePermissions);
			fieldName.SupportsDataUpdate = (0 < dbFieldName->hasUpdate);
		}
	}

	[SecuritySafeCritical]
	internal unsafe static RecordSet ToRecordSet(GcRootRecordSet* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		return (RecordSet)gchandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static GcRootRecordSet* SetRecordSet(GcRootRecordSet* d, RecordSet t)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		gchandle.Target = t;
		return d;
	}

	/// <summary>
	/// Makes a second, independent handle to the object that r's handle targets and stores it in d.
	/// Both roots then keep the same record set alive and each must be freed on its own; setting
	/// one root's target later leaves the other unchanged.
	/// </summary>
	[SpecialName]
	internal unsafe static GcRootRecordSet* AllocRecordSet(GcRootRecordSet* d, GcRootRecordSet* r)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)r));
		GCHandle gchandle = (GCHandle)instance;
		IntPtr value = (IntPtr)GCHandle.Alloc(gchandle.Target);
		*(long*)d = value.ToInt64();
		return d;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static GcRootRecordSet* AllocRecordSet(GcRootRecordSet* d)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(long*)d = value.ToInt64();
		return d;
	}

	/// <summary>
	/// Allocates a handle to a new managed DocumentMetadata and stores it in the first eight bytes
	/// of d, so the native object only holds that handle. DestroyMetadata frees it by reading the
	/// same pointer as a GcRootDocumentMetadata.
	/// </summary>
	internal unsafe static DocumentMetadata* CreateMetadata(DocumentMetadata* d)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(new Seagull.Editors.Metadata.DocumentMetadata());
		*(long*)d = value.ToInt64();
		return d;
	}

	internal unsafe static void DestroyMetadata(DocumentMetadata* d)
	{
		Module1.FreeMetadata((GcRootDocumentMetadata*)d);
	}

	/// <summary>
	/// The xml string is built from the raw buffer, which the string constructor reads as a
	/// null-terminated wide string, and is handed to FromXML on the managed object.
	/// </summary>
	internal unsafe static void LoadMetadataXml(DocumentMetadata* d, ATL.CStringW* xml)
	{
		Seagull.Editors.Metadata.DocumentMetadata documentMetadata = Module1.GetMetadata((GcRootDocumentMetadata*)d);
		documentMetadata.FromXML(new string(Module1.GetRawBuffer((ATL.CSimpleStringW*)xml)));
	}

	/// <summary>
	/// Assigns through the metadata indexer with the name as key and always returns true, so
	/// failures show up only as exceptions from the indexer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetMetadataValue(DocumentMetadata* d, ATL.CStringW* name, ATL.CStringW* value)
	{
		Seagull.Editors.Metadata.DocumentMetadata documentMetadata = Module1.ToMetadata((GcRootDocumentMetadata*)d);
		string str = new string(Module1.GetRawBuffer((ATL.CSimpleStringW*)value));
		string key = new string(Module1.GetRawBuffer((ATL.CSimpleStringW*)name));
		documentMetadata[key] = str;
		return true;
	}

	/// <summary>
	/// Same as the bool overload, but the value is already a managed string and is stored without
	/// conversion.
	/// </summary>
	internal unsafe static void SetMetadataValue(DocumentMetadata* d, ATL.CStringW* name, string value)
	{
		Seagull.Editors.Metadata.DocumentMetadata documentMetadata = Module1.ToMetadata((GcRootDocumentMetadata*)d);
		string key = new string(Module1.GetRawBuffer((ATL.CSimpleStringW*)name));
		documentMetadata[key] = value;
	}

	internal static void RetrieveUserInfoAsync()
	{
		DocumentMetadataUtility.RetrieveUserInfoAsync();
	}

	[SecuritySafeCritical]
	internal unsafe static Seagull.Editors.Metadata.DocumentMetadata GetMetadata(GcRootDocumentMetadata* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		return (Seagull.Editors.Metadata.DocumentMetadata)gchandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static Seagull.Editors.Metadata.DocumentMetadata ToMetadata(GcRootDocumentMetadata* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		return (Seagull.Editors.Metadata.DocumentMetadata)gchandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeMetadata(GcRootDocumentMetadata* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		gchandle.Free();
		*(long*)d = 0;
	}

	/// <summary>
	/// Clears the caller's pointer before destroying, so the caller's variable never refers to the
	/// freed holder. The handle is freed first, then the eight bytes matching the single long
	/// CreateMetadata writes are released. A null in *p does nothing.
	/// </summary>
	internal unsafe static void ReleaseMetadata(DocumentMetadata** p)
	{
		DocumentMetadata* d = *p;
		if (d != null)
		{
			*p = null;
			if (d != null)
			{
				Module1.DestroyMetadata(d);
				Module1.delete((void*)d, 8UL);
			}
		}
	}

	internal unsafe static CObject* CreateDocumentMetadataControl()
	{
		// The block is constructed in place; when allocation yields null, null is returned and no
		// constructor runs.
		DocumentMetadataControl* ptr = (DocumentMetadataControl*)Module1.@new(248UL);
		// The constructed flag is set on both branches once construction returns. If the constructor
		// throws, the finally block still sees false and releases the raw memory, so an allocated
		// block is never leaked.
		bool constructed = false;
		DocumentMetadataControl* result;
		try
		{
			if (ptr != null)
			{
				result = Module1.ConstructDocumentMetadataControl(ptr);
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
				Module1.xgb((void*)ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* GetDocumentMetadataControlRuntimeClass()
	{
		return Module1.GetDocumentMetadataControlClass();
	}

	/// <summary>
	/// Returns 1 as soon as PreTranslateInput reports the message handled, so the base window never
	/// sees it; otherwise the base class's result is returned.
	/// </summary>
	internal unsafe static int PreTranslateMessage(DocumentMetadataControl* d, tagMSG* pMsg)
	{
		if (Module1.PreTranslateInput(pMsg))
		{
			return 1;
		}
		return Module1.BasePreTranslateMessage((CWnd*)d, pMsg);
	}

	/// <summary>
	/// Only page id 12313 produces a page; any other id returns null before any allocation. The
	/// page is built with the same allocate, construct and release-on-throw pattern as
	/// CreateDocumentMetadataControl.
	/// </summary>
	internal unsafe static DotNetDfWizardPage* CreateWizardPage(uint pageId)
	{
		if (pageId != 12313u)
		{
			return null;
		}
		DfWizardPageSelectGlobalDataField* ptr = (DfWizardPageSelectGlobalDataField*)Module1.@new(936UL);
		bool constructed = false;
		DfWizardPageSelectGlobalDataField* result;
		try
		{
			if (ptr != null)
			{
				result = Module1.ConstructSelectGlobalDataFieldPage(ptr);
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
				Module1.xgb((void*)ptr);
			}
		}
		return (DotNetDfWizardPage*)result;
	}

	internal unsafe static void DestroyPathList(std.PathList* d)
	{
		Module1.TidyPathList((std.PathListStorage*)d, (std.PathListAllocator*)d);
	}

	internal unsafe static void ClearPathListHead(std.PathListHead* d)
	{
		Module1.FreePathListNodes(d);
	}

	/// <summary>
	/// Stores only the node pointer in the iterator's first eight bytes and returns the iterator.
	/// </summary>
	internal unsafe static std.PathListIterator* ConstructPathListIterator(std.PathListIterator* d, std.PathListNode* _Pnode, std.PathListStorage* _Plist)
	{
		*(long*)d = (long)_Pnode;
		return d;
	}

	/// <summary>
	/// Path drop-down delegate roots use the same handle pattern as the page delegate roots above.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static DotNetPathAwareDropDown.delegate_proxy_type GetDropDownDelegate(GcRootPathDropDownDelegate* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		return (DotNetPathAwareDropDown.delegate_proxy_type)gchandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static DotNetPathAwareDropDown.delegate_proxy_type ToDropDownDelegate(GcRootPathDropDownDelegate* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		return (DotNetPathAwareDropDown.delegate_proxy_type)gchandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static GcRootPathDropDownDelegate* SetDropDownDelegate(GcRootPathDropDownDelegate* d, DotNetPathAwareDropDown.delegate_proxy_type t)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		gchandle.Target = t;
		return d;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeDropDownDelegate(GcRootPathDropDownDelegate* d)
	{
		IntPtr instance = new IntPtr((void*)(*(long*)d));
		GCHandle gchandle = (GCHandle)instance;
		gchandle.Free();
		*(long*)d = 0;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static GcRootPathDropDownDelegate* AllocDropDownDelegate(GcRootPathDropDownDelegate* d)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(long*)d = value.ToInt64();
		return d;
	}

	internal unsafe static void ReleaseHostWindow(Microsoft.VisualC.MFC.PathDropDownFormsControl* d)
	{
		anpq((CWnd*)d);
	}

	internal unsafe static PathItemInfo* AllocatePathItems(std.PathItemVectorStorage* d, ulong _Count)
	{
		if (_Count > 1152921504606846975UL)
		{
			xfy();
		}
		ulong size = _Count * 16UL;
		void* result;
		if (size >= 4096UL)
		{
			result = Module1.xfz(size);
		}
		else if (size != 0UL)
		{
			result = Module1.@new(size);
		}
		else
		{
			result = null;
		}
		return (PathItemInfo*)result;
	}

	internal unsafe static std.PathListNode* AllocatePathListNodes(std.PathListAllocator* d, ulong _Count)
	{
		if (_Count > 461168601842738790UL)
		{
			xfy();
		}
		ulong size = _Count * 40UL;
		void* result;
		if (size >= 4096UL)
		{
			result = Module1.xfz(size);
		}
		else if (size != 0UL)
		{
			result = Module1.@new(size);
		}
		else
		{
			result = null;
		}
		return (std.PathListNode*)result;
	}

	/// <summary>
	/// Both destroy calls treat the start of the list object as its node storage and free the nodes
	/// through it.
	/// </summary>
	internal unsafe static void DestroyItemList(std.ItemList* d)
	{
		Module1.FreeItemListNodes((std.ItemListNodes*)d);
	}

	internal unsafe static void DestroyItemListStorage(std.ItemListStorage* d)
	{
		Module1.FreeItemListNodes((std.ItemListNodes*)d);
	}

	/// <summary>
	/// Always reports success without examining the control data.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ParseFormatedNumberEntry(DropdownRecordPickerControlData* d)
	{
		return true;
	}

	/// <summary>
	/// Allocates and constructs the control data with the same release-on-throw pattern as
	/// CreateDocumentMetadataControl; a null allocation yields null.
	/// </summary>
	internal unsafe static CObject* CreateDropdownRecordPickerControlData()
	{
		DropdownRecordPickerControlData* ptr = (DropdownRecordPickerControlData*)Module1.@new(2584UL);
		bool constructed = false;
		DropdownRecordPickerControlData* result;
		try
		{
			if (ptr != null)
			{
				result = Module1.ConstructDropdownRecordPickerControlData(ptr);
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
				Module1.xgb((void*)ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* GetDropdownRecordPickerRuntimeClass()
	{
		return Module1.GetDropdownRecordPickerControlDataClass();
	}

	/// <summary>
	/// Builds a newly constructed instance the same way as CreateDropdownRecordPickerControlData;
	/// the fields of d are not read, so the result starts from constructor values.
	/// </summary>
	internal unsafe static ObjectData* CloneObject(DropdownRecordPickerControlData* d)
	{
		DropdownRecordPickerControlData* ptr = (DropdownRecordPickerControlData*)Module1.@new(2584UL);
		bool constructed = false;
		DropdownRecordPickerControlData* result;
		try
		{
			if (ptr != null)
			{
				result = Module1.ConstructDropdownRecordPickerControlData(ptr);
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
				Module1.xgb((void*)ptr);
			}
		}
		return (ObjectData*)result;
	}

	/// <summary>
	/// A null array returns 0 at once; otherwise the prompt entry implementation fills features and
	/// its result is returned.
	/// </summary>
	internal unsafe static int GetTrialFeatures(DropdownRecordPickerControlData* d, CUIntArray* features, [MarshalAs(UnmanagedType.U1)] bool bTrialFeaturesOnly)
	{
		if (features == null)
		{
			return 0;
		}
		return Module1.GetPromptTrialFeatures((PromptEntryControlData*)d, features, bTrialFeaturesOnly);
	}

	/// <summary>
	/// The base answer is computed first. For the drop-down record picker only, when ankj(true)
	/// gives a document whose GetFirstTrialFeature result is anything but None, the method returns
	/// false whatever the base answer was; every other feature gets the base answer unchanged.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsFeatureUnreleasedOrUncommitted(DropdownRecordPickerControlData* d, TrialFeaturesManager.FeatureId specifiedFeature)
	{
		bool num = Module1.IsPromptFeatureUnreleasedOrUncommitted((PromptEntryControlData*)d, specifiedFeature);
		if (specifiedFeature == TrialFeaturesManager.FeatureId.DropdownRecordPicker)
		{
			FormatDoc* ptr = Module1.ankj(true);
			if (ptr != null && Module1.GetFirstTrialFeature(ptr, true, uint.MaxValue) != TrialFeaturesManager.FeatureId.None)
			{
				return false;
			}
		}
		return num;
	}

	/// <summary>
	/// This overload with an edition number goes straight to the base check, without the drop-down
	/// record picker case above.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsFeatureUnreleasedOrUncommitted(DropdownRecordPickerControlData* d, TrialFeaturesManager.FeatureId specifiedFeature, uint nTestEdition)
	{
		return Module1.IsPromptFeatureUnreleasedOrUncommitted((PromptEntryControlData*)d, specifiedFeature, nTestEdition);
	}

	internal unsafe static void ModifyObjectProperties(DropdownRecordPickerControlData* d, ObjectDisplayProperties* displayProperties)
	{
		Module1.ObjectData_GetDisplayProperties((ObjectData*)d, displayProperties);
		// A name resource id is assigned only while the object uses its default name.
		if (Module1.ObjectDisplayProperties_UsesDefaultName(displayProperties))
		{
			Module1.ObjectDisplayProperties_SetNameId(displayProperties, 33231);
		}
	}

	internal unsafe static void SetParent(DropdownRecordPickerControlData* d, CWnd* pParent)
	{
	}

	/// <summary>
	/// This and the remaining members return fixed values for this object type and ignore d.
	/// </summary>
	internal unsafe static int GetHelpContext(DropdownRecordPickerControlData* d)
	{
		return 64;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SupportsFixtureConfig(DropdownRecordPickerControlData* d)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SupportsPreview(DropdownRecordPickerControlData* d)
	{
		return true;
	}

	internal unsafe static int GetPreviewType(DropdownRecordPickerControlData* d)
	{
		return 3;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ReadOnlyNameAndPromptText(DropdownRecordPickerControlData* d)
	{
		return true;
	}

	internal unsafe static int GetNonNameEntryNode(DropdownRecordPickerControlData* d)
	{
		return 5823;
	}

	internal unsafe static int GetTransformSetupNode(DropdownRecordPickerControlData* d)
	{
		return 1031;
	}

	internal unsafe static int GetDefaultSymbologyNameResourceId(DropdownRecordPickerControlData* d)
	{
		return 16049;
	}
}
