/*
 * Implements member bodies for box, circle, line and general shape objects, their views, a table
 * view and an object editor view, all as static methods that take the object pointer as self. Each
 * object type has two factories that allocate a fixed-size block with @new and run that type's
 * constructor. They free the block only if the constructor throws. Line geometry turns a length
 * and an angle, given in thousandths of a degree, into endpoint coordinates. Shape helpers map a
 * shape type number from 0 to 22 to default parameters, an int value and a name. The editor view
 * part mostly forwards commands to shared helpers with fixed arguments, and adds grid snapping,
 * item type mapping and view option flags.
 */
using System;

internal partial class Module1
{
	internal static unsafe void acbu(CompoundPatternComboBox* self) => 
		ycl((SComboBox*) self);

	/// <summary>
	/// The message arguments are ignored. It always calls anxj with true and reports 1 as handled.
	/// </summary>
	internal static unsafe long accm(LineStylePanel* self, ulong wParam, long lParam)
	{
		anxj((ModifyPropertyPage*) self, true);
		return 1L;
	}

	internal static unsafe AFX_MSGMAP* acdp(MediaHandlingPage* self) => 
		acdq();

	internal static unsafe bool acdu(MediaHandlingPage* self) => 
		false;

	internal static unsafe void acdx(MediaHandlingPage* self, PageSetupData* pPageSetupData) => 
		acdy(self, pPageSetupData);

	/// <summary>
	/// acef runs before the base page handler aoph, whose result is passed back unchanged.
	/// </summary>
	internal static unsafe int aced(MediaHandlingPage* self)
	{
		acef(self);
		return aoph((SPropertyPage*) self);
	}

	/// <summary>
	/// Allocates, then runs the constructor. The constructed flag is set before the try block exits, so the
	/// finally block frees the memory only if acex throws. A null allocation yields null.
	/// </summary>
	internal static unsafe CObject* aces()
	{
		BoxData* mem = (BoxData*) @new(0xd28);
		bool constructed = false;
		BoxData* resultOrDefault;
		try
		{
			if (mem != null)
			{
				resultOrDefault = acex(mem);
				constructed = true;
			}
			else
			{
				resultOrDefault = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor(&xgb, mem);
			}
		}
		return (CObject*) resultOrDefault;
	}

	internal static unsafe CRuntimeClass* acet() => 
		aqxf();

	/// <summary>
	/// When aqwq reports true, this returns the fixed 0x15a7c. Otherwise it defers to the generic
	/// aqwp result. ackh for lines uses the same rule.
	/// </summary>
	internal static unsafe int acfe(BoxData* self)
	{
		if (aqwq((ObjectData*) self))
		{
			return 0x15a7c;
		}
		return aqwp((ObjectData*) self);
	}

	internal static unsafe int acfu(BoxData* self) => 
		3;

	/// <summary>
	/// self is ignored. This builds a fresh default box exactly as aces does, differing only in the
	/// returned pointer type.
	/// </summary>
	internal static unsafe ObjectData* acfx(BoxData* self)
	{
		BoxData* mem = (BoxData*) @new(0xd28);
		bool constructed = false;
		BoxData* resultOrDefault;
		try
		{
			if (mem != null)
			{
				resultOrDefault = acex(mem);
				constructed = true;
			}
			else
			{
				resultOrDefault = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor(&xgb, mem);
			}
		}
		return (ObjectData*) resultOrDefault;
	}

	internal static unsafe int acfy(BoxData* self) => 
		8;

	internal static unsafe int acgb(BoxData* self) => 
		0x1bda;

	internal static unsafe int acgc(BoxData* self) => 
		0x1bda;

	internal static unsafe ObjectData.SizeSupport acgr(BoxData* self) => 
		(ObjectData.SizeSupport) 0xff;

	internal static unsafe uint acha(BoxData* self) => 
		5;

	/// <summary>
	/// Follows the same allocate-then-construct pattern as aces, with a 0xca8-byte block and
	/// constructor achj. The block is released through the unwind call only if achj throws.
	/// </summary>
	internal static unsafe CObject* achf()
	{
		CircleData* mem = (CircleData*) @new(0xca8);
		bool constructed = false;
		CircleData* resultOrDefault;
		try
		{
			if (mem != null)
			{
				resultOrDefault = achj(mem);
				constructed = true;
			}
			else
			{
				resultOrDefault = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor(&xgb, mem);
			}
		}
		return (CObject*) resultOrDefault;
	}

	internal static unsafe CRuntimeClass* achg() => 
		aqxf();

	internal static unsafe int acia(CircleData* self) => 
		4;

	/// <summary>
	/// self is ignored. This produces a new default circle identically to achf.
	/// </summary>
	internal static unsafe ObjectData* acih(CircleData* self)
	{
		CircleData* mem = (CircleData*) @new(0xca8);
		bool constructed = false;
		CircleData* resultOrDefault;
		try
		{
			if (mem != null)
			{
				resultOrDefault = achj(mem);
				constructed = true;
			}
			else
			{
				resultOrDefault = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor(&xgb, mem);
			}
		}
		return (ObjectData*) resultOrDefault;
	}

