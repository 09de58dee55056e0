/*
 * Checks that the generated resources load: a string equal to its key and a 16-pixel-wide image.
 */
using QuickCalc.Properties;
using Xunit;

namespace QuickCalc.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void StringsAndImagesLoad()
        {
            Assert.Equal("Title_Info", Resources.Title_Info);
            using (var image = Resources.arrow_down_16x16)
                Assert.Equal(16, image.Width);
        }
    }
}
