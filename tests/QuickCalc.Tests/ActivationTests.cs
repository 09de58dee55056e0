/*
 * Checks that constructing the activation object with a serial leaves it unactivated, with the
 * demo version type.
 */
using QCActivation;
using Xunit;

namespace QuickCalc.Tests
{
    public class ActivationTests
    {
        [Fact]
        public void SerialIsRefusedAndTheCopyStaysTheDemo()
        {
            var activation = new QCActivation("QC30-1234-5678-9ABC");

            Assert.False(activation.IsActivated);
            Assert.Equal(QuickCalcVersions.Demo, activation.VersionType);
        }
    }
}