	internal static unsafe int acii(CircleData* self) => 
		0x8000;

	internal static unsafe int acil(CircleData* self) => 
		0x1288;

	internal static unsafe int acim(CircleData* self) => 
		0x1288;

	internal static unsafe uint aciy(CircleData* self) => 
		12;

	/// <summary>
	/// The branch is the reverse of acfe's. When aqwq is false this returns 0x1575c, otherwise
	/// 0x15a7c, and it never consults aqwp.
	/// </summary>
	internal static unsafe int aciz(CircleData* self)
	{
		if (!aqwq((ObjectData*) self))
		{
			return 0x1575c;
		}
		return 0x15a7c;
	}

	internal static unsafe ObjectData.SizeSupport acjb(CircleData* self) => 
		(ObjectData.SizeSupport) 0xff;

	/// <summary>
	/// Allocates a 0xaa0-byte line block and constructs it with acjl. The memory is freed only if
	/// acjl throws.
	/// </summary>
	internal static unsafe CObject* acjh()
	{
		LineData* mem = (LineData*) @new(0xaa0);
		bool constructed = false;
		LineData* resultOrDefault;
		try
		{
			if (mem != null)
			{
				resultOrDefault = acjl(mem);
				constructed = true;
			}
			else
			{
				resultOrDefault = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor(&xgb, mem);
			}
		}
		return (CObject*) resultOrDefault;
	}

	internal static unsafe CRuntimeClass* acji() => 
		aqxf();

	/// <summary>
	/// Returns the X of the start point by stepping back from endX along the line. The horizontal
	/// distance is sqrt(L²/(tan²+1)), which equals L·|cos|, and it is truncated toward zero.
	/// Example: length 1000, angle 60000: tan² is 3, so the distance is sqrt(250000), which is 500,
	/// and the result is endX-500. length*length is int arithmetic, so lengths above 46340
	/// overflow.
	/// </summary>
	internal static int acjt(int endX, int length, int angle)
	{
		double tangent;
		switch (angle)
		{
			// 90000 and 270000 make the tangent infinite, so they are caught first and the line is
			// treated as vertical with no X change.
			case 0x15f90:
			case 0x41eb0:
				return endX;
		}
		tangent = Math.Tan(((double) ((-angle * Math.PI) / 180000.0)));
		double distance = Math.Sqrt(((double) ((length * length) / ((tangent * tangent) + 1.0))));
		int offset = (int) distance;
		// The unsigned subtraction folds the range test into one comparison. Only angles
		// 90001..269999 pass, and negative angles wrap to large values and fail. Angles that pass
		// flip the sign of the offset.
		if (((uint) (angle - 0x15f91)) <= 0x2bf1e)
		{
			return (endX + offset);
		}
		return (endX - offset);
	}

	/// <summary>
	/// Returns the start Y as endY minus sin(-angle)·length, rounded half away from zero. Example:
	/// length 1000, angle 90000: sin is -1, so the offset is -1000.5, which truncates to -1000, and
	/// the result is endY+1000.
	/// </summary>
	internal static int acju(int endY, int length, int angle)
	{
		double offset = (Math.Sin(((double) ((-angle * Math.PI) / 180000.0))) * ((double) length)) + ((((Math.Sin(((double) ((-angle * Math.PI) / 180000.0))) * ((double) length)) >= 0.0) ? ((double) 0.5) : ((double) (-0.5))));
		return (endY - ((int) offset));
	}

	/// <summary>
	/// Mirror of acjt that walks forward from startX, so the signs are swapped. The distance gets
	/// +0.5 before truncation, which rounds it where acjt does not. Example: length 1000, angle
	/// 60000 gives 500.5, which becomes 500, and the result is startX+500.
	/// </summary>
	internal static int acjv(int startX, int length, int angle)
	{
		double tangent;
		switch (angle)
		{
			case 0x15f90:
			case 0x41eb0:
				return startX;
		}
		tangent = Math.Tan(((double) ((-angle * Math.PI) / 180000.0)));
		double distance = Math.Sqrt(((double) ((length * length) / ((tangent * tangent) + 1.0)))) + 0.5;
		int offset = (int) distance;
		if (((uint) (angle - 0x15f91)) <= 0x2bf1e)
		{
			return (startX - offset);
		}
		return (startX + offset);
	}

	/// <summary>
	/// Mirror of acju. The rounded offset is added to startY rather than subtracted. Example:
	/// length 1000, angle 30000: sin(-30°)·1000 is -500, which rounds to -500, giving startY-500.
	/// </summary>
	internal static int acjw(int startY, int length, int angle)
	{
		double offset = (Math.Sin(((double) ((-angle * Math.PI) / 180000.0))) * ((double) length)) + ((((Math.Sin(((double) ((-angle * Math.PI) / 180000.0))) * ((double) length)) >= 0.0) ? ((double) 0.5) : ((double) (-0.5))));
		return (((int) offset) + startY);
	}

