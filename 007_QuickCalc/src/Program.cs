using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace QuickCalc
{
    static class Program
    {
        /// <summary>
        /// Starts the main window in the language of the settings. A language change or a new
        /// connection that needs a restart closes the window with Globals.RestartRequest set, and
        /// the program is then started again.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string language = Properties.QuickCalcSettings.Default.ApplicationLanguage;
            if (!string.IsNullOrEmpty(language))
            {
                CultureInfo culture;
                try
                {
                    culture = new CultureInfo(language);
                }
                catch (CultureNotFoundException)
                {
                    // "el-EL" is not known everywhere; its language part still gives the culture.
                    culture = CultureInfo.CreateSpecificCulture(language.Substring(0, 2));
                }
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }

            // The message boxes' buttons and the docking windows' menus take their texts from the
            // program's resources.
            Telerik.WinControls.RadMessageLocalizationProvider.CurrentProvider = new ResourceRadMessageLocalizationProvider();
            Telerik.WinControls.UI.Localization.RadDockLocalizationProvider.CurrentProvider = new ResourceDockLocalizationProvider();

            Application.Run(new QuickCalcMainForm());

            if (Globals.RestartRequest)
                Application.Restart();
        }
    }
}
