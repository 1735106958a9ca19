using Xunit;

public unsafe class NativeBaseTests
{
    [Fact]
    public void AtlStringAssignCompareAndFree()
    {
        var s = (ATL.cn*)Module1.@new(8);
        Assert.True(Module1.anpf((ATL.eu*)s));
        fixed (char* p = "Hello") Module1.anjc(s, p);
        Assert.Equal(5, Module1.anjr((ATL.eu*)s));
        fixed (char* p = "Hello") Assert.Equal(0, Module1.anly(s, p));
        fixed (char* p = "World") Assert.NotEqual(0, Module1.anly(s, p));
        Module1.anjc(s, null);
        Assert.True(Module1.IsEmpty((ATL.CSimpleString*)s));
        Module1.anjs(s);
        Module1.delete(s, 8);
    }
}