	internal static unsafe int ackh(LineData* self)
	{
		if (aqwq((ObjectData*) self))
		{
			return 0x15a7c;
		}
		return aqwp((ObjectData*) self);
	}

	/// <summary>
	/// Stores the new value through aqxv and calls acke only when it differs from aqxy's current
	/// value, so repeated equal values cause no recalculation.
	/// </summary>
	internal static unsafe void ackz(LineData* self, int xOffset)
	{
		if (aqxy((ObjectData*) self) != xOffset)
		{
			aqxv((ObjectData*) self, xOffset);
			acke(self);
		}
	}

	/// <summary>
	/// Uses the same change check as ackz, but on the aqxz/aqxu pair.
	/// </summary>
	internal static unsafe void acla(LineData* self, int yOffset)
	{
		if (aqxz((ObjectData*) self) != yOffset)
		{
			aqxu((ObjectData*) self, yOffset);
			acke(self);
		}
	}

	internal static unsafe int acle(LineData* self) => 
		13;

	/// <summary>
	/// Scaling requests are accepted and ignored, so this object's size is left unchanged by them.
	/// </summary>
	internal static unsafe void aclj(LineData* self, float widthScaleFactor, float heightScaleFactor, bool scaleFreely)
	{
	}

	/// <summary>
	/// self is ignored. This creates a new default line, identical to acjh.
	/// </summary>
	internal static unsafe ObjectData* aclm(LineData* self)
	{
		LineData* mem = (LineData*) @new(0xaa0);
		bool constructed = false;
		LineData* resultOrDefault;
		try
		{
			if (mem != null)
			{
				resultOrDefault = acjl(mem);
				constructed = true;
			}
			else
			{
				resultOrDefault = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor(&xgb, mem);
			}
		}
		return (ObjectData*) resultOrDefault;
	}

	internal static unsafe int acln(LineData* self) => 
		0x1bd9;

	internal static unsafe int aclo(LineData* self) => 
		4;

	internal static unsafe int aclr(LineData* self) => 
		0x1bd9;

	internal static unsafe bool acmh(LineData* self) => 
		false;

	internal static unsafe bool acmj(LineData* self) => 
		false;

	internal static unsafe uint acmo(LineData* self) => 
		4;

	/// <summary>
	/// Allocates a 0xce8-byte shape block and runs acmx. The block is released only if acmx throws.
	/// </summary>
	internal static unsafe CObject* acmt()
	{
		ShapeData* mem = (ShapeData*) @new(0xce8);
		bool constructed = false;
		ShapeData* resultOrDefault;
		try
		{
			if (mem != null)
			{
				resultOrDefault = acmx(mem);
				constructed = true;
			}
			else
			{
				resultOrDefault = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor(&xgb, mem);
			}
		}
		return (CObject*) resultOrDefault;
	}

	internal static unsafe CRuntimeClass* acmu() => 
		aqxf();

	internal static unsafe int acna(ShapeData* self) => 
		1;

	/// <summary>
	/// Resets parameters with aqyr, then calls aqyq once or twice per shape type. Where a call
	/// passes four values, the last two always bracket the one before, for example -90 within
	/// -360..360 or 0.38 within 0..1. Type 1 and any type outside 0..22 keep only the reset. Type
	/// 0x10 passes a single value without bounds.
	/// </summary>
	internal static unsafe void acnd(int shapeType, ShapeParameters* parameters)
	{
		aqyr(parameters);
		switch (shapeType)
		{
			case 0:
				aqyq(parameters, 1, 0f, -2f, 2f);
				return;

			case 1:
				return;

			case 2:
				aqyq(parameters, 6, 5f, 3f, 100f);
				return;

			case 3:
				aqyq(parameters, 1, 0.25f, -1f, 1f);
				return;

			case 4:
				aqyq(parameters, 2, 0.25f, -1f, 1f);
				aqyq(parameters, 3, 0.25f, -1f, 1f);
				return;

			case 5:
				aqyq(parameters, 10, -90f, -360f, 360f);
				aqyq(parameters, 11, 0f, -360f, 360f);
				return;

			case 6:
				aqyq(parameters, 10, -90f, -360f, 360f);
				aqyq(parameters, 11, 0f, -360f, 360f);
				aqyq(parameters, 4, 0f, 0f, 1f);
				return;

			case 7:
				aqyq(parameters, 4, 0.5f, 0f, 1f);
				return;

			case 8:
				aqyq(parameters, 7, 5f, 3f, 100f);
				aqyq(parameters, 5, 0.38f, 0f, 1f);
				return;

			case 9:
				aqyq(parameters, 4, 0.33f, 0f, 1f);
				return;

			case 10:
				aqyq(parameters, 8, 0.5f, 0f, 1f);
				aqyq(parameters, 4, 0.5f, 0f, 1f);
				return;

			case 11:
				aqyq(parameters, 8, 0.3f, 0f, 0.5f);
				aqyq(parameters, 4, 0.5f, 0f, 1f);
				return;

			case 12:
				aqyq(parameters, 4, 0.5f, 0f, 1f);
				return;

			case 13:
				aqyq(parameters, 4, 0.5f, 0f, 1f);
				return;

			case 14:
				aqyq(parameters, 4, 0.3f, 0f, 0.5f);
				return;

			case 15:
				aqyq(parameters, 9, 1f, 1f, 100f);
				aqyq(parameters, 4, 0.7f, 0f, 1f);
				return;

			case 0x10:
				aqyq(parameters, 14, 0f);
				return;

			case 0x11:
				aqyq(parameters, 10, 0f, -360f, 360f);
				aqyq(parameters, 11, 270f, -360f, 360f);
				return;

			case 0x12:
				aqyq(parameters, 12, 0.4f, 0f, 1f);
				aqyq(parameters, 13, 0.4f, 0f, 1f);
				return;

			case 0x13:
				aqyq(parameters, 4, 0.5f, 0f, 1f);
				return;

			case 20:
				aqyq(parameters, 4, 0.33f, 0f, 1f);
				aqyq(parameters, 13, 0.33f, 0f, 1f);
				return;

			case 0x15:
				aqyq(parameters, 4, 0.33f, 0f, 0.5f);
				aqyq(parameters, 13, 0.33f, 0f, 1f);
				return;

			case 0x16:
				aqyq(parameters, 8, 0.5f, 0f, 1f);
				aqyq(parameters, 4, 0.5f, 0f, 1f);
				return;
		}
	}

