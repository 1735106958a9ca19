// Stand-in for ATL's CString family (one layout): a pointer to a NUL-terminated UTF-16 buffer, and the string calls on it.
using System;
using System.Runtime.InteropServices;

namespace ATL
{
    [StructLayout(LayoutKind.Sequential)] internal unsafe struct cn { public char* m_pszData; }
    [StructLayout(LayoutKind.Sequential)] internal unsafe struct eu { public char* m_pszData; }
    [StructLayout(LayoutKind.Sequential)] internal unsafe struct CString { public char* m_pszData; }
    [StructLayout(LayoutKind.Sequential)] internal unsafe struct CSimpleString { public char* m_pszData; }
}

internal unsafe partial class Module1
{
    static readonly char* emptyString = (char*)@new(2);
    /// <summary>
    /// The buffer this builds is a bare NUL-terminated UTF-16 array, with no reference-counted
    /// CStringData header in front of it, whereas ATL's CSimpleString keeps that header just before
    /// m_pszData.
    /// </summary>
    internal static void anjc(ATL.cn* s, char* text)
    {
        char* old = s->m_pszData;
        int n = text == null ? 0 : new string(text).Length;
        char* buf = (char*)@new((ulong)(n + 1) * 2);
        if (n > 0) Buffer.MemoryCopy(text, buf, n * 2, n * 2);
        s->m_pszData = buf;
        if (old != null) free(old);
    }
    internal static char* anjt(ATL.eu* s) => s->m_pszData != null ? s->m_pszData : emptyString;
    internal static char* anjt(ATL.CSimpleString* s) => anjt((ATL.eu*)s);
    internal static int anjr(ATL.eu* s) => new string(anjt(s)).Length;
    internal static bool anpf(ATL.eu* s) => anjr(s) == 0;
    internal static int anly(ATL.cn* s, char* text) => Math.Sign(string.CompareOrdinal(new string(anjt((ATL.eu*)s)), new string(text)));
    internal static void anjs(ATL.cn* s) { free(s->m_pszData); s->m_pszData = null; }
    internal static bool IsEmpty(ATL.CSimpleString* s) => anpf((ATL.eu*)s);
    internal static char* GetString(ATL.CSimpleString* s) => anjt((ATL.eu*)s);
}
