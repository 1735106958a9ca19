/*
 * Checks that the delegate proxy forwards a query prompt callback to its native
 * DatabaseConfigurationProxy sink, which records the query text in Module1.pageEvents under the
 * sink pointer, and that after detach the same call throws ArgumentNullException.
 */
using System;
using System.Collections.Generic;
using Seagull.Data.Configuration;
using Xunit;

public unsafe class DatabaseConfigurationProxyTests
{
    [Fact]
    public void QueryPromptsReachTheNativeSinkUntilDetach()
    {
        var sink = (DatabaseConfigurationProxy*)Module1.@new(88);
        var proxy = new DatabaseConfigurationProxy.delegate_proxy_type(sink);
        var prompts = new List<FilterVariableInfo>();
        proxy.OnPromptQueryPrompts(IntPtr.Zero, "SELECT 1", ref prompts);
        Assert.Equal("SELECT 1", Module1.pageEvents[(IntPtr)sink]);
        proxy.detach();
        Assert.Throws<ArgumentNullException>(() => proxy.OnPromptQueryPrompts(IntPtr.Zero, "SELECT 1", ref prompts));
        Module1.free(sink);
    }
}
