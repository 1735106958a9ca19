// Stand-in for the native half's C++ runtime: the heap (new, delete, malloc, free), unwinding, exit handlers and the CRT error state.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    static readonly int* errnoSlot = (int*)@new(4);
    internal static readonly List<IntPtr> exitHandlers = new List<IntPtr>();
    /// <summary>
    /// Blocks come back zero-filled, unlike malloc and C++ new, which leave the memory
    /// uninitialized.
    /// </summary>
    internal static void* @new(ulong size)
    {
        ulong n = Math.Max(size, 1UL);
        var p = (byte*)Marshal.AllocHGlobal((IntPtr)(long)n);
        for (ulong i = 0; i < n; i++) p[i] = 0;
        return p;
    }
    internal static void delete(void* p) => free(p);
    internal static void delete(void* p, ulong size) => free(p);
    internal static void operatorDelete(void* p) => free(p);
    internal static void* malloc(ulong size) => @new(size);
    internal static void* xfz(ulong size) => @new(size);
    internal static void xfy() => throw new OutOfMemoryException("array too long");
    internal static void free(void* p) { if (p != null) Marshal.FreeHGlobal((IntPtr)p); }
    internal static void free(long p) => free((void*)p);
    internal static void anjn(long p) => free((void*)p);
    internal static void anjn(ulong p) => free((void*)p);
    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> dtor, void* p) => dtor(p);
    internal static int _atexit_m(delegate*<void> f)
    {
        var fn = (IntPtr)f;
        exitHandlers.Add(fn);
        // Handlers run in the order they were registered, unlike atexit, which runs the last one
        // registered first.
        AppDomain.CurrentDomain.ProcessExit += (s, e) => ((delegate*<void>)fn)();
        return 0;
    }
    internal static void* memmove(void* dst, void* src, ulong n)
    {
        byte* d = (byte*)dst, s = (byte*)src;
        if (d > s) for (ulong i = n; i-- > 0;) d[i] = s[i];
        else for (ulong i = 0; i < n; i++) d[i] = s[i];
        return dst;
    }
    internal static int* _errno() => errnoSlot;
    internal static void _invalid_parameter_noinfo() { }
}
