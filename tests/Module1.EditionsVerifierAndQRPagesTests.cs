/*
 * Checks a mixed set of Module1 routines that work on raw blocks from Module1.@new. They cover
 * record and option factories, edition and trial checks, slots holding managed verifier objects,
 * workspace drawing recorded in drawnPasses, property pages and dialogs, barcode and QR code
 * pages, and a checked memory move. Tests that change Module1 statics, the clipboard or the thread
 * culture restore them in finally blocks, since that state is shared between tests.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Seagull.License;
using Xunit;

public unsafe class Module1EditionsVerifierAndQRPagesTests
{
    [Fact]
    public void TableRecordAndViewOptionsFactories()
    {
        // aevu and aflp each return a distinct block; the record's first eight bytes start at
        // zero.
        var record = Module1.aevu();
        var options = Module1.aflp();
        Assert.True(record != null && options != null && record != options);
        Assert.Equal(0L, *(long*)record);
        // aevv and aflq return the same pointer.
        Assert.True(Module1.aevv() == Module1.aflq());
        Module1.delete(record, 584);
        Module1.delete(options, 176);
    }

    [Fact]
    public void EditionAndTrialChecksAnswerNoLicenceNoTrial()
    {
        var features = (CUIntArray*)Module1.@new((ulong)sizeof(CUIntArray));
        // Without a licence, afqf is false. afqg is false for an empty feature array and turns
        // true once two entries are stored.
        Assert.False(Module1.afqf());
        Assert.False(Module1.afqg(features));
        features->m_pData = (uint*)Module1.@new(8);
        features->m_pData[0] = 1; features->m_pData[1] = 2; features->m_nSize = 2;
        Assert.True(Module1.afqg(features));
        var id = (FeatureId)1;
        // With no licence, afqk returns -1 and every edition and trial query answers false; afql
        // is still false after the afqp call.
        Assert.Equal((EditionLevel)(-1), Module1.afqk(id));
        Assert.False(Module1.afql(id));
        Assert.False(Module1.afqm(id));
        Assert.False(Module1.afqq(id));
        var name = (ATL.cn*)Module1.@new(8);
        // anjc fills name from the text, and anjs releases it before the block is deleted.
        fixed (char* t = "Name") Module1.anjc(name, t);
        Assert.False(Module1.afqp(id, (EditionLevel)3, name, name, name));
        Assert.False(Module1.afql(id));
        Module1.anjs(name); Module1.delete(name);
        Module1.delete(features->m_pData); Module1.delete(features);
    }

    [Fact]
    public void VerifierHandleSlotsAndJobArray()
    {
        var zl = (zl*)Module1.@new(8);
        var zm = (zm*)Module1.@new(8);
        // After afjq and afkn prepare the two blocks, afjm reads null.
        Module1.afjq(zl); Module1.afkn(zm);
        Assert.Null(Module1.afjm(zl));
        var driver = new Seagull.VerifierSetup.VerifierDriverPerDocUI();
        var interop = new Seagull.Services.Verifier.Client.VerifierInterop();
        // The getters return the very instances stored, and afjp and afkm then clear both blocks
        // back to zero.
        Module1.afjo(zl, driver); Module1.afkl(zm, interop);
        Assert.Same(driver, Module1.afjn(zl));
        Assert.Same(interop, Module1.afkj(zm));
        Assert.Same(interop, Module1.afkk(zm));
        Module1.afjp(zl); Module1.afkm(zm);
        Assert.Equal(0L, *(long*)zl + *(long*)zm);
        Module1.delete(zl); Module1.delete(zm);

        // aflf returns null for a count of 0. Counts of 511 and 512 each yield an array whose last
        // entry can be written and read back.
        Assert.True(Module1.aflf(null, 0) == null);
        foreach (ulong n in new ulong[] { 511, 512 })
        {
            var jobs = Module1.aflf(null, n);
            jobs[n - 1] = (IVerifierJob*)jobs;
            Assert.True(jobs[n - 1] == jobs);
            Module1.delete(jobs);
        }
        // At eight bytes per pointer, 2^61 entries would need 2^64 bytes, and the test expects
        // OutOfMemoryException.
        Assert.Throws<OutOfMemoryException>(() => { Module1.aflf(null, 1UL << 61); });
    }

    [Fact]
    public void WorkspaceDrawingOnTheDeviceContext()
    {
        var view = (WorkspaceView*)Module1.@new(8);
        var dc = (SDC*)Module1.@new((ulong)sizeof(SDC));
        try
        {
            // A null device context draws nothing. Once aqok is set, afnu records its passes under
            // the context's address.
            Module1.afnu(view, null);
            Assert.Empty(Module1.drawnPasses);
            dc->aqok = 1;
            Module1.afnu(view, dc);
            Assert.Equal(new[] { "afnx", "afof", "afod 1 1 1", "afob 1 1" }, Module1.drawnPasses[(IntPtr)dc]);
            Module1.drawnPasses.Clear();
            // Called on their own, each entry point starts with afof. afnv and afoa pass their
            // three flags to afod, and afnw and afoa end with afob.
            Module1.afnv(view, dc, 0, 1, 0);
            Module1.afnw(view, dc, 1, 0);
            Module1.afoa(view, dc, 0, 0, 1);
            Assert.Equal(new[] { "afof", "afod 0 1 0", "afof", "afob 1 0", "afof", "afod 0 0 1", "afob 0 0" }, Module1.drawnPasses[(IntPtr)dc]);

            // In this state afog returns arthValues[5], afoh follows arsrValues[2] and afoi
            // follows arsrValues[1].
            Module1.arthValues[5] = 0xFFFFFF; Module1.arsrValues[2] = 1; Module1.arsrValues[1] = 0;
            Assert.Equal((0xFFFFFFu, true, false), (Module1.afog(dc), Module1.afoh(dc), Module1.afoi(dc)));
            Module1.arsrValues[2] = 0; Module1.arsrValues[1] = 1;
            Assert.Equal((false, true), (Module1.afoh(dc), Module1.afoi(dc)));
            // Setting aqoj, or ardn instead, overrides the stored values: afog gives 0, afoh true
            // and afoi false.
            dc->aqoj = true;
            Assert.Equal((0u, true, false), (Module1.afog(dc), Module1.afoh(dc), Module1.afoi(dc)));
            dc->aqoj = false; dc->ardn = true;
            Assert.Equal((0u, true, false), (Module1.afog(dc), Module1.afoh(dc), Module1.afoi(dc)));
        }
        finally
        {
            // The dictionaries are static, so they are emptied even when an assertion fails.
            Module1.drawnPasses.Clear(); Module1.arthValues.Clear(); Module1.arsrValues.Clear();
            Module1.delete(view); Module1.delete(dc);
        }
    }

    [Fact]
    public void PropertyPagesAndDialogs()
    {
        // One 64-byte block is reused under each page type in turn.
        var page = Module1.@new(64);
        // aewq gives the same result for a page as for null, and the three factories return
        // non-null even when given null.
        Assert.True(Module1.aewq((TableDataFieldNamePage*)page) == Module1.aewq(null));
        Assert.True(Module1.afcm((SubStringFontDialog*)page) != Module1.affw((TemplatePage*)page));
        Assert.True(Module1.aeyo(null) != null && Module1.afad(null) != null && Module1.afrc(null) != null);
        Assert.Equal((0L, 0L), (Module1.aexr((TableDataFieldNamePage*)page, 0, 0), Module1.afsp((DbFieldNamePage*)page, 0, 0)));
        Assert.Equal((1, 1, 1), (Module1.aezi((ShapePage*)page), Module1.afbo((StockPage*)page), Module1.afsl((DbFieldNamePage*)page, true)));

        var name = (ATL.cn*)Module1.@new(8);
        fixed (char* t = "Parent") Module1.anjc(name, t);
        // affi returns null and leaves name's data pointer null, so the block is deleted without
        // calling anjs.
        Assert.True(Module1.affi((SubStringFontPage*)page, name) == null);
        Assert.True(name->m_pszData == null);
        Module1.delete(name);

        var slot = (TemplateDesignDataEdit**)Module1.@new(8);
        *slot = (TemplateDesignDataEdit*)Module1.@new(576);
        // afir sets the slot to null, and a second call on the emptied slot is accepted.
        Module1.afir(slot);
        Assert.True(*slot == null);
        Module1.afir(slot);
        Module1.delete(slot);
        Module1.delete(page);
    }

    [Fact]
    public void TemplatePagePasteNeedsTheProgramsClipboardFormat()
    {
        // afgu returns 1 only when afgo is set, xcq holds the registered id of the format, and the
        // clipboard holds data in that format.
        var page = (TemplatePage*)Module1.@new(8);
        var format = DataFormats.GetFormat("Module1EditionsVerifierAndQRPagesTests.Template").Id;
        try
        {
            Clipboard.SetData("Module1EditionsVerifierAndQRPagesTests.Template", "x");
            // The data is present, but first afgo and then xcq is still zero, so both calls return
            // 0.
            Assert.Equal(0, Module1.afgu(page));
            page->afgo = 1;
            Assert.Equal(0, Module1.afgu(page));
            Module1.xcq = (uint)format;
            Assert.Equal(1, Module1.afgu(page));
            Clipboard.Clear();
            Assert.Equal(0, Module1.afgu(page));
        }
        finally { Module1.xcq = 0; Module1.delete(page); }
    }

    [Fact]
    public void BarcodePages()
    {
        var tab = (HRCompositeTab*)Module1.@new(8);
        var ids = new[] { BcId.BarCodeId.UccEAN128, BcId.BarCodeId.UccRSS_14, BcId.BarCodeId.UccRSS_14_Truncated, BcId.BarCodeId.UccRSS_Limited };
        // Each UCC type resolves to the page stored under the matching BarCodeId for this tab; the
        // unknown type 99 gives 0.
        foreach (var id in ids) Module1.compositeTabPages[((IntPtr)tab, (int)id)] = (IntPtr)(1000 + (int)id);
        try
        {
            Assert.Equal(new long[] { 1000 + (int)ids[0], 1000 + (int)ids[1], 1000 + (int)ids[2], 1000 + (int)ids[3], 0 }, new[] {
                (long)Module1.agbw(tab, BcEncoderUCC.Type.UccEAN128), (long)Module1.agbw(tab, BcEncoderUCC.Type.UccRSS_14),
                (long)Module1.agbw(tab, BcEncoderUCC.Type.UccRSS_14_Truncated), (long)Module1.agbw(tab, BcEncoderUCC.Type.UccRSS_Limited),
                (long)Module1.agbw(tab, (BcEncoderUCC.Type)99) });
        }
        finally { Module1.compositeTabPages.Clear(); Module1.delete(tab); }

        var page = (BCPage*)Module1.@new(64);
        // Dialog items with these ids are created under the page so their enabled state can be
        // read from Module1.windows.
        var aust = Module1.CreateDialogItem((CWnd*)page, 6253);
        var maxi = Module1.CreateDialogItem((CWnd*)page, 6257);
        var items = new[] { (IntPtr)Module1.CreateDialogItem((CWnd*)page, 511), (IntPtr)Module1.CreateDialogItem((CWnd*)page, 7235), (IntPtr)Module1.CreateDialogItem((CWnd*)page, 512) };
        Module1.afvm((BCAustPostPage*)page);
        page->ahhe = true;
        Module1.aghq((BCMaxicodePage*)page);
        // After afvm and aghq, the first item is enabled and the second disabled. agpo returns 1
        // and disables items 511, 7235 and 512.
        Assert.Equal((true, false), (Module1.windows[(IntPtr)aust].Enabled, Module1.windows[(IntPtr)maxi].Enabled));
        Assert.Equal(1, Module1.agpo((BCGS1QrcodePage*)page));
        Assert.All(items, w => Assert.False(Module1.windows[w].Enabled));
        // Each window is destroyed with anpq before its block is deleted.
        foreach (var w in new[] { (IntPtr)aust, (IntPtr)maxi, items[0], items[1], items[2] }) { Module1.anpq((CWnd*)w); Module1.delete((void*)w); }
        Module1.delete(page);

        var qr = Module1.agis();
        var copy = Module1.agjv((BcIQRcodeData*)qr);
        var encoder = Module1.agjb((BcIQRcodeData*)qr);
        // agjv returns a block distinct from qr, and agjb returns a non-null block of its own.
        Assert.True(qr != null && copy != null && encoder != null && (void*)qr != copy);
        Assert.True(Module1.agit() != null);
        Module1.delete(qr); Module1.delete(copy); Module1.delete(encoder);
    }

    [Fact]
    public void QrCodePageKeepsOnlyEastAsianCodePages()
    {
        var culture = Thread.CurrentThread.CurrentCulture;
        try
        {
            // The Select is lazy, so each culture is set only while ToArray runs, just before its
            // agjt call. Under en-US the passed value 4 comes back unchanged, and each of the
            // three East Asian cultures gives its own value.
            var pages = new[] { "zh-CN", "ko-KR", "zh-TW", "en-US" }.Select(name =>
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
                return Module1.agjt(4);
            });
            Assert.Equal(new ushort[] { 936, 949, 950, 4 }, pages.ToArray());
        }
        finally { Thread.CurrentThread.CurrentCulture = culture; }
    }

    [Fact]
    public void CheckedMemoryMove()
    {
        var src = (byte*)Module1.@new(4);
        var dst = (byte*)Module1.@new(4);
        src[0] = 7; src[3] = 9;
        // Zero sizes with null pointers succeed. A null destination or source returns 22 and also
        // leaves 22 in errno.
        Assert.Equal(0, Module1.afpw(null, 0, null, 0));
        Assert.Equal(22, Module1.afpw(null, 4, src, 4));
        Assert.Equal(22, Module1.afpw(dst, 4, null, 4));
        Assert.Equal(22, *Module1._errno());
        // A destination smaller than the source returns 34, sets errno to 34 and leaves dst[0]
        // reading 0.
        Assert.Equal(34, Module1.afpw(dst, 3, src, 4));
        Assert.Equal((34, 0), (*Module1._errno(), (int)dst[0]));
        // With equal sizes the move succeeds and the first and last bytes arrive.
        Assert.Equal(0, Module1.afpw(dst, 4, src, 4));
        Assert.Equal((7, 9), (dst[0], dst[3]));
        Module1.delete(src); Module1.delete(dst);
    }

    [Fact]
    public void BitmapLoadsByLowWordOfId()
    {
        var bitmap = (CBitmap*)Module1.@new(8);
        var same = (CBitmap*)Module1.@new(8);
        var menu = (CMenu*)Module1.@new(8);
        // Ids 0x10065 and 0x65 yield the same bitmap handle, so only the low 16 bits of the id
        // count. A menu loaded with the same id gets a different handle.
        Assert.Equal((1, 1, 1), (Module1.afiu(bitmap, 0x10065), Module1.afiu(same, 0x65), Module1.LoadMenu(menu, 0x65)));
        Assert.True(*(IntPtr*)bitmap != IntPtr.Zero && *(IntPtr*)bitmap == *(IntPtr*)same && *(IntPtr*)bitmap != menu->m_hMenu);
        Module1.delete(bitmap); Module1.delete(same); Module1.delete(menu);
    }
}
