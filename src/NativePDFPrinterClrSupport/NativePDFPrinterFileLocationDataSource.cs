/*
 * Bridges two managed events to a native NativePDFPrinterFileLocationDataSource. The nested
 * delegate_proxy_type stores a raw pointer to it. GetDatabaseFieldNames forwards the sender and
 * EventArgs, together with that pointer, to Module1.aafv, and GetNamedDataSources does the same
 * with Module1.aafw. The pointer must be supplied at construction and stays until detach sets it
 * to null; after that, both handlers throw ArgumentNullException.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using BarTender.Managed;
using BarTender.Managed.Controls;
using BarTender.Managed.Script;
using BarTender.Support;
using Maestro;
using Microsoft.VisualC.MFC;
using Seagull.Data.Configuration;
using Seagull.Data.Formatting;
using Seagull.Editors.Metadata;
using Seagull.Editors.Script;
using Seagull.Forms.Controls;
using SimpleNativeContainer;

namespace NativePDFPrinterClrSupport
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 32)]
	internal struct NativePDFPrinterFileLocationDataSource
	{
		public class delegate_proxy_type
		{
			private unsafe NativePDFPrinterFileLocationDataSource* m_p_native_target;

			public unsafe delegate_proxy_type(NativePDFPrinterFileLocationDataSource* pNativeTarget)
			{
				m_p_native_target = pNativeTarget;
			}

			/// <summary>
			/// The proxy never frees the pointer, it only forgets it, so this must be called before
			/// the native object goes away.
			/// </summary>
			public unsafe void detach()
			{
				m_p_native_target = null;
			}

			public unsafe void GetDatabaseFieldNames(object arg0, EventArgs arg1)
			{
				// A local copy keeps the checked value and the passed value the same.
				NativePDFPrinterFileLocationDataSource* p_native_target = m_p_native_target;
				if (p_native_target == null)
				{
					throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
				}
				Module1.aafv(p_native_target, arg0, arg1);
				// Holds the proxy alive until the native call has returned.
				GC.KeepAlive(this);
			}

			public unsafe void GetNamedDataSources(object arg0, EventArgs arg1)
			{
				NativePDFPrinterFileLocationDataSource* p_native_target = m_p_native_target;
				if (p_native_target == null)
				{
					throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
				}
				Module1.aafw(p_native_target, arg0, arg1);
				GC.KeepAlive(this);
			}
		}
	}
}
