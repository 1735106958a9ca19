/*
 * Exercises the shape, object-data, table, GDI+ and editor-view entry points of Module1 directly
 * through unmanaged pointers. Every native object is allocated with Module1.@new and released with
 * Module1.delete. Each test pins concrete input-to-output pairs, so a changed expected value means
 * changed behaviour rather than a broken setup. The table and GDI+ tests read static collections
 * on Module1 that persist across tests, so they clean up or compare counts instead of relying on
 * empty contents.
 */
using Xunit;

public unsafe class Module1ShapesAndEditorViewTests
{
    [Fact]
    public void LineEndPointGeometry()
    {
        // The third argument behaves as thousandths of a degree, with 90000 a quarter turn. acjt
        // moves from centre minus radius at 0 to centre plus radius at 180000, and acjv runs the
        // opposite way.
        Assert.Equal(new[] { 900, 1000, 1100 }, new[] { Module1.acjt(1000, 100, 0), Module1.acjt(1000, 100, 90000), Module1.acjt(1000, 100, 180000) });
        Assert.Equal(new[] { 1100, 1000, 900 }, new[] { Module1.acjv(1000, 100, 0), Module1.acjv(1000, 100, 90000), Module1.acjv(1000, 100, 180000) });
        // acju and acjw vary with the sine instead. acju reaches 1100 at 90000 and 900 at 270000,
        // while acjw falls to 900 at 90000 and gives 950 at 30000, half the radius below centre.
        Assert.Equal(new[] { 1000, 1100, 1000, 900 }, new[] { Module1.acju(1000, 100, 0), Module1.acju(1000, 100, 90000), Module1.acju(1000, 100, 180000), Module1.acju(1000, 100, 270000) });
        Assert.Equal(new[] { 1000, 900, 950 }, new[] { Module1.acjw(1000, 100, 0), Module1.acjw(1000, 100, 90000), Module1.acjw(1000, 100, 30000) });
        // At 120000 the exact offset is 50, yet acjt gives 1049 while acjv gives 950, so these two
        // lines pin the rounding of each function.
        Assert.Equal(1049, Module1.acjt(1000, 100, 120000));
        Assert.Equal(950, Module1.acjv(1000, 100, 120000));
    }

    [Fact]
    public void ShapeCatalogue()
    {
        var p = (ShapeParameters*)Module1.@new((ulong)sizeof(ShapeParameters));
        // A stale value is planted first to prove that acnd overwrites the slot rather than
        // leaving it alone.
        p->Value[0] = 9;
        Module1.acnd(2, p);
        Assert.Equal((0f, 5f, 3f, 100f), (p->Value[0], p->Value[6], p->Min[6], p->Max[6]));
        Module1.acnd(5, p);
        // Kind 5 resets slot 6, which kind 2 had set to 5, so earlier kinds leave nothing behind.
        Assert.Equal((0f, -90f, 0f, 360f), (p->Value[6], p->Value[10], p->Value[11], p->Max[11]));
        p->Value[14] = 3;
        Module1.acnd(0x10, p);
        // Kind 0x10 clears the planted 3 in slot 14 and leaves its minimum at 0.
        Assert.Equal((0f, 0f, 0f), (p->Value[14], p->Value[10], p->Min[14]));
        Module1.delete(p);
        // acne maps indices to fixed identifiers, and indices 10 and 11 share one, so the mapping
        // is not one-to-one.
        Assert.Equal(new[] { 0x85c8, 0x85cc, 0x85cc, 0x85de, 0x12b6 }, new[] { Module1.acne(0), Module1.acne(10), Module1.acne(11), Module1.acne(19), Module1.acne(23) });
        // A name acnu does not recognise yields -1.
        fixed (char* n = "Ellipse") Assert.Equal(-1, Module1.acnu(n));
    }

