/*
 * Static helpers that give Telerik ribbon buttons, menu items and buttons a common look: images
 * scaled to 12x12, fixed margins and borders, and centred text. SetSplitButton also makes one
 * drop-down item the split button's visible default and stores that choice in the application
 * settings under the button's name.
 */
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using QuickCalc.Properties;

namespace QuickCalc
{
    internal class UIInitializations
    {
        /// <summary>
        /// A null image keeps the button's existing image, while the margins and border are still
        /// applied.
        /// </summary>
        internal static void SetRibbonButtonWithImageFormat(RadButtonElement bt, Image img = null)
        {
            if (img != null)
            {
                bt.Image = new Bitmap(img, new Size(12, 12));
            }

            bt.ImagePrimitive.Margin = new Padding(5, 0, 0, 0);
            bt.Margin = new Padding(1, 1, 1, 1);
            bt.ShowBorder = true;
        }

        internal static void SetMenuItemWithImageFormat(RadMenuItem mi, Image img)
        {
            mi.Image = new Bitmap(img, new Size(12, 12));
        }

        internal static void SetCenteredButton(RadButton bt)
        {
            // Alignment is set on the control, its button element and its text element, so each
            // layer centres the text.
            bt.TextAlignment = ContentAlignment.MiddleCenter;
            bt.ButtonElement.TextAlignment = ContentAlignment.MiddleCenter;
            bt.ButtonElement.TextElement.Alignment = ContentAlignment.MiddleCenter;
            bt.ButtonElement.TextElement.TextAlignment = ContentAlignment.MiddleCenter;
        }
        internal static void SetSplitButton(RadSplitButton bt, int selCommand = 0)
        {
            // An index at or past the item count leaves the button and settings unchanged; for
            // example, with 3 items, selCommand 3 returns here.
            if (bt.Items.Count <= selCommand)
            {
                return;
            }

            bt.Text = bt.Items[selCommand].Text;
            bt.Image = ((RadMenuItem)(object)bt.Items[selCommand]).Image;
            bt.DefaultItem = bt.Items[selCommand];
            bt.DropDownButtonElement.ToolTipText = bt.Items[selCommand].ToolTipText;

            // Only these button names have a stored setting; any other name updates the button but
            // saves nothing.
            switch (bt.Name)
            {
                case "btRootElementAttributes":
                    Properties.QuickCalcSettings.Default.MainFormRootElementAttributesButtonCurrentCommand = selCommand;
                    break;
                case "btProjectElementEdit":
                    Properties.QuickCalcSettings.Default.MainFormProjectElementEditButtonCurrentCommand = selCommand;
                    break;
                case "btProjectElementAttributes":
                    Properties.QuickCalcSettings.Default.MainFormProjectElementAttributesButtonCurrentCommand = selCommand;
                    break;
                case "btProjectElementPositionAttributes":
                    Properties.QuickCalcSettings.Default.MainFormProjectElementPositionAttributesButtonCurrentCommand = selCommand;
                    break;
                case "btCataloguePositionAttributes":
                    Properties.QuickCalcSettings.Default.MainFormRootPositionAttributesButtonCurrentCommand = selCommand;
                    break;
            }
        }
    }
}
