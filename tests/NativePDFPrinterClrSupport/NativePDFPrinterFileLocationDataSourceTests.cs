/*
 * Checks that the delegate proxy forwards the field-name request to the native data source, which
 * records the event arguments in Module1.pageEvents under its own pointer. After detach, any
 * forwarded call throws ArgumentNullException.
 */
using System;
using NativePDFPrinterClrSupport;
using Xunit;

public unsafe class NativePDFPrinterFileLocationDataSourceTests
{
    [Fact]
    public void FieldNameRequestsReachTheNativeSourceUntilDetach()
    {
        var source = (NativePDFPrinterFileLocationDataSource*)Module1.@new(32);
        var proxy = new NativePDFPrinterFileLocationDataSource.delegate_proxy_type(source);
        proxy.GetDatabaseFieldNames(this, EventArgs.Empty);
        Assert.Same(EventArgs.Empty, Module1.pageEvents[(IntPtr)source]);
        proxy.detach();
        Assert.Throws<ArgumentNullException>(() => proxy.GetNamedDataSources(this, EventArgs.Empty));
        Module1.free(source);
    }
}
