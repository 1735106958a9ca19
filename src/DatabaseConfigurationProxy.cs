/*
 * Gives native code a managed object whose methods can serve as event handlers.
 * delegate_proxy_type holds a raw pointer to a DatabaseConfigurationProxy, and each handler checks
 * that pointer and passes it, with the event arguments, to a Module1 function. The constructor
 * sets the pointer and detach clears it. After detach, every handler throws ArgumentNullException
 * instead of reaching native memory.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using BarTender.Managed;
using BarTender.Managed.Controls;
using BarTender.Managed.Script;
using BarTender.Support;
using Maestro;
using Microsoft.VisualC.MFC;
using Seagull.Data.Configuration;
using Seagull.Data.Formatting;
using Seagull.Forms.Controls;
using SimpleNativeContainer;

/// <summary>
/// NativeCppClass marks this as an unmanaged type whose 88 bytes are opaque here; managed code only
/// ever handles pointers to it.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 88)]
internal struct DatabaseConfigurationProxy
{
	public class delegate_proxy_type
	{
		private unsafe DatabaseConfigurationProxy* m_p_native_target;

		public unsafe delegate_proxy_type(DatabaseConfigurationProxy* pNativeTarget)
		{
			m_p_native_target = pNativeTarget;
		}

		public unsafe void detach()
		{
			m_p_native_target = null;
		}

		public unsafe void OnEditQueryPrompts(nint arg0, QueryPromptEventArgs arg1)
		{
			// Reading the field once means the null test and the call use the same pointer, even
			// if detach runs in between.
			DatabaseConfigurationProxy* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			Module1.zzp(p_native_target, arg0, arg1);
			// Keeps the proxy reachable until Module1.zzp has returned, so it can't be collected
			// while its own method is still running.
			GC.KeepAlive(this);
		}

		public unsafe void OnListSegmentDescriptions(object arg0, SAPIDocSegmentDescriptionEventArgs arg1)
		{
			DatabaseConfigurationProxy* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			Module1.zzs(p_native_target, arg0, arg1);
			GC.KeepAlive(this);
		}

		public unsafe void OnPromptQueryPrompts(nint arg0, string arg1, ref List<FilterVariableInfo> arg2)
		{
			DatabaseConfigurationProxy* p_native_target = m_p_native_target;
			if (p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			// arg2 goes by ref, so a list the callee assigns replaces the one the caller holds.
			Module1.zzq(p_native_target, arg0, arg1, ref arg2);
		}
	}
}
