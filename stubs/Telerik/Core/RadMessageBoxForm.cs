// Part of the stand-in for Telerik UI for WinForms (written from the program's calls; no product source was used).
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// The form RadMessageBox shows its messages in: icon, text and a row of buttons whose texts
    /// come from RadMessageLocalizationProvider; the pressed button's DialogResult is the answer.
    /// </summary>
    public class RadMessageBoxForm : RadForm
    {
        private readonly PictureBox picture = new PictureBox { Location = new Point(12, 12), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.CenterImage };
        private readonly Label message = new Label { AutoSize = true, MaximumSize = new Size(420, 0) };

        public RadMessageBoxForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(picture);
            Controls.Add(message);
        }

        private static readonly (MessageBoxButtons Buttons, DialogResult[] Results)[] buttonSets =
        {
            (MessageBoxButtons.OK, new[] { DialogResult.OK }),
            (MessageBoxButtons.OKCancel, new[] { DialogResult.OK, DialogResult.Cancel }),
            (MessageBoxButtons.AbortRetryIgnore, new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore }),
            (MessageBoxButtons.YesNoCancel, new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }),
            (MessageBoxButtons.YesNo, new[] { DialogResult.Yes, DialogResult.No }),
            (MessageBoxButtons.RetryCancel, new[] { DialogResult.Retry, DialogResult.Cancel }),
        };

        internal DialogResult ShowMessage(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, RadMessageIcon icon, MessageBoxDefaultButton defaultButton)
        {
            Text = caption ?? "";
            message.Text = text ?? "";
            Icon systemIcon = icon == RadMessageIcon.Info ? SystemIcons.Information
                : icon == RadMessageIcon.Question ? SystemIcons.Question
                : icon == RadMessageIcon.Exclamation ? SystemIcons.Warning
                : icon == RadMessageIcon.Error ? SystemIcons.Error : null;
            picture.Image = systemIcon?.ToBitmap();
            picture.Visible = systemIcon != null;

            bool hasIcon = systemIcon != null;
            message.Location = new Point(hasIcon ? 56 : 12, hasIcon ? Math.Max(12, 28 - message.PreferredHeight / 2) : 12);
            message.Size = message.PreferredSize;

            DialogResult[] results = buttonSets.First(set => set.Buttons == buttons).Results;
            const int buttonWidth = 80, buttonHeight = 24, gap = 6;
            int rowWidth = results.Length * buttonWidth + (results.Length - 1) * gap;
            int width = Math.Max(Math.Max(message.Right + 12, rowWidth + 24), 200);
            int top = Math.Max(message.Bottom, hasIcon ? picture.Bottom : 0) + 16;
            foreach (RadButton old in Controls.OfType<RadButton>().ToList())
            {
                old.Dispose();
            }
            for (int i = 0; i < results.Length; i++)
            {
                var button = new RadButton
                {
                    Name = "radMessageBoxButton" + results[i],
                    Text = RadMessageLocalizationProvider.CurrentProvider.GetLocalizedString(results[i].ToString()),
                    DialogResult = results[i],
                    Bounds = new Rectangle(width - 12 - rowWidth + i * (buttonWidth + gap), top, buttonWidth, buttonHeight),
                    TabIndex = i,
                };
                Controls.Add(button);
                if (i == Math.Min((int)defaultButton >> 8, results.Length - 1))
                {
                    AcceptButton = button;
                    ActiveControl = button;
                }
                if (results[i] == DialogResult.Cancel || results.Length == 1)
                {
                    CancelButton = button;
                }
            }
            ClientSize = new Size(width, top + buttonHeight + 12);
            if (parent == null)
            {
                StartPosition = FormStartPosition.CenterScreen;
            }
            return ShowDialog(parent);
        }
    }
}
