/*
 * Checks GetMultiplicator: a known unit pair gives its factor in either order, as 0.01 for cm to m
 * and 10 for cm to mm, and an unmatched pair gives 1.
 */
using QuickCalc;
using Xunit;

namespace QuickCalc.Tests
{
    public class CalcHelperTests
    {
        [Fact]
        public void GetMultiplicator_FindsPairsInBothDirectionsAndPassesOthersThrough()
        {
            Assert.Equal(100, CalcHelper.GetMultiplicator("M²", "dm2"));
            Assert.Equal(0.01, CalcHelper.GetMultiplicator("cm", "m"), 10);
            Assert.Equal(10, CalcHelper.GetMultiplicator("cm", "mm"), 10);
            Assert.Equal(1, CalcHelper.GetMultiplicator("cm", "m2"));
        }
    }
}