	/// <summary>
	/// Maps each shape type 0..22 to a fixed int value. Types 10 and 11 share 0x85cc. Any other
	/// type gets 0x12b6, the same value acob returns for a shape.
	/// </summary>
	internal static int acne(int shapeType)
	{
		switch (shapeType)
		{
			case 0:
				return 0x85c8;

			case 1:
				return 0x85b4;

			case 2:
				return 0x85c7;

			case 3:
				return 0x85a6;

			case 4:
				return 0x85a5;

			case 5:
				return 0x85c9;

			case 6:
				return 0x85ca;

			case 7:
				return 0x85b8;

			case 8:
				return 0x85cb;

			case 9:
				return 0x85b9;

			case 10:
			case 11:
				return 0x85cc;

			case 12:
				return 0x85c0;

			case 13:
				return 0x85c1;

			case 14:
				return 0x85c2;

			case 15:
				return 0x85c3;

			case 0x10:
				return 0x85c4;

			case 0x11:
				return 0x85c5;

			case 0x12:
				return 0x85c6;

			case 0x13:
				return 0x85de;

			case 0x14:
				return 0x85df;

			case 0x15:
				return 0x85e0;

			case 0x16:
				return 0x85e1;
		}
		return 0x12b6;
	}

	internal static unsafe int acnr(ShapeData* self) => 
		0x2d;

	/// <summary>
	/// Searches the 23 string fields hpb through hof in order and compares each to name with
	/// lstrcmpW, which returns 0 on an exact, case-sensitive match. The first matching position,
	/// 0..22, is returned. That range matches the shape types of acnd and acne. If nothing matches,
	/// the result is -1.
	/// </summary>
	internal static unsafe int acnu(char* name)
	{
		int index = 0;
		do
		{
			char* strPtr;
			switch (index)
			{
				case 0:
					strPtr = hpb;
					break;

				case 1:
					strPtr = hpa;
					break;

				case 2:
					strPtr = hoz;
					break;

				case 3:
					strPtr = hoy;
					break;

				case 4:
					strPtr = hox;
					break;

				case 5:
					strPtr = how;
					break;

				case 6:
					strPtr = hov;
					break;

				case 7:
					strPtr = hou;
					break;

				case 8:
					strPtr = hot;
					break;

				case 9:
					strPtr = hos;
					break;

				case 10:
					strPtr = hor;
					break;

				case 11:
					strPtr = hoq;
					break;

				case 12:
					strPtr = hop;
					break;

				case 13:
					strPtr = hoo;
					break;

				case 14:
					strPtr = hon;
					break;

				case 15:
					strPtr = hom;
					break;

				case 0x10:
					strPtr = hol;
					break;

				case 0x11:
					strPtr = hok;
					break;

				case 0x12:
					strPtr = hoj;
					break;

				case 0x13:
					strPtr = hoi;
					break;

				case 20:
					strPtr = hoh;
					break;

				case 0x15:
					strPtr = hog;
					break;

				case 0x16:
					strPtr = hof;
					break;
				default:
					strPtr = null;
					break;
			}
			if (lstrcmpW(strPtr, name) == 0)
			{
				return index;
			}
			index++;
		}
		while (index < 0x17);
		return -1;
	}

	/// <summary>
	/// self is ignored. This returns a new default shape, identical to acmt.
	/// </summary>
	internal static unsafe ObjectData* acny(ShapeData* self)
	{
		ShapeData* mem = (ShapeData*) @new(0xce8);
		bool constructed = false;
		ShapeData* resultOrDefault;
		try
		{
			if (mem != null)
			{
				resultOrDefault = acmx(mem);
				constructed = true;
			}
			else
			{
				resultOrDefault = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor(&xgb, mem);
			}
		}
		return (ObjectData*) resultOrDefault;
	}

