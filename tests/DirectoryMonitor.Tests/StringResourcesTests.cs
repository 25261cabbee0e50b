using Xunit;

public class StringResourcesTests
{
    [Fact]
    public void WithoutItsResourceEachIdShowsAsItsOwnNumber()
    {
        string first = StringResources.GetResourceString(-1661644302);
        string second = StringResources.GetResourceString(-1661644312);

        Assert.Equal("-1661644302", first);
        Assert.NotEqual(first, second);
    }
}
