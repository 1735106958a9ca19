/*
 * Drives the delegate proxies of three native property pages. Each proxy forwards managed events
 * to the page it was built with, and the page records what it received in Module1.pageEvents keyed
 * by its pointer. After detach, further calls throw ArgumentNullException.
 */
using System;
using Xunit;

public unsafe class ProprietaryEditorControlsTests
{
    [Fact]
    public void AnEventReachesItsNativePageUntilDetach()
    {
        var page = (TableDataPage*)Module1.@new(744);
        var proxy = new TableDataPage.delegate_proxy_type(page);
        var args = new BarTender.Managed.TableDataEventArgs();
        proxy.OnPropertiesChanged(this, args);
        Assert.Same(args, Module1.pageEvents[(IntPtr)page]);
        proxy.detach();
        Assert.Throws<ArgumentNullException>(() => proxy.OnPropertiesChanged(this, args));
        Module1.free(page);
    }

    [Fact]
    public void ColumnSelectedRefreshesNothingWithoutAnEditorView()
    {
        var page = (DataEntryColumnPage*)Module1.@new(776);
        var proxy = new DataEntryColumnPage.delegate_proxy_type(page);
        proxy.OnColumnSelected(this, new Seagull.Forms.Controls.RecordPickerColumnInfo());
        // A freshly allocated page has no editor view, so the handler returns without recording
        // anything.
        Assert.False(Module1.pageEvents.ContainsKey((IntPtr)page));
        proxy.detach();
        Assert.Throws<ArgumentNullException>(() => proxy.OnColumnSelected(this, null));
        Module1.free(page);
    }

    [Fact]
    public void AReturningHandlerHandsTheNativeAnswerBack()
    {
        var page = (DataSourceDataTypePage*)Module1.@new(880);
        var proxy = new DataSourceDataTypePage.delegate_proxy_type(page);
        // The proxy returns the native handler's answer, false, while the page still records the
        // true it was passed.
        Assert.False(proxy.OnDataTypePropertyChanged(this, true));
        Assert.Equal(true, Module1.pageEvents[(IntPtr)page]);
        Module1.free(page);
    }
}