	internal static unsafe int acob(ShapeData* self) => 
		0x12b6;

	internal static unsafe int acos(ShapeData* self) => 
		0x800000;

	internal static unsafe uint acot(ShapeData* self) => 
		0x12;

	/// <summary>
	/// Returns 0x159be when aqwq is false, otherwise the same 0x15a7c used by the other object
	/// types.
	/// </summary>
	internal static unsafe int acou(ShapeData* self)
	{
		if (!aqwq((ObjectData*) self))
		{
			return 0x159be;
		}
		return 0x15a7c;
	}

	internal static unsafe ObjectData.SizeSupport acow(ShapeData* self) => 
		(ObjectData.SizeSupport) 0xff;

	internal static unsafe void acpu(BoxView* self, SRect* r, ObjectHitTest* res)
	{
		apos((ObjectView*) self, r, res);
	}

	internal static unsafe bool acqa(BoxView* self) => 
		true;

	/// <summary>
	/// Calls the view's own update acpm with 1 before the base ObjectView handler apoy processes
	/// the hint. acro and acth use the same order.
	/// </summary>
	internal static unsafe void acqi(BoxView* self, int hint, CObject* pHintObject)
	{
		acpm(self, 1);
		apoy((ObjectView*) self, hint, pHintObject);
	}

	/// <summary>
	/// The first 8 bytes of each GDI+ wrapper hold the native handle, which is read here and passed
	/// to the matching GdipDelete function.
	/// </summary>
	internal static unsafe void acqp(Gdiplus.Pen* self)
	{
		GdipDeletePen(*((long*) self));
	}

	internal static unsafe void acqr(Gdiplus.Matrix* self)
	{
		GdipDeleteMatrix(*((long*) self));
	}

	internal static unsafe void acqv(Gdiplus.GraphicsPath* self)
	{
		GdipDeletePath(*((long*) self));
	}

	internal static unsafe bool acri(CircleView* self) => 
		true;

	internal static unsafe void acro(CircleView* self, int hint, CObject* pHintObject)
	{
		acqz(self, 1);
		apoy((ObjectView*) self, hint, pHintObject);
	}

	/// <summary>
	/// Reads the stored pointer from the first field. Only when it is nonzero does it hand the
	/// pointer to acrx for deletion.
	/// </summary>
	internal static unsafe void acrw(std.wp* self)
	{
		ulong l = (ulong) *((long*) self);
		if (l != 0L)
		{
			acrx((std.wq*) self, (Gdiplus.GraphicsPath*) l);
		}
	}

	/// <summary>
	/// Deletes the native path through its handle first, then frees the wrapper memory itself with
	/// GdipFree. Null is ignored.
	/// </summary>
	internal static unsafe void acrx(std.wq* self, Gdiplus.GraphicsPath* _Ptr)
	{
		if (_Ptr != null)
		{
			GdipDeletePath(*((long*) _Ptr));
			GdipFree(_Ptr);
		}
	}

	internal static unsafe void acsa(void* in_pVoid)
	{
		GdipFree(in_pVoid);
	}

	internal static unsafe int acsw(LineView* self, uint direction) => 
		3;

	internal static unsafe void acth(LineView* self, int hint, CObject* pHintObject)
	{
		acsn(self, 1);
		apoy((ObjectView*) self, hint, pHintObject);
	}

	/// <summary>
	/// Reads the row lines above and at this cell, and the column lines at and left of it. It
	/// returns nonzero only when exactly one of each pair exists. The result is then half of aqup
	/// for the existing row line, with integer division: for example, 7 gives 3. Every other
	/// combination yields 0.
	/// </summary>
	internal static unsafe int acvb(TableView* self, int row, int column)
	{
		LineStyleData* rowLine;
		LineStyleData* prevRowLine = acvf(self, row - 1, column);
		LineStyleData* columnLine = acva(self, row, column);
		rowLine = acvf(self, row, column);
		LineStyleData* prevColumnLine = acva(self, row, column - 1);
		if ((prevRowLine != null) == (rowLine != null))
		{
			return 0;
		}
		if ((columnLine != null) == (prevColumnLine != null))
		{
			return 0;
		}
		if (prevRowLine != null)
		{
			return (aqup(prevRowLine) / 2);
		}
		if (rowLine == null)
		{
			return 0;
		}
		return (aqup(rowLine) / 2);
	}

	/// <summary>
	/// Uses the same four lookups and the same exactly-one tests as acvb, but halves aqup of
	/// whichever column line exists.
	/// </summary>
	internal static unsafe int acvg(TableView* self, int row, int column)
	{
		LineStyleData* prevColumnLine;
		LineStyleData* prevRowLine = acvf(self, row - 1, column);
		LineStyleData* columnLine = acva(self, row, column);
		LineStyleData* rowLine = acvf(self, row, column);
		prevColumnLine = acva(self, row, column - 1);
		if ((prevRowLine != null) == (rowLine != null))
		{
			return 0;
		}
		if ((columnLine != null) == (prevColumnLine != null))
		{
			return 0;
		}
		if (prevColumnLine != null)
		{
			return (aqup(prevColumnLine) / 2);
		}
		// The check above guarantees columnLine is non-null whenever prevColumnLine is null.
		return (aqup(columnLine) / 2);
	}