    [Fact]
    public void ObjectDataFactoriesConstantsHelpIdsAndOffsets()
    {
        var box = Module1.aces();
        var circle = (CircleData*)Module1.achf();
        var line = (LineData*)Module1.acjh();
        var shape = (ShapeData*)Module1.acmt();
        Assert.True(box != null && circle != null && line != null && shape != null);
        var copy = Module1.acny(shape);
        // acny returns a new allocation rather than the pointer it was given, so the copy gets its
        // own delete at the end.
        Assert.True(copy != null && copy != (ObjectData*)shape);
        Assert.True(Module1.acet() == Module1.acmu());
        Assert.Equal((3, 8, 0x1bda, 5u), (Module1.acfu((BoxData*)box), Module1.acfy((BoxData*)box), Module1.acgc((BoxData*)box), Module1.acha((BoxData*)box)));
        Assert.Equal((4, 0x8000, 12u, 13, 0x1bd9, 1, 0x12b6, 18u), (Module1.acia(circle), Module1.acii(circle), Module1.aciy(circle), Module1.acle(line), Module1.aclr(line), Module1.acna(shape), Module1.acob(shape), Module1.acot(shape)));
        Assert.Equal((ObjectData.SizeSupport)0xff, Module1.acow(shape));

        ((ObjectData*)box)->HelpId = 1234;
        // The box reads its help id from the HelpId field, while circle and shape return fixed
        // values.
        Assert.Equal(1234, Module1.acfe((BoxData*)box));
        Assert.Equal(0x1575c, Module1.aciz(circle));
        Assert.Equal(0x159be, Module1.acou(shape));
        ((ObjectData*)box)->aqwq = ((ObjectData*)circle)->aqwq = ((ObjectData*)line)->aqwq = ((ObjectData*)shape)->aqwq = true;
        // Once aqwq is set, all four kinds return the same identifier, and the box's stored 1234
        // is overridden.
        Assert.Equal(new[] { 0x15a7c, 0x15a7c, 0x15a7c, 0x15a7c }, new[] { Module1.acfe((BoxData*)box), Module1.aciz(circle), Module1.ackh(line), Module1.acou(shape) });

        // The values written by ackz and acla come back unchanged through the shared ObjectData
        // getters aqxy and aqxz, including a negative one.
        Module1.ackz(line, 250);
        Module1.acla(line, -40);
        Assert.Equal((250, -40), (Module1.aqxy((ObjectData*)line), Module1.aqxz((ObjectData*)line)));
        foreach (var o in new void*[] { box, circle, line, shape, copy }) Module1.delete(o);
    }

    [Fact]
    public void TableJointLineWidth()
    {
        var view = (TableView*)Module1.@new(8);
        var thin = (LineStyleData*)Module1.@new(8);
        var wide = (LineStyleData*)Module1.@new(8);
        thin->Width = 5; wide->Width = 9;
        try
        {
            // Keys combine the view pointer with two indices, so a row line at (1, 2) and a column
            // line at (2, 1) both meet the joint (2, 2).
            Module1.tableRowLines[((System.IntPtr)view, 1, 2)] = (System.IntPtr)thin;
            Module1.tableColumnLines[((System.IntPtr)view, 2, 1)] = (System.IntPtr)wide;
            // Each reading is half the neighbouring width rounded down: 5 gives 2 and 9 gives 4.
            Assert.Equal((2, 4), (Module1.acvb(view, 2, 2), Module1.acvg(view, 2, 2)));
            Module1.tableRowLines[((System.IntPtr)view, 2, 2)] = (System.IntPtr)wide;
            // With a row line at (2, 2) itself, both readings drop to 0.
            Assert.Equal((0, 0), (Module1.acvb(view, 2, 2), Module1.acvg(view, 2, 2)));
        }
        finally
        {
            // The dictionaries are static, so clearing them in finally stops entries leaking into
            // other tests even when an assertion fails.
            Module1.tableRowLines.Clear(); Module1.tableColumnLines.Clear();
            Module1.delete(view); Module1.delete(thin); Module1.delete(wide);
        }
    }

    [Fact]
    public void GdiPlusLifetime()
    {
        var pen = (Gdiplus.Pen*)Module1.@new(8);
        *(long*)pen = 0x5150;
        // The first eight bytes act as a marker, and acqp records the pen's marker in gdipDeleted
        // when it releases the pen.
        Module1.acqp(pen);
        Assert.Contains(0x5150L, Module1.gdipDeleted);
        var holder = (std.wp*)Module1.@new(8);
        var path = (Gdiplus.GraphicsPath*)Module1.@new(8);
        *(long*)path = 0x5151;
        // gdipDeleted keeps growing across tests, so this compares counts instead of contents.
        int before = Module1.gdipDeleted.Count;
        // While the holder's slot does not point at the path, acrw deletes nothing. Once it does,
        // the path's marker is recorded.
        Module1.acrw(holder);
        Assert.Equal(before, Module1.gdipDeleted.Count);
        *(long*)holder = (long)path;
        Module1.acrw(holder);
        Assert.Contains(0x5151L, Module1.gdipDeleted);
        Module1.delete(pen); Module1.delete(holder);
    }

