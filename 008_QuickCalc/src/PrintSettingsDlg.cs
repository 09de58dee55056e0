/*
 * A dialog that edits print styles. Each `PrintStyle` keeps its formatting as an XML
 * `StyleString`. Selecting an entry in `ddStyles` deserializes that string into a Telerik
 * Reporting `Style` held in `_CurStyle`. The color boxes, the font dialog and the property dialog
 * all change that object, write it back to `StyleString` and refresh the preview. `_initActive`
 * keeps the color handlers quiet while a selection loads its values. OK persists through
 * `_CurData.SavePrintStyles`, and Reset reloads the list through `QCReportHelper`.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Linq;

using QCDatabase;
using QCDatabase.Entities;

using System.Xml;
using System.Drawing;
using Telerik.WinControls.UI;
using Telerik.Reporting.XmlSerialization;

namespace QuickCalc
{
    public partial class PrintSettingsDlg : RadForm
    {
        private QCCurrentData _CurData = null;
        private PrintStyle _CurPrintStyle = null;
        /// <summary>
        /// Working copy of the selected entry's style, rebuilt from `_CurPrintStyle.StyleString` on
        /// each selection.
        /// </summary>
        private Telerik.Reporting.Drawing.Style _CurStyle = null;
        private QCReport _report = null;
        /// <summary>
        /// True only while a selection pushes its colors into the color boxes, so their
        /// `ValueChanged` handlers do not re-serialize values that came from the string.
        /// </summary>
        private bool _initActive = false;

        /// <summary>
        /// A null `report` binds every style in `_CurData.PrintStyles`; otherwise it binds only
        /// what `GetReportStyles` returns for that report.
        /// </summary>
        public PrintSettingsDlg(QCCurrentData curData, QCReport report = null)
        {
            InitializeComponent();
            this.LoadToolTips();

            ((Form)cbColor.ColorDialog.ColorDialogForm).SizeChanged += PrintSettingsDlg_SizeChanged;
            ((Form)cbBGColor.ColorDialog.ColorDialogForm).SizeChanged += PrintSettingsDlg_SizeChanged;
            ((Form)cbColor.ColorDialog.ColorDialogForm).Icon = Properties.Resources.QuickCalcIcon;
            ((Form)cbBGColor.ColorDialog.ColorDialogForm).Icon = Properties.Resources.QuickCalcIcon;

            _CurData = curData;
            
            _report = report; // Assume passed in as null when we want to edit All Styles.
                              // Assume non-null when we want to edit Report styles
            if (_report == null)
            {
                // Formatting
                ddStyles.DataSource = _CurData.PrintStyles.ToList();
            }
            else
            { 
                // Report base Formatting
                ddStyles.DataSource = QCReportHelper.GetReportStyles(_CurData, _report);
            }
            ddStyles.DisplayMember = "PrintStyleID";
        }

        /// <summary>
        /// Attached to the forms of both color dialogs; any resize is forced back to 563 by 450.
        /// </summary>
        void PrintSettingsDlg_SizeChanged(object sender, EventArgs e)
        {
            (sender as Form).Width = 563;
            (sender as Form).Height = 450;
        }

        /// <summary>
        /// Also called with null arguments after edits, to reload the UI from the stored string.
        /// Its body never reads `sender` or `e`.
        /// </summary>
        private void ddStyles_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (ddStyles.SelectedItem == null) return;

            _CurPrintStyle = ddStyles.SelectedItem.DataBoundItem as PrintStyle;
            if (_CurPrintStyle != null)
            {
                _initActive = true; // Don't trigger event handler changes in UI
                _CurStyle = StringToStyle(_CurPrintStyle.StyleString);
                cbColor.Value = _CurStyle.Color;
                cbBGColor.Value = _CurStyle.BackgroundColor;
                cbBGColor.Enabled = true;
                cbColor.Enabled = true;
                btEditFont.Enabled = true;
                _initActive = false;
                UpdatePreview();
            }
            else
            {
                // The selected item is not a `PrintStyle`, so the editing controls are disabled
                // and no style is held.
                _CurStyle = null;
                cbBGColor.Enabled = false;
                cbColor.Enabled = false;
                btEditFont.Enabled = false;
            }

        }

        /// <summary>
        /// Needs both `_CurStyle` and `_CurPrintStyle` to be set. A transparent or zero-alpha
        /// background is shown as white rather than copied.
        /// </summary>
        private void UpdatePreview()
        {
            if (_CurStyle.BackgroundColor == Color.Transparent || _CurStyle.BackgroundColor.A == 0)
                tbPreview.TextBoxElement.BackColor = Color.White;
            else
                tbPreview.TextBoxElement.BackColor = _CurStyle.BackgroundColor;
            tbPreview.TextBoxElement.ForeColor = _CurStyle.Color;

            // The Reporting font size `Unit` is cast to `float`, so a 10 pt style gives a 10f
            // preview font.
            tbPreview.Font = new Font(_CurStyle.Font.Name, (float)_CurStyle.Font.Size.Value, _CurStyle.Font.Style);
            lStyleInfo.Text = _CurPrintStyle.PrintStyleID + ": " + _CurStyle.Font.Name + " " + _CurStyle.Font.Size.Value.ToString();
        }

        private void btEditFont_Click(object sender, EventArgs e)
        {
            if (_CurStyle == null) return;

            // Starts from the current font. On OK, name, style and size are copied back; a 12 pt
            // choice becomes `Unit(12, Point)`.
            FontDialog fd = new FontDialog();
            fd.Font = new Font(_CurStyle.Font.Name, (float)_CurStyle.Font.Size.Value, _CurStyle.Font.Style);
            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                _CurStyle.Font.Name = fd.Font.Name;
                _CurStyle.Font.Style = fd.Font.Style;
                var s = new Telerik.Reporting.Drawing.Unit(fd.Font.SizeInPoints, Telerik.Reporting.Drawing.UnitType.Point);
                _CurStyle.Font.Size = s;
                // Re-serializing right away keeps `StyleString` in step with `_CurStyle`.
                _CurPrintStyle.StyleString = StyleToString(_CurStyle);

                UpdatePreview();
            }
        }

        private void cbColor_ValueChanged(object sender, EventArgs e)
        {
            // Ignores changes made while a selection loads, and changes made when nothing is
            // selected.
            if (_initActive || _CurStyle == null || _CurPrintStyle == null) return;

            _CurStyle.Color = cbColor.Value;
            _CurPrintStyle.StyleString = StyleToString(_CurStyle);
            UpdatePreview();
        }

        private void cbBGColor_ValueChanged(object sender, EventArgs e)
        {
            if (_initActive || _CurStyle == null || _CurPrintStyle == null) return;

            _CurStyle.BackgroundColor = cbBGColor.Value;
            _CurPrintStyle.StyleString = StyleToString(_CurStyle);
            UpdatePreview();
        }

        /// <summary>
        /// The `XmlWriter` is disposed before `sw` is read, so everything it wrote is flushed into
        /// the returned string.
        /// </summary>
        private string StyleToString(Telerik.Reporting.Drawing.Style style)
        {
            using (StringWriter sw = new StringWriter())
            {
                using (XmlWriter wr = XmlWriter.Create(sw))
                {
                    new ReportXmlSerializer().Serialize(wr, style);
                }
                return sw.ToString();
            }
        }

        /// <summary>
        /// Returns null for a null or blank string. Otherwise the cast throws
        /// `InvalidCastException` if the XML holds some other type.
        /// </summary>
        private Telerik.Reporting.Drawing.Style StringToStyle(string style)
        {
            if (string.IsNullOrWhiteSpace(style)) return null;

            StringReader sr = new StringReader(style);
            object deserializedStyleObject = new ReportXmlSerializer().Deserialize(XmlReader.Create(sr));
            return (Telerik.Reporting.Drawing.Style)deserializedStyleObject;
        }

        private void pgStyle_PropertyValueChanged(object sender, Telerik.WinControls.UI.PropertyGridItemValueChangedEventArgs e)
        {
            // Saves the edited style and then reloads the selection from the new string.
            _CurPrintStyle.StyleString = StyleToString(_CurStyle);
            ddStyles_SelectedIndexChanged(null, null);
        }

        private void btEditAdvanced_Click(object sender, EventArgs e)
        {
            // `PropertyDlg` gets `_CurStyle` itself. On OK its state is serialized; in every case
            // the reload that follows rebuilds `_CurStyle` from the stored string.
            PropertyDlg dlg = new PropertyDlg(btEditAdvanced.Text);
            dlg.TheObject = _CurStyle;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                _CurPrintStyle.StyleString = StyleToString(_CurStyle);
            }
            ddStyles_SelectedIndexChanged(null, null);
        }

        private void btReset_Click(object sender, EventArgs e)
        {
            // Unbinds first, so the list is rebound to freshly fetched data.
            ddStyles.DataSource = null;
            if (_report == null)
            {
                // Re-imports styles into `_CurData` with the flag set, then lists them again.
                QCReportHelper.ImportAllReportStyles(_CurData, true);
                ddStyles.DataSource = _CurData.PrintStyles.ToList();
            }
            else
            {
                ddStyles.DataSource = QCReportHelper.GetReportStyles(_CurData, _report, true);
            }            
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // `btOK` has `DialogResult.OK`, so the save runs in `Click` before the dialog closes.
            _CurData.SavePrintStyles();
        }
    }
}