	internal static unsafe void acvp(TableView* self)
	{
		ardi((LayoutView*) self);
	}

	/// <summary>
	/// Stores a third of the system double-click time in milliseconds. For the usual 500 ms, that
	/// is 166. acyw stores the same value in idj.
	/// </summary>
	internal static void acyv()
	{
		idl = GetDoubleClickTime() / 3;
	}

	internal static void acyw()
	{
		idj = GetDoubleClickTime() / 3;
	}

	/// <summary>
	/// Allocates a 0x2fe8-byte editor view and constructs it with aczd. The memory is freed only if
	/// aczd throws.
	/// </summary>
	internal static unsafe CObject* acyx()
	{
		ObjectEditorView* mem = (ObjectEditorView*) @new(0x2fe8);
		bool constructed = false;
		ObjectEditorView* resultOrDefault;
		try
		{
			if (mem != null)
			{
				resultOrDefault = aczd(mem);
				constructed = true;
			}
			else
			{
				resultOrDefault = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor(&xgb, mem);
			}
		}
		return (CObject*) resultOrDefault;
	}

	internal static unsafe CRuntimeClass* acyy() => 
		arwp();

	internal static unsafe AFX_MSGMAP* aczb(ObjectEditorView* self) => 
		aczc();

	internal static unsafe void aczf(wx* self)
	{
		arvy((CObArray*) self);
	}

	internal static unsafe void adad(ObjectEditorView* self, int enabled)
	{
	}

	internal static unsafe void adag(ObjectEditorView* self)
	{
		adaf(self, 0xc9);
	}

	/// <summary>
	/// Snapping happens only when adal reports nonzero. Otherwise pt is left as given.
	/// </summary>
	internal static unsafe void adam(ObjectEditorView* self, int* pt)
	{
		if (adal(self) != 0)
		{
			adan(self, pt);
		}
	}

	/// <summary>
	/// Snaps *pt in place to the nearest grid step, rounding half away from zero. The point is
	/// multiplied by scale, rounded to a multiple of step, then divided back by scale with rounding. For
	/// example, units 0, divisions 4, pt 1130: 4520, then 5000, then 1250. The same input with pt
	/// -1130 gives -1250. Units outside 0..2 leave pt untouched.
	/// </summary>
	internal static unsafe void adan(ObjectEditorView* self, int* pt, ushort units, int divisions)
	{
		int scale;
		int step;
		switch (units)
		{
			// Unit 0 snaps to multiples of 1000 at a scale of divisions. Units 1 and 2 multiply
			// divisions by 254 and snap to 100000 and 10000. Example: unit 1, divisions 1, pt 300:
			// 76200 becomes 100000, and (100000+127)/254 gives 394.
			case 0:
				step = 0x3e8;
				scale = divisions;
				break;

			case 1:
				step = 0x186a0;
				scale = divisions * 0xfe;
				break;

			case 2:
				step = 0x2710;
				scale = divisions * 0xfe;
				break;

			// Divisions of 0 would divide by zero in the final division. pt*scale is int arithmetic and
			// can overflow for large values.
			default:
				return;
		}
		int point = *pt;
		int negative = (point < 0) ? 1 : 0;
		int scaled = point * scale;
		*pt = scaled;
		// The half step takes the point's sign. Because C# integer division truncates toward zero,
		// this makes the snap round half away from zero on both sides.
		int halfStep = (negative == 0) ? (step / 2) : (step / -2);
		int snapped = ((scaled + halfStep) / step) * step;
		*pt = snapped;
		int halfScale = (negative == 0) ? (scale / 2) : (scale / -2);
		*pt = (snapped + halfScale) / scale;
	}

	/// <summary>
	/// Returns true at once when adba holds. Otherwise the answer comes from adbb with false.
	/// </summary>
	internal static unsafe bool adbc(ObjectEditorView* self)
	{
		if (!adba(self))
		{
			return adbb(self, false);
		}
		return true;
	}

	internal static unsafe int adbh(ObjectEditorView* self, tagCREATESTRUCTW* cs) => 
		arts((CView*) self, cs);

	internal static unsafe void adbl(ObjectEditorView* self)
	{
	}

	internal static unsafe void adby(ObjectEditorView* self, SDC* pMemDC, SDC* pScreenDC, bool bDrawBg)
	{
	}

	/// <summary>
	/// adoa is read again after adcc. If adcc changes the state to 3, adcd runs in the same call.
	/// </summary>
	internal static unsafe void adcb(ObjectEditorView* self)
	{
		if (adoa(self) == 1)
		{
			adcc(self);
		}
		if (adoa(self) == 3)
		{
			adcd(self);
		}
	}