    [Fact]
    public void ObjectEditorView()
    {
        var v = (ObjectEditorView*)Module1.acyx();
        var cmd = (CCmdUI*)Module1.@new(8);
        // adfw and adfx each set StartMode, and the later call replaces the earlier value.
        Module1.adfw(v);
        Assert.Equal(FormatOptionsDialog.StartMode.BoxProps, v->StartMode);
        Module1.adfx(v);
        Assert.Equal(FormatOptionsDialog.StartMode.CircleProps, v->StartMode);
        Module1.adgk(v);
        Assert.Equal(3200, v->Zoom);
        // adgs checks the command at zoom 3200 and clears it at 50, so its state follows the
        // current Zoom.
        Module1.adgs(v, cmd);
        Assert.True(cmd->Checked);
        Module1.adgq(v);
        Assert.Equal(50, v->Zoom);
        Module1.adgs(v, cmd);
        Assert.False(cmd->Checked);
        Module1.adgy(v, cmd);
        Assert.True(cmd->Checked);

        // Each adam call adjusts one element in place while the view settings change between
        // calls. Without snap, 1130 stays. With Snap 1 and Divisions 4, 1130 becomes 1250 and
        // -1130 becomes -1250. With Units 1 and Divisions 1, 1000 becomes 1181. With Units 3, 777
        // stays.
        int[] pts = { 1130, 1130, -1130, 1000, 777 };
        fixed (int* p = pts)
        {
            Module1.adam(v, p);
            v->Snap = 1; v->Divisions = 4;
            Module1.adam(v, p + 1);
            Module1.adam(v, p + 2);
            v->Units = 1; v->Divisions = 1;
            Module1.adam(v, p + 3);
            v->Units = 3;
            Module1.adam(v, p + 4);
        }
        Assert.Equal(new[] { 1130, 1250, -1250, 1181, 777 }, pts);

        uint item; int obj;
        // adlw maps a command to an item and object pair: 1 gives (0xd3, 2) and 0x20 gives
        // (0x81df, 0x400003).
        Assert.True(Module1.adlw(v, 1, &item, &obj));
        Assert.Equal((0xd3u, 2), (item, obj));
        Assert.True(Module1.adlw(v, 0x20, &item, &obj));
        Assert.Equal((0x81dfu, 0x400003), (item, obj));
        // An unknown command returns false and still zeroes both outputs, so callers never read
        // stale values.
        Assert.False(Module1.adlw(v, 5, &item, &obj));
        Assert.Equal((0u, 0), (item, obj));

        // admf returns 0 without Options. afmo with afmr gives 9, and afmo with afmq gives 5.
        Assert.Equal(0, Module1.admf(v));
        var o = (ViewOptionsData*)Module1.@new(8);
        v->Options = o;
        o->afmo = o->afmr = true;
        Assert.Equal(9, Module1.admf(v));
        o->afmr = false; o->afmq = true;
        Assert.Equal(5, Module1.admf(v));
        // acyv stores a third of the system double-click time in idl, so 500 ms yields 166.
        Module1.acyv();
        Assert.Equal((uint)System.Windows.Forms.SystemInformation.DoubleClickTime / 3, Module1.idl);
        Module1.delete(o); Module1.delete(cmd); Module1.delete(v);
    }

    [Fact]
    public void MediaHandlingPageAndLineStylePanel()
    {
        var page = (MediaHandlingPage*)Module1.@new(8);
        // acdp returns the same non-null pointer on repeated calls.
        Assert.True(Module1.acdp(page) != null && Module1.acdp(page) == Module1.acdp(page));
        Assert.False(Module1.acdu(page));
        Assert.Equal(1, Module1.aced(page));
        // accm is reached through the page recast as LineStylePanel and returns 1 for zero
        // arguments.
        Assert.Equal(1L, Module1.accm((LineStylePanel*)page, 0, 0));
        Module1.delete(page);
    }
}
