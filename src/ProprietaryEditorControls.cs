/*
 * Holds the managed-to-native event bridges for a set of editor pages and controls, plus two
 * static globals. Each NativeCppClass struct is an opaque block of native memory of the stated
 * size. Its nested delegate_proxy_type wraps a pointer to one instance so that its methods can be
 * subscribed to managed events. Almost every handler follows one path: snapshot the pointer, throw
 * ArgumentNullException if it is null, pass the pointer and the event arguments to a Module1
 * function, then call GC.KeepAlive. detach is the only way to make a proxy stop using its pointer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using BarTender.Managed;
using BarTender.Managed.Controls;
using BarTender.Support;
using Maestro;
using Microsoft.VisualC.MFC;
using Seagull.Data.Configuration;
using Seagull.Data.Formatting;
using Seagull.Editors.Metadata;
using Seagull.Editors.Script;
using Seagull.Forms.Controls;
using SimpleNativeContainer;

/// <summary>
/// UnsafeValueType flags the type as containing unmanaged memory that could be overrun; its 776
/// bytes are opaque to managed code.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 776)]
[UnsafeValueType]
internal struct DataEntryColumnPage
{
	public class delegate_proxy_type
	{
		/// <summary>
		/// Not owned: nothing in the proxy allocates or frees what this points to.
		/// </summary>
		private unsafe DataEntryColumnPage* m_p_native_target;

		public unsafe delegate_proxy_type(DataEntryColumnPage* pNativeTarget)
		{
			m_p_native_target = pNativeTarget;
		}

		public unsafe void detach()
		{
			m_p_native_target = null;
		}

		public unsafe void OnColumnSelected(object arg0, RecordPickerColumnInfo arg1)
		{
			// The field is tested directly rather than copied, because the page pointer itself is
			// never passed on in this handler.
			if (m_p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			// The work goes to the editor view returned by Module1.anlx rather than to the page. A
			// null view skips everything, and Module1.adnj runs only when Module1.adno reports
			// true for that view.
			ObjectEditorView* editorView = Module1.anlx();
			if (editorView != null && Module1.adno(editorView))
			{
				Module1.adnj(editorView);
			}
			GC.KeepAlive(this);
		}

		public unsafe void OnColumnMoved(object arg0, ColumnMovedEventArgs arg1)
		{
			DataEntryColumnPage* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			// Forwards the move details unchanged, so how the columns change is decided entirely
			// in Module1.aalb.
			Module1.aalb(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
		}

		public unsafe void OnColumnCollectionReset(object arg0, List<RecordPickerColumnInfo> arg1)
		{
			DataEntryColumnPage* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			// arg1 is passed as the same list object, so any change Module1.aalc makes to it is
			// seen by the sender too.
			Module1.aalc(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
		}
	}
}
/// <summary>
/// Same bridge shape as DataEntryColumnPage, for a 792-byte page with a single handler.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 792)]
internal struct DataEntryPage
{
	public class delegate_proxy_type
	{
		private unsafe DataEntryPage* m_p_native_target;

		public unsafe delegate_proxy_type(DataEntryPage* pNativeTarget)
		{
			m_p_native_target = pNativeTarget;
		}

		public unsafe void detach()
		{
			m_p_native_target = null;
		}

		public unsafe void OnPropertiesChanged(object arg0, EventArgs arg1)
		{
			DataEntryPage* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			// The EventArgs, including EventArgs.Empty, is passed through without being inspected
			// here.
			Module1.aapg(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
		}
	}
}
/// <summary>
/// Static slots shared by the whole AppDomain: each holds at most one reference, and a new
/// assignment replaces the old one without disposing it.
/// </summary>
internal class DocumentMetadataControlGlobals
{
	/// <summary>
	/// Null until something assigns it.
	/// </summary>
	public static HwndSource gHwndSource;

	public static Seagull.Editors.Metadata.DocumentMetadataControl gUserControl;
}
/// <summary>
/// Unlike the other bridges here, all three of this page's handlers return a value from the native
/// side to the event source.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 880)]
internal struct DataSourceDataTypePage
{
	public class delegate_proxy_type
	{
		private unsafe DataSourceDataTypePage* m_p_native_target;

		public unsafe delegate_proxy_type(DataSourceDataTypePage* pNativeTarget)
		{
			m_p_native_target = pNativeTarget;
		}

		public unsafe void detach()
		{
			m_p_native_target = null;
		}

		/// <summary>
		/// U1 marshals the bool as one byte, both for the return and for arg1, instead of the
		/// default four-byte Win32 BOOL.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool OnDataTypePropertyChanged(object arg0, [MarshalAs(UnmanagedType.U1)] bool arg1)
		{
			DataSourceDataTypePage* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			// The result is captured before KeepAlive so the proxy stays reachable for the whole
			// call, and the value is handed back afterwards.
			bool result = Module1.aiuw(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
			return result;
		}

		public unsafe string OnGetLegacyDateTimeFormatString(object arg0, LegacyFormatterEventArgs arg1)
		{
			DataSourceDataTypePage* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			// Whatever Module1.aiux returns, including null, is returned unchanged.
			string result = Module1.aiux(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
			return result;
		}

		public unsafe DateTimePatternList OnGetLegacyPatternList(object arg0, LegacyFormatterEventArgs arg1)
		{
			DataSourceDataTypePage* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			// Same flow as the string variant, but the value comes from Module1.aiuy.
			DateTimePatternList result = Module1.aiuy(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
			return result;
		}
	}
}
/// <summary>
/// A 232-byte control with one bridge for its selection changes.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 232)]
internal struct DotNetPathAwareDropDown
{
	public class delegate_proxy_type
	{
		private unsafe DotNetPathAwareDropDown* m_p_native_target;

		public unsafe delegate_proxy_type(DotNetPathAwareDropDown* pNativeTarget)
		{
			m_p_native_target = pNativeTarget;
		}

		public unsafe void detach()
		{
			m_p_native_target = null;
		}

		public unsafe void OnSelectionChanged(object arg0, DropDownSelectionChangedEventArgs arg1)
		{
			DotNetPathAwareDropDown* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			// arg1 carries the selection change details, which go with the drop-down pointer to
			// Module1.aazz.
			Module1.aazz(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
		}
	}
}
/// <summary>
/// Same 752-byte size as RecordPickerPage, but its OnPropertiesChanged is routed to a different
/// Module1 function, abgb.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 752)]
internal struct DropdownRecordPickerPage
{
	public class delegate_proxy_type
	{
		private unsafe DropdownRecordPickerPage* m_p_native_target;

		public unsafe delegate_proxy_type(DropdownRecordPickerPage* pNativeTarget)
		{
			m_p_native_target = pNativeTarget;
		}

		public unsafe void detach()
		{
			m_p_native_target = null;
		}

		public unsafe void OnPropertiesChanged(object arg0, EventArgs arg1)
		{
			DropdownRecordPickerPage* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			// Only the pointer, the sender and the args are passed; the handler returns nothing.
			Module1.abgb(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
		}
	}
}
/// <summary>
/// The 1016-byte error handling page; it has one handler.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 1016)]
internal struct ErrorHandlingPage
{
	public class delegate_proxy_type
	{
		private unsafe ErrorHandlingPage* m_p_native_target;

		public unsafe delegate_proxy_type(ErrorHandlingPage* pNativeTarget)
		{
			m_p_native_target = pNativeTarget;
		}

		public unsafe void detach()
		{
			m_p_native_target = null;
		}

		public unsafe void OnPropertiesChanged(object arg0, EventArgs arg1)
		{
			ErrorHandlingPage* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			// A null pointer throws before Module1.abhk is reached, so the native function never
			// sees null.
			Module1.abhk(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
		}
	}
}
/// <summary>
/// Its two handlers go to separate Module1 functions, akfd and akfe, so the page can tell a general
/// property change from a list-type change.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 744)]
internal struct ListBoxPage
{
	public class delegate_proxy_type
	{
		private unsafe ListBoxPage* m_p_native_target;

		public unsafe delegate_proxy_type(ListBoxPage* pNativeTarget)
		{
			m_p_native_target = pNativeTarget;
		}

		public unsafe void detach()
		{
			m_p_native_target = null;
		}

		public unsafe void OnPropertiesChanged(object arg0, EventArgs arg1)
		{
			ListBoxPage* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			Module1.akfd(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
		}

		public unsafe void OnListTypePropertyChanged(object arg0, EventArgs arg1)
		{
			ListBoxPage* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			// Forwards to Module1.akfe with the same page pointer as OnPropertiesChanged uses.
			Module1.akfe(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
		}
	}
}
/// <summary>
/// Two handlers whose only difference is the target: source changes go to Module1.aeia and database
/// field changes to Module1.aeib.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 872)]
internal struct PrinterNameGeneralPage
{
	public class delegate_proxy_type
	{
		private unsafe PrinterNameGeneralPage* m_p_native_target;

		public unsafe delegate_proxy_type(PrinterNameGeneralPage* pNativeTarget)
		{
			m_p_native_target = pNativeTarget;
		}

		public unsafe void detach()
		{
			m_p_native_target = null;
		}

		public unsafe void OnSourceChanged(object arg0, EventArgs arg1)
		{
			PrinterNameGeneralPage* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			Module1.aeia(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
		}

		public unsafe void OnDatabaseFieldChanged(object arg0, EventArgs arg1)
		{
			PrinterNameGeneralPage* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			// The same snapshot-check-forward-KeepAlive order as every other handler in this file.
			Module1.aeib(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
		}
	}
}
/// <summary>
/// Same handler shape as DropdownRecordPickerPage, routed to Module1.aenn.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 752)]
internal struct RecordPickerPage
{
	public class delegate_proxy_type
	{
		private unsafe RecordPickerPage* m_p_native_target;

		public unsafe delegate_proxy_type(RecordPickerPage* pNativeTarget)
		{
			m_p_native_target = pNativeTarget;
		}

		public unsafe void detach()
		{
			m_p_native_target = null;
		}

		public unsafe void OnPropertiesChanged(object arg0, EventArgs arg1)
		{
			RecordPickerPage* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			Module1.aenn(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
		}
	}
}
/// <summary>
/// The largest block here at 1632 bytes; its two handlers carry the script editor's focus loss and
/// document change.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 1632)]
internal struct ScriptPage
{
	public class delegate_proxy_type
	{
		private unsafe ScriptPage* m_p_native_target;

		public unsafe delegate_proxy_type(ScriptPage* pNativeTarget)
		{
			m_p_native_target = pNativeTarget;
		}

		public unsafe void detach()
		{
			m_p_native_target = null;
		}

		public unsafe void ScriptEditor_LostFocus(object arg0, EventArgs arg1)
		{
			ScriptPage* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			// Plain EventArgs is forwarded as is.
			Module1.aetu(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
		}

		public unsafe void ScriptEditor_DocumentChanged(object arg0, ScriptEditorEventArgs arg1)
		{
			ScriptPage* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			// ScriptEditorEventArgs is forwarded without being read here.
			Module1.aetv(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
		}
	}
}
/// <summary>
/// The only bridge here with three handlers; each goes to its own Module1 function.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 744)]
internal struct TableDataPage
{
	public class delegate_proxy_type
	{
		private unsafe TableDataPage* m_p_native_target;

		public unsafe delegate_proxy_type(TableDataPage* pNativeTarget)
		{
			m_p_native_target = pNativeTarget;
		}

		public unsafe void detach()
		{
			m_p_native_target = null;
		}

		/// <summary>
		/// Unlike the other OnPropertiesChanged handlers, this one receives TableDataEventArgs
		/// instead of plain EventArgs.
		/// </summary>
		public unsafe void OnPropertiesChanged(object arg0, TableDataEventArgs arg1)
		{
			TableDataPage* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			Module1.amhl(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
		}

		public unsafe void OnShowDatabaseSetupDialog(object arg0, EventArgs arg1)
		{
			TableDataPage* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			// This handler forwards to Module1.amhs.
			Module1.amhs(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
		}

		public unsafe void OnShowVBScriptEditor(object arg0, EventArgs arg1)
		{
			TableDataPage* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			// This handler forwards to Module1.amhn.
			Module1.amhn(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
		}
	}
}
