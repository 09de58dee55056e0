using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using Telerik.WinControls.UI;

namespace QuickCalc
{
    /// <summary>
    /// A base form that loads its tooltips and restores the saved bounds on load, then saves them
    /// on close. Bounds are stored as JSON in one setting, keyed by form Name, so forms sharing a
    /// Name overwrite each other.
    /// </summary>
    public class QCRadForm : RadForm
    {
        private WindowRestorer formRestorer;
        public QCRadForm()
        {
            //Do nothing
        }

        /// <summary>
        /// The restorer must exist before it is used. OnMove and OnResizeEnd can fire earlier and
        /// skip tracking through the null checks.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //Load the tooltips for the form
            this.LoadToolTips();

            InitRestorer();

            //Restore the window position/size
            formRestorer?.Restore();
        }

        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            //Save the window position
            SaveRestorer();
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            formRestorer?.TrackWindow();
        }

        protected override void OnResizeEnd(EventArgs e)
        {
            base.OnResizeEnd(e);
            formRestorer?.TrackWindow();
        }

        private void InitRestorer()
        {
            //Get the dictionary of position/size values
            Dictionary<string, Rectangle> dictPositions;

            // An empty or null setting deserializes to null, which falls back to an empty
            // rectangle.
            dictPositions = JsonConvert.DeserializeObject<Dictionary<string, Rectangle>>(Properties.QuickCalcSettings.Default.WindowPositions);

            //Start with an empty rectangle
            Rectangle rect = new Rectangle();

            //If the dictionary isn't null, find our form and get the position
            if (dictPositions != null && dictPositions.ContainsKey(Name))
            {
                rect = dictPositions[Name];
            }

            //Create the restorer
            formRestorer = new WindowRestorer(this, rect, System.Windows.Forms.FormWindowState.Normal);
        }

        /// <summary>
        /// Re-reads the setting before writing, so entries saved by other forms since this one
        /// loaded are kept. Only this form's key changes.
        /// </summary>
        private void SaveRestorer()
        {
            //Get the dictionary of position/size values
            Dictionary<string, Rectangle> dictPositions;

            dictPositions = JsonConvert.DeserializeObject<Dictionary<string, Rectangle>>(Properties.QuickCalcSettings.Default.WindowPositions);

            //If the dictionary is null initialize it
            if (dictPositions == null)
                dictPositions = new Dictionary<string, Rectangle>();

            //Add/Update our form's position and size
            dictPositions[Name] = formRestorer.WindowPosition;

            //Save the data
            Properties.QuickCalcSettings.Default.WindowPositions = JsonConvert.SerializeObject(dictPositions);
            Properties.QuickCalcSettings.Default.Save();
        }
    }
}