	/// <summary>
	/// Modifies the caller's point in place, first with arsn and then with apow using 1, and
	/// returns the same pointer.
	/// </summary>
	internal static unsafe CPoint* adcm(ObjectEditorView* self, CPoint* point)
	{
		arsn((CScrollView*) self, point);
		apow((SView*) self, point, 1);
		return point;
	}

	internal static unsafe int adcu(ObjectEditorView* self) => 
		0x1388;

	internal static unsafe void addh(ObjectEditorView* self)
	{
		addl(self, true);
	}

	internal static unsafe void addi(ObjectEditorView* self)
	{
		addl(self, false);
	}

	/// <summary>
	/// adfy runs with false before arpp is called. adfr is the same with true.
	/// </summary>
	internal static unsafe void adfq(ObjectEditorView* self)
	{
		adfy(self, false);
		arpp();
	}

	internal static unsafe void adfr(ObjectEditorView* self)
	{
		adfy(self, true);
		arpp();
	}

	/// <summary>
	/// Each of these three handlers opens aczj in a different fixed start mode.
	/// </summary>
	internal static unsafe void adfs(ObjectEditorView* self)
	{
		aczj(self, FormatOptionsDialog.StartMode.BarCodeProps);
	}

	internal static unsafe void adfw(ObjectEditorView* self)
	{
		aczj(self, FormatOptionsDialog.StartMode.BoxProps);
	}

	internal static unsafe void adfx(ObjectEditorView* self)
	{
		aczj(self, FormatOptionsDialog.StartMode.CircleProps);
	}

	/// <summary>
	/// The seven handlers from here pass values that halve from 3200 down to 50 to adgr. adgs
	/// through adgy pass the same values, in the same order, to adgz with the command UI, so each
	/// command pairs with an update handler that shares its value.
	/// </summary>
	internal static unsafe void adgk(ObjectEditorView* self)
	{
		adgr(self, 0xc80);
	}

	internal static unsafe void adgl(ObjectEditorView* self)
	{
		adgr(self, 0x640);
	}

	internal static unsafe void adgm(ObjectEditorView* self)
	{
		adgr(self, 0x320);
	}

	internal static unsafe void adgn(ObjectEditorView* self)
	{
		adgr(self, 400);
	}

	internal static unsafe void adgo(ObjectEditorView* self)
	{
		adgr(self, 200);
	}

	internal static unsafe void adgp(ObjectEditorView* self)
	{
		adgr(self, 100);
	}

	internal static unsafe void adgq(ObjectEditorView* self)
	{
		adgr(self, 50);
	}

	internal static unsafe void adgs(ObjectEditorView* self, CCmdUI* pCmdUI)
	{
		adgz(self, pCmdUI, 0xc80);
	}

	internal static unsafe void adgt(ObjectEditorView* self, CCmdUI* pCmdUI)
	{
		adgz(self, pCmdUI, 0x640);
	}

	internal static unsafe void adgu(ObjectEditorView* self, CCmdUI* pCmdUI)
	{
		adgz(self, pCmdUI, 0x320);
	}

	internal static unsafe void adgv(ObjectEditorView* self, CCmdUI* pCmdUI)
	{
		adgz(self, pCmdUI, 400);
	}

	internal static unsafe void adgw(ObjectEditorView* self, CCmdUI* pCmdUI)
	{
		adgz(self, pCmdUI, 200);
	}

	internal static unsafe void adgx(ObjectEditorView* self, CCmdUI* pCmdUI)
	{
		adgz(self, pCmdUI, 100);
	}

	internal static unsafe void adgy(ObjectEditorView* self, CCmdUI* pCmdUI)
	{
		adgz(self, pCmdUI, 50);
	}

	internal static unsafe void adhi(ObjectEditorView* self)
	{
		adhj(self, 0L);
	}

	internal static unsafe void adii(ObjectEditorView* self)
	{
		armt(self, true);
	}

	internal static unsafe void adij(ObjectEditorView* self)
	{
		armt(self, false);
	}

	/// <summary>
	/// Calls adbn, then artk on the base view, and reports the exception only after both.
	/// </summary>
	internal static unsafe void adkq(ObjectEditorView* self, CException* e)
	{
		adbn(self);
		artk((SView*) self);
		ReportStdException(e);
	}

	internal static unsafe void adkr(ObjectEditorView* self)
	{
	}

	/// <summary>
	/// These toolbox handlers are fixed stubs that return false, true or 0 without using their
	/// arguments.
	/// </summary>
	internal static unsafe bool adlm(ObjectEditorView* self, SToolboxPaneItem* pItem, CPoint mils, CPoint pt, int nFlag) => 
		false;

	internal static unsafe bool adln(ObjectEditorView* self, SToolboxPaneItem* pItem, ObjectView* pObjectView) => 
		true;

	internal static unsafe int adlp(ObjectEditorView* self, SToolboxPaneItem* pItem, CPoint mils, CPoint pt, int nFlag) => 
		0;

	internal static unsafe int adlq(ObjectEditorView* self, SToolboxPaneItem* pItem, CPoint mils, int nFlag) => 
		0;

