/*
 * Mirrors a Win32 LOGFONTW as a managed object that can be marshalled, and turns it into a
 * System.Drawing.Font. FromLOGFONT, which the pointer constructor also runs, copies every field
 * from a native tagLOGFONTW. Equals delegates to FieldsMatch, which compares most appearance
 * fields and the face name. The three ToFont overloads run the same steps and differ only in the
 * control pointer type. Each returns null instead of throwing when anything fails.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualC.MFC;
using SimpleNativeContainer;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
internal partial class SDotNetFont : IEquatable<SDotNetFont>
{
	/// <summary>
	/// ToFont uses only the magnitude of this height, so its sign does not change the point size.
	/// </summary>
	public int lfHeight;

	public int lfWidth;

	public int lfEscapement;

	public int lfOrientation;

	public int lfWeight;

	public byte lfItalic;

	public byte lfUnderline;

	public byte lfStrikeOut;

	public byte lfCharSet;

	public byte lfOutPrecision;

	public byte lfClipPrecision;

	public byte lfQuality;

	public byte lfPitchAndFamily;

	/// <summary>
	/// Marshalled as an inline buffer of 32 characters, the same length FromLOGFONT reads.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
	public string lfFaceName;

	public unsafe SDotNetFont(tagLOGFONTW* source)
	{
		FromLOGFONT(source);
	}

	/// <summary>
	/// Leaves lfFaceName null, so FieldsMatch fails against any other instance until a name is set.
	/// </summary>
	public SDotNetFont()
	{
	}

	public unsafe void FromLOGFONT(tagLOGFONTW* source)
	{
		lfHeight = source->lfHeight;
		lfWidth = source->lfWidth;
		lfEscapement = source->lfEscapement;
		lfOrientation = source->lfOrientation;
		lfWeight = source->lfWeight;
		lfItalic = source->lfItalic;
		lfUnderline = source->lfUnderline;
		lfStrikeOut = source->lfStrikeOut;
		lfCharSet = source->lfCharSet;
		lfOutPrecision = source->lfOutPrecision;
		lfClipPrecision = source->lfClipPrecision;
		lfQuality = source->lfQuality;
		lfPitchAndFamily = source->lfPitchAndFamily;
		// Reads all 32 characters and cuts at the first NUL. A buffer holding "Arial" followed by
		// NULs yields "Arial"; a buffer with no NUL keeps all 32.
		string face = new string(source->lfFaceName, 0, 32);
		int end = face.IndexOf('\0');
		lfFaceName = end < 0 ? face : face.Substring(0, end);
	}

	/// <summary>
	/// Hashes only the face name, so two fonts with the same name but other sizes share a hash.
	/// "Microsoft" is shortened to "MS" as FieldsMatch does, so "Microsoft X" and "MS X" hash alike.
	/// </summary>
	public override int GetHashCode()
	{
		if (!string.IsNullOrEmpty(lfFaceName))
		{
			return lfFaceName.Replace("Microsoft", "MS").GetHashCode();
		}
		// A null or empty name falls back to the reference-based hash, which fits FieldsMatch
		// never matching nameless fonts.
		return base.GetHashCode();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public virtual bool Equals(SDotNetFont rhs)
	{
		if (object.ReferenceEquals(this, rhs))
		{
			return true;
		}
		if (rhs == null)
		{
			return false;
		}
		return FieldsMatch(rhs);
	}

	public unsafe System.Drawing.Font ToFont(ui* pControl)
	{
		try
		{
			// 10 points is kept when Module1.abct yields no device context.
			float size = 10f;
			CDC* pDC = Module1.abct((CWnd*)pControl);
			if (pDC != null)
			{
				// The sign is dropped. If Module1.abcs(pDC, 90) returns 96, then lfHeight -16
				// gives 16 * 72 / 96 = 12 points. A height of 0 gives size 0, which the Font
				// constructor rejects, so the catch returns null.
				double heightTimes72 = Math.Abs(lfHeight) * 72.0;
				size = (float)(heightTimes72 / Module1.abcs(pDC, 90));
				Module1.abcr((CWnd*)pControl, pDC);
			}
			// A weight of 700 or more counts as bold, so 600 stays regular.
			System.Drawing.FontStyle style = (lfWeight >= 700) ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular;
			if (lfItalic != 0)
			{
				style |= System.Drawing.FontStyle.Italic;
			}
			if (lfStrikeOut != 0)
			{
				style |= System.Drawing.FontStyle.Strikeout;
			}
			if (lfUnderline != 0)
			{
				style |= System.Drawing.FontStyle.Underline;
			}
			// lfCharSet becomes the GDI character set, and false leaves gdiVerticalFont off.
			return new System.Drawing.Font(lfFaceName, size, style, System.Drawing.GraphicsUnit.Point, lfCharSet, false);
		}
		catch (Exception)
		{
			return null;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	protected bool FieldsMatch(SDotNetFont rhs)
	{
		// Both names must be non-empty, so two fonts without a name never match, even if every
		// other field is equal.
		if (!string.IsNullOrEmpty(lfFaceName) && !string.IsNullOrEmpty(rhs.lfFaceName))
		{
			// lfOutPrecision, lfClipPrecision, lfQuality and lfPitchAndFamily are not compared.
			if (lfCharSet == rhs.lfCharSet && lfEscapement == rhs.lfEscapement && lfHeight == rhs.lfHeight && lfItalic == rhs.lfItalic && lfOrientation == rhs.lfOrientation && lfStrikeOut == rhs.lfStrikeOut && lfUnderline == rhs.lfUnderline && lfWeight == rhs.lfWeight && lfWidth == rhs.lfWidth)
			{
				if (string.Equals(lfFaceName, rhs.lfFaceName))
				{
					return true;
				}
				string faceName = lfFaceName.Replace("Microsoft", "MS");
				string rhsFaceName = rhs.lfFaceName.Replace("Microsoft", "MS");
				if (string.Equals(faceName, rhsFaceName))
				{
					return true;
				}
			}
			return false;
		}
		return false;
	}

	/// <summary>
	/// Same steps as ToFont(ui*); only the pointer type differs, and it is cast to CWnd* in the
	/// same way.
	/// </summary>
	public unsafe System.Drawing.Font ToFont(act* pControl)
	{
		try
		{
			float size = 10f;
			CDC* pDC = Module1.abct((CWnd*)pControl);
			if (pDC != null)
			{
				double heightTimes72 = Math.Abs(lfHeight) * 72.0;
				size = (float)(heightTimes72 / Module1.abcs(pDC, 90));
				Module1.abcr((CWnd*)pControl, pDC);
			}
			System.Drawing.FontStyle style = (lfWeight >= 700) ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular;
			if (lfItalic != 0)
			{
				style |= System.Drawing.FontStyle.Italic;
			}
			if (lfStrikeOut != 0)
			{
				style |= System.Drawing.FontStyle.Strikeout;
			}
			if (lfUnderline != 0)
			{
				style |= System.Drawing.FontStyle.Underline;
			}
			return new System.Drawing.Font(lfFaceName, size, style, System.Drawing.GraphicsUnit.Point, lfCharSet, false);
		}
		catch (Exception)
		{
			return null;
		}
	}

	/// <summary>
	/// Same steps again for an fe* control.
	/// </summary>
	public unsafe System.Drawing.Font ToFont(fe* pControl)
	{
		try
		{
			float size = 10f;
			CDC* pDC = Module1.abct((CWnd*)pControl);
			if (pDC != null)
			{
				double heightTimes72 = Math.Abs(lfHeight) * 72.0;
				size = (float)(heightTimes72 / Module1.abcs(pDC, 90));
				Module1.abcr((CWnd*)pControl, pDC);
			}
			System.Drawing.FontStyle style = (lfWeight >= 700) ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular;
			if (lfItalic != 0)
			{
				style |= System.Drawing.FontStyle.Italic;
			}
			if (lfStrikeOut != 0)
			{
				style |= System.Drawing.FontStyle.Strikeout;
			}
			if (lfUnderline != 0)
			{
				style |= System.Drawing.FontStyle.Underline;
			}
			return new System.Drawing.Font(lfFaceName, size, style, System.Drawing.GraphicsUnit.Point, lfCharSet, false);
		}
		catch (Exception)
		{
			return null;
		}
	}
}
