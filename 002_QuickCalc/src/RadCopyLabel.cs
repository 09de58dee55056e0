/*
 * A label that copies its own text to the clipboard. Any click other than a right click copies at
 * once, while a right click opens a context menu whose single Copy item does the same copy.
 */
using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using QuickCalc.Properties;

namespace QuickCalc
{
    public class RadCopyLabel : RadLabel
    {
        /// <summary>
        /// Built once in the constructor and reused for every right click.
        /// </summary>
        private readonly RadContextMenu cmLabel;

        public RadCopyLabel()
        {
            //Instantiate the context menu with the items for copy
            cmLabel = new RadContextMenu();

            RadMenuItem itmSelectRecords = new RadMenuItem
            {
                Text = Resources.String_Cmd_Copy,
                Image = Resources.copy_16x16,
                ToolTipText = Resources.String_Cmd_Copy_Tooltip
            };
            itmSelectRecords.Click += Itm_Click;
            MouseHover += RadCopyLabel_MouseHover;

            cmLabel.Items.Add(itmSelectRecords);

            MouseClick += RadCopyLabel_MouseClick;

            //Set the backcolor to transparent
            BackColor = System.Drawing.Color.Transparent;
        }

        private void RadCopyLabel_MouseHover(object sender, System.EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void Itm_MouseHover(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void RadCopyLabel_MouseClick(object sender, MouseEventArgs e)
        {
            //If the user right clicked show the menu and exit
            if (e.Button == MouseButtons.Right)
            {
                // The menu opens at the click point in the label's own coordinates, and the return
                // stops a right click from also copying.
                cmLabel.Show(this, e.Location);
                return;
            }

            // Empty text is skipped, so clicking an empty label leaves the clipboard unchanged.
            if (!string.IsNullOrEmpty(Text))
                System.Windows.Forms.Clipboard.SetText(Text);
        }

        private void Itm_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(Text))
                System.Windows.Forms.Clipboard.SetText(Text);
        }
    }
}