	internal static unsafe int adlr(ObjectEditorView* self, SToolboxPaneItem* pItem, CPoint mils, CPoint pt, int nFlag, bool bPrinterDependent) => 
		0;

	internal static unsafe int adlr(ObjectEditorView* self, ATL.cn* path, CPoint mils, CPoint pt, int nFlag, bool bPrinterDependent, bool bSubmit) => 
		0;

	/// <summary>
	/// Both outputs are zeroed first, so any item type without a case leaves them 0 and returns
	/// false. The fifteen types in the first group all map to 0xd3 with object value 2. Each other
	/// listed type gets its own pair.
	/// </summary>
	internal static unsafe bool adlw(ObjectEditorView* self, int itemType, uint* rItemId, int* rObjectId)
	{
		*((int*) rItemId) = 0;
		*((int*) rObjectId) = 0;
		switch (itemType)
		{
			case 1:
			case 2:
			case 3:
			case 4:
			case 8:
			case 13:
			case 15:
			case 0x13:
			case 20:
			case 0x23:
			case 0x26:
			case 0x2e:
			case 0x31:
			case 50:
			case 0x34:
				*((int*) rItemId) = 0xd3;
				*((int*) rObjectId) = 2;
				break;

			case 0x10:
				*((int*) rItemId) = 0x464;
				*((int*) rObjectId) = 0x400000;
				break;

			case 0x15:
				*((int*) rItemId) = 0x81bb;
				*((int*) rObjectId) = 0x80000;
				break;

			case 0x16:
				*((int*) rItemId) = 0x81be;
				*((int*) rObjectId) = 0x10000;
				break;

			case 0x17:
				*((int*) rItemId) = 0x81b5;
				*((int*) rObjectId) = 0x80;
				break;

			case 0x18:
				*((int*) rItemId) = 0x81bf;
				*((int*) rObjectId) = 0x20000;
				break;

			case 0x19:
				*((int*) rItemId) = 0x81b7;
				*((int*) rObjectId) = 0x200;
				break;

			case 0x1a:
				*((int*) rItemId) = 0xdf;
				*((int*) rObjectId) = 0x400;
				break;

			case 0x1b:
				*((int*) rItemId) = 0x81bc;
				*((int*) rObjectId) = 0x100000;
				break;

			case 0x1c:
				*((int*) rItemId) = 0x81b6;
				*((int*) rObjectId) = 0x100;
				break;

			case 30:
				*((int*) rItemId) = 0x81b4;
				*((int*) rObjectId) = 0x40;
				break;

			case 0x1f:
				*((int*) rItemId) = 0x81c1;
				*((int*) rObjectId) = 0x200000;
				break;

			case 0x20:
				*((int*) rItemId) = 0x81df;
				*((int*) rObjectId) = 0x400003;
				break;

			case 40:
				*((int*) rItemId) = 0x81c2;
				*((int*) rObjectId) = 0x80001;
				break;

			case 0x29:
				*((int*) rItemId) = 0x81c4;
				*((int*) rObjectId) = 0x80002;
				break;

			case 0x2a:
				*((int*) rItemId) = 0x81c5;
				*((int*) rObjectId) = 0x80003;
				break;

			case 0x2b:
				*((int*) rItemId) = 0x81c6;
				*((int*) rObjectId) = 0x80004;
				break;

			case 0x2f:
				*((int*) rItemId) = 0x81c9;
				*((int*) rObjectId) = 0x403;
				break;

			default:
				break;
		}
		// Success depends only on the item value. A mapped type always sets a nonzero value, so
		// this is true exactly for the listed cases.
		return *rItemId != 0;
	}

	/// <summary>
	/// Packs four yes/no checks on the view options into bits 1, 2, 4 and 8. For example, when only
	/// the first and third hold, the result is 5. It is 0 when adab returns null.
	/// </summary>
	internal static unsafe int admf(ObjectEditorView* self)
	{
		int num = 0;
		ViewOptionsData* dataPtr = adab(self);
		if (dataPtr != null)
		{
			num = afmo(dataPtr) ? 1 : 0;
			if (afmp(dataPtr))
			{
				num |= 2;
			}
			if (afmq(dataPtr))
			{
				num |= 4;
			}
			if (afmr(dataPtr))
			{
				num |= 8;
			}
		}
		return num;
	}

	internal static unsafe bool adne(ObjectEditorView* self, CRgn* rgn) => 
		false;

	internal static unsafe int adnu(ObjectEditorView* self) => 
		0;

	internal static unsafe int adnv(ObjectEditorView* self, CDC* pDC) => 
		1;

	internal static unsafe bool adnx(ObjectEditorView* self) => 
		false;

	internal static unsafe void adof(ObjectEditorView* self)
	{
	}

	internal static unsafe ObjectData* adok(ObjectEditorView* self, ObjectData* pObjData) => 
		null;

	internal static unsafe bool adol(ObjectEditorView* self, ObjectData* pObjData, ObjectDataList* objects) => 
		false;

	internal static unsafe bool adom(ObjectEditorView* self, ObjectData* pObjData, ObjectDataList* contents) => 
		false;
}
