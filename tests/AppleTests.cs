/*
 * Sorts a list of Apple values holding one null, expecting the null first and the rest ascending
 * by their number: 10, 20, 30.
 */
using System.Collections.Generic;
using Xunit;

public class AppleTests
{
    [Fact]
    public void ApplesSortByPriceWithNullFirst()
    {
        var apples = new List<Apple> { new Apple("red", 30), null, new Apple("green", 10), new Apple("gold", 20) };
        apples.Sort();
        Assert.Null(apples[0]);
        Assert.Equal(new[] { "green", "gold", "red" }, apples.GetRange(1, 3).ConvertAll(a => a.Name));
    }
}
