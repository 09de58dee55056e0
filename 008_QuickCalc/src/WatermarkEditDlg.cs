/*
 * Edits the watermark definition that the application settings hold as XML, in a Telerik dialog.
 * The constructor builds the controls, turns the stored definition into a WaterMark and copies its
 * fields into the controls. OK copies the control values back, serializes the WaterMark and saves
 * the settings. The mode radios enable either the text group or the picture group, and the
 * picture-mode radios set how the preview box fits the image. The chosen font skips the controls
 * and is written straight into the WaterMark when the font dialog closes with OK.
 */
namespace QuickCalc
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;

    #endregion

    public class WatermarkEditDlg : RadForm
    {
        #region Class data members

        /// <summary>
        /// Holds the watermark being edited. The constructor, the font dialog handler and the OK
        /// handler all read or write it.
        /// </summary>
        private WaterMark _waterMark;

        #endregion

        #region Component designer

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private RadGroupBox gbGeneral;
        private RadRadioButton rbText;
        private RadRadioButton rbPicture;
        private RadRadioButton rbPositionFront;
        private RadRadioButton rbPositionBehind;
        private RadCheckBox cbPrintOnLastPage;
        private RadCheckBox cbPrintOnFirstPage;
        /// <summary>
        /// InitializeComponent limits this spinner to at most 1, stepping by 0.1: the decimal scale
        /// byte 1 in 65536 turns the mantissa 1 into 0.1.
        /// </summary>
        private RadSpinEditor seOpacity;
        private RadLabel lOpacity;
        private RadGroupBox gbText;
        private RadButton btTextFont;
        private RadTextBoxControl tbText;
        private RadGroupBox gbPicture;
        private RadButton btOK;
        private RadRadioButton rbPicStretch;
        private RadRadioButton rbPicScale;
        private RadRadioButton rbTextDiagonal;
        private RadRadioButton rbPicNormal;
        private RadRadioButton rbTextVertical;
        private RadRadioButton rbTextHorizontal;
        private RadButton btChoosePicture;
        private RadTextBoxControl tbPicturePath;
        private PictureBox pbPicture;
        private RadButton btCancel;
        private RadColorBox cbTextColor;

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WatermarkEditDlg));
            this.gbGeneral = new Telerik.WinControls.UI.RadGroupBox();
            this.rbPositionFront = new Telerik.WinControls.UI.RadRadioButton();
            this.rbPositionBehind = new Telerik.WinControls.UI.RadRadioButton();
            this.cbPrintOnLastPage = new Telerik.WinControls.UI.RadCheckBox();
            this.cbPrintOnFirstPage = new Telerik.WinControls.UI.RadCheckBox();
            this.seOpacity = new Telerik.WinControls.UI.RadSpinEditor();
            this.lOpacity = new Telerik.WinControls.UI.RadLabel();
            this.rbPicture = new Telerik.WinControls.UI.RadRadioButton();
            this.rbText = new Telerik.WinControls.UI.RadRadioButton();
            this.gbText = new Telerik.WinControls.UI.RadGroupBox();
            this.cbTextColor = new Telerik.WinControls.UI.RadColorBox();
            this.rbTextDiagonal = new Telerik.WinControls.UI.RadRadioButton();
            this.rbTextVertical = new Telerik.WinControls.UI.RadRadioButton();
            this.rbTextHorizontal = new Telerik.WinControls.UI.RadRadioButton();
            this.btTextFont = new Telerik.WinControls.UI.RadButton();
            this.tbText = new Telerik.WinControls.UI.RadTextBoxControl();
            this.gbPicture = new Telerik.WinControls.UI.RadGroupBox();
            this.btChoosePicture = new Telerik.WinControls.UI.RadButton();
            this.tbPicturePath = new Telerik.WinControls.UI.RadTextBoxControl();
            this.pbPicture = new System.Windows.Forms.PictureBox();
            this.rbPicScale = new Telerik.WinControls.UI.RadRadioButton();
            this.rbPicStretch = new Telerik.WinControls.UI.RadRadioButton();
            this.rbPicNormal = new Telerik.WinControls.UI.RadRadioButton();
            this.btOK = new Telerik.WinControls.UI.RadButton();
            this.btCancel = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.gbGeneral)).BeginInit();
            this.gbGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbPositionFront)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPositionBehind)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrintOnLastPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrintOnFirstPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lOpacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbText)).BeginInit();
            this.gbText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbTextColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbTextDiagonal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbTextVertical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbTextHorizontal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btTextFont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbPicture)).BeginInit();
            this.gbPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btChoosePicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPicturePath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPicScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPicStretch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPicNormal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gbGeneral
            // 
            this.gbGeneral.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbGeneral, "gbGeneral");
            this.gbGeneral.Controls.Add(this.rbPositionFront);
            this.gbGeneral.Controls.Add(this.rbPositionBehind);
            this.gbGeneral.Controls.Add(this.cbPrintOnLastPage);
            this.gbGeneral.Controls.Add(this.cbPrintOnFirstPage);
            this.gbGeneral.Controls.Add(this.seOpacity);
            this.gbGeneral.Controls.Add(this.lOpacity);
            this.gbGeneral.Name = "gbGeneral";
            // 
            // rbPositionFront
            // 
            resources.ApplyResources(this.rbPositionFront, "rbPositionFront");
            this.rbPositionFront.Name = "rbPositionFront";
            this.rbPositionFront.TabStop = false;
            // 
            // rbPositionBehind
            // 
            this.rbPositionBehind.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.rbPositionBehind, "rbPositionBehind");
            this.rbPositionBehind.Name = "rbPositionBehind";
            this.rbPositionBehind.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // cbPrintOnLastPage
            // 
            resources.ApplyResources(this.cbPrintOnLastPage, "cbPrintOnLastPage");
            this.cbPrintOnLastPage.Name = "cbPrintOnLastPage";
            // 
            // cbPrintOnFirstPage
            // 
            resources.ApplyResources(this.cbPrintOnFirstPage, "cbPrintOnFirstPage");
            this.cbPrintOnFirstPage.Name = "cbPrintOnFirstPage";
            // 
            // seOpacity
            // 
            resources.ApplyResources(this.seOpacity, "seOpacity");
            this.seOpacity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.seOpacity.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seOpacity.Name = "seOpacity";
            this.seOpacity.TabStop = false;
            // 
            // lOpacity
            // 
            resources.ApplyResources(this.lOpacity, "lOpacity");
            this.lOpacity.Name = "lOpacity";
            // 
            // rbPicture
            // 
            resources.ApplyResources(this.rbPicture, "rbPicture");
            this.rbPicture.Name = "rbPicture";
            this.rbPicture.TabStop = false;
            this.rbPicture.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.ToogleMode);
            // 
            // rbText
            // 
            this.rbText.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.rbText, "rbText");
            this.rbText.Name = "rbText";
            this.rbText.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.rbText.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.ToogleMode);
            // 
            // gbText
            // 
            this.gbText.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbText, "gbText");
            this.gbText.Controls.Add(this.cbTextColor);
            this.gbText.Controls.Add(this.rbTextDiagonal);
            this.gbText.Controls.Add(this.rbTextVertical);
            this.gbText.Controls.Add(this.rbTextHorizontal);
            this.gbText.Controls.Add(this.btTextFont);
            this.gbText.Controls.Add(this.tbText);
            this.gbText.Name = "gbText";
            // 
            // cbTextColor
            // 
            resources.ApplyResources(this.cbTextColor, "cbTextColor");
            this.cbTextColor.Name = "cbTextColor";
            // 
            // rbTextDiagonal
            // 
            resources.ApplyResources(this.rbTextDiagonal, "rbTextDiagonal");
            this.rbTextDiagonal.Name = "rbTextDiagonal";
            this.rbTextDiagonal.TabStop = false;
            // 
            // rbTextVertical
            // 
            resources.ApplyResources(this.rbTextVertical, "rbTextVertical");
            this.rbTextVertical.Name = "rbTextVertical";
            this.rbTextVertical.TabStop = false;
            // 
            // rbTextHorizontal
            // 
            this.rbTextHorizontal.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.rbTextHorizontal, "rbTextHorizontal");
            this.rbTextHorizontal.Name = "rbTextHorizontal";
            this.rbTextHorizontal.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            // 
            // btTextFont
            // 
            resources.ApplyResources(this.btTextFont, "btTextFont");
            this.btTextFont.Name = "btTextFont";
            this.btTextFont.Click += new System.EventHandler(this.btTextFont_Click);
            // 
            // tbText
            // 
            resources.ApplyResources(this.tbText, "tbText");
            this.tbText.Name = "tbText";
            // 
            // gbPicture
            // 
            this.gbPicture.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this.gbPicture, "gbPicture");
            this.gbPicture.Controls.Add(this.btChoosePicture);
            this.gbPicture.Controls.Add(this.tbPicturePath);
            this.gbPicture.Controls.Add(this.pbPicture);
            this.gbPicture.Controls.Add(this.rbPicScale);
            this.gbPicture.Controls.Add(this.rbPicStretch);
            this.gbPicture.Controls.Add(this.rbPicNormal);
            this.gbPicture.Name = "gbPicture";
            // 
            // btChoosePicture
            // 
            resources.ApplyResources(this.btChoosePicture, "btChoosePicture");
            this.btChoosePicture.Name = "btChoosePicture";
            this.btChoosePicture.Click += new System.EventHandler(this.btChoosePicture_Click);
            // 
            // tbPicturePath
            // 
            resources.ApplyResources(this.tbPicturePath, "tbPicturePath");
            this.tbPicturePath.Name = "tbPicturePath";
            // 
            // pbPicture
            // 
            resources.ApplyResources(this.pbPicture, "pbPicture");
            this.pbPicture.Name = "pbPicture";
            this.pbPicture.TabStop = false;
            // 
            // rbPicScale
            // 
            resources.ApplyResources(this.rbPicScale, "rbPicScale");
            this.rbPicScale.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rbPicScale.Name = "rbPicScale";
            this.rbPicScale.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.rbPicScale.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbPicMode_ToggleStateChanged);
            // 
            // rbPicStretch
            // 
            resources.ApplyResources(this.rbPicStretch, "rbPicStretch");
            this.rbPicStretch.Name = "rbPicStretch";
            this.rbPicStretch.TabStop = false;
            this.rbPicStretch.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbPicMode_ToggleStateChanged);
            // 
            // rbPicNormal
            // 
            resources.ApplyResources(this.rbPicNormal, "rbPicNormal");
            this.rbPicNormal.Name = "rbPicNormal";
            this.rbPicNormal.TabStop = false;
            this.rbPicNormal.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.rbPicMode_ToggleStateChanged);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btOK.Name = "btOK";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            // 
            // WatermarkEditDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.rbText);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.rbPicture);
            this.Controls.Add(this.gbPicture);
            this.Controls.Add(this.gbText);
            this.Controls.Add(this.gbGeneral);
            this.Name = "WatermarkEditDlg";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            ((System.ComponentModel.ISupportInitialize)(this.gbGeneral)).EndInit();
            this.gbGeneral.ResumeLayout(false);
            this.gbGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbPositionFront)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPositionBehind)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrintOnLastPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrintOnFirstPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lOpacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbText)).EndInit();
            this.gbText.ResumeLayout(false);
            this.gbText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbTextColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbTextDiagonal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbTextVertical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbTextHorizontal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btTextFont)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbPicture)).EndInit();
            this.gbPicture.ResumeLayout(false);
            this.gbPicture.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btChoosePicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbPicturePath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPicScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPicStretch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPicNormal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Construction

        /// <summary>
        /// InitializeComponent must run first, because every later step reads or sets the controls
        /// it creates.
        /// </summary>
        public WatermarkEditDlg()
        {
            this.InitializeComponent();
            this.LoadToolTips(false);

            _waterMark = new WaterMark(Properties.QuickCalcSettings.Default.WatermarkDefinition);
            SetValuesFromWatermark();
        }

        /// <summary>
        /// Handles both rbText and rbPicture. One switch can raise it twice, once per radio, and
        /// each call reads both states, so the groups end up matching whichever radio is checked.
        /// </summary>
        private void ToogleMode(object sender, StateChangedEventArgs args)
        {
            gbPicture.Enabled = rbPicture.IsChecked;
            gbText.Enabled = rbText.IsChecked;
        }

        #endregion

        #region Values transmission

        /// <summary>
        /// Copies each WaterMark field into its control. Setting rbText and rbPicture fires
        /// ToogleMode, so the group enabling follows the stored mode.
        /// </summary>
        private void SetValuesFromWatermark()
        {
            seOpacity.Value = _waterMark.Opacity;

            cbPrintOnFirstPage.Checked = _waterMark.PrintOnFirstPage;
            cbPrintOnLastPage.Checked = _waterMark.PrintOnLastPage;

            rbPositionBehind.IsChecked = _waterMark.PositionBehind;
            rbPositionFront.IsChecked = _waterMark.PositionFront;

            rbText.IsChecked = _waterMark.UseText;
            rbPicture.IsChecked = !_waterMark.UseText;

            tbText.Text = _waterMark.Text;
            rbTextHorizontal.IsChecked = _waterMark.TextHorizontal;
            rbTextVertical.IsChecked = _waterMark.TextVertical;
            rbTextDiagonal.IsChecked = _waterMark.TextDiagonal;
            cbTextColor.Value = _waterMark.TextColor;

            tbPicturePath.Text = _waterMark.PicturePath;
            // A preview is loaded only for a non-blank path to an existing file. The Bitmap
            // constructor throws ArgumentException when the file cannot be read as an image.
            if (!string.IsNullOrWhiteSpace(tbPicturePath.Text) &&
                File.Exists(tbPicturePath.Text))
            {
                try
                {
                    pbPicture.Image = new Bitmap(tbPicturePath.Text);
                }
                catch (ArgumentException)
                {
                    // The file is not a readable image, so no preview is shown.
                }
            }
            rbPicNormal.IsChecked = _waterMark.PictureNormal;
            rbPicStretch.IsChecked = _waterMark.PictureStretch;
            rbPicScale.IsChecked = _waterMark.PictureScale;

            // Sets the size mode directly, so the preview matches the restored radios whichever
            // toggle events fired while they were set.
            rbPicMode_ToggleStateChanged(null, null);
        }

        /// <summary>
        /// The inverse of SetValuesFromWatermark, except that picture mode is only implied by
        /// UseText being false. TextFont is not copied here because the font dialog handler has
        /// already stored it.
        /// </summary>
        private void SaveValuesToWatermark()
        {
            _waterMark.Opacity = seOpacity.Value;

            _waterMark.PrintOnFirstPage = cbPrintOnFirstPage.Checked;
            _waterMark.PrintOnLastPage = cbPrintOnLastPage.Checked;

            _waterMark.PositionBehind = rbPositionBehind.IsChecked;
            _waterMark.PositionFront = rbPositionFront.IsChecked;

            _waterMark.UseText = rbText.IsChecked;

            _waterMark.Text = tbText.Text;
            _waterMark.TextHorizontal = rbTextHorizontal.IsChecked;
            _waterMark.TextVertical = rbTextVertical.IsChecked;
            _waterMark.TextDiagonal = rbTextDiagonal.IsChecked;
            _waterMark.TextColor = cbTextColor.Value;

            _waterMark.PicturePath = tbPicturePath.Text;
            _waterMark.PictureNormal = rbPicNormal.IsChecked;
            _waterMark.PictureStretch = rbPicStretch.IsChecked;
            _waterMark.PictureScale = rbPicScale.IsChecked;
        }

        #endregion

        #region Events

        /// <summary>
        /// btOK's DialogResult is OK, so the dialog closes after this handler has saved the values
        /// and persisted the XML to the settings.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            SaveValuesToWatermark();
            Properties.QuickCalcSettings.Default.WatermarkDefinition = _waterMark.SaveToXML();
            Properties.QuickCalcSettings.Default.Save();
        }

        private void btChoosePicture_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.DefaultExt = "png";
            dlg.Filter = "Image (*.bmp;*.gif;*.jpg;*.png)|*.bmp;*.gif;*.jpg;*.png" +
                         "|BMP (*.bmp)|*.bmp" +
                         "|GIF (*.gif)|*.gif" +
                         "|JPEG (*.jpg)|*.jpg" +
                         "|PNG (*.png)|*.png";
            // Nothing changes if the dialog is cancelled.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                tbPicturePath.Text = dlg.FileName;
                if (!string.IsNullOrWhiteSpace(tbPicturePath.Text) &&
                    File.Exists(tbPicturePath.Text))
                {
                    try
                    {
                        pbPicture.Image = new Bitmap(tbPicturePath.Text);
                    }
                    catch (ArgumentException)
                    {
                        // The file is not a readable image; the previous preview stays.
                    }
                }
                // Reapplies the size mode to the newly loaded preview.
                rbPicMode_ToggleStateChanged(null, null);
            }
        }

        /// <summary>
        /// Seeds the dialog with the current font and the color box's color. On OK the font is
        /// stored in the WaterMark at once, and the color goes to the color box, to be saved with
        /// the other control values.
        /// </summary>
        private void btTextFont_Click(object sender, EventArgs e)
        {
            FontDialog dlg = new FontDialog();

            dlg.Font = _waterMark.TextFont;
            dlg.Color = cbTextColor.Value;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                _waterMark.TextFont = dlg.Font;
                cbTextColor.Value = dlg.Color;
            }
        }

        /// <summary>
        /// Ignores its arguments, so the code also calls it with nulls. If no picture-mode radio is
        /// checked, the size mode stays as it was.
        /// </summary>
        private void rbPicMode_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            // Two state are changed to fire the event:
            // 1) one false
            // 2) one true
            if (rbPicNormal.IsChecked)
            {
                pbPicture.SizeMode = PictureBoxSizeMode.CenterImage;
            }
            else if (rbPicScale.IsChecked)
            {
                pbPicture.SizeMode = PictureBoxSizeMode.Zoom;
            }
            else if (rbPicStretch.IsChecked)
            {
                pbPicture.SizeMode = PictureBoxSizeMode.StretchImage;
            }
        }

        #endregion

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose(), not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
