/*
 * Checks that a saved window position is read back by a separately loaded settings object and that
 * the connection string still matches the one read before the save.
 */
using System.Drawing;
using QuickCalc.Properties;
using Xunit;

namespace QuickCalc.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SavedSettingIsReadBackByNewInstanceAndDefaultsSurvive()
        {
            var settings = QuickCalcSettings.Default;
            var oldPosition = settings.MainFormPosition;
            var connectionString = settings.DbConnectionString;
            try
            {
                settings.MainFormPosition = new Rectangle(10, 20, 300, 200);
                settings.Save();

                var reloaded = MainFormFixture.SavedSettings();
                Assert.Equal(new Rectangle(10, 20, 300, 200), reloaded.MainFormPosition);
                Assert.Equal(connectionString, reloaded.DbConnectionString);
            }
            finally
            {
                // The old position is saved back in finally, so a failing assert does not leave
                // the test's rectangle in the stored settings.
                settings.MainFormPosition = oldPosition;
                settings.Save();
            }
        }
    }
}
