/*
 * A rich-text editing control that pairs a Telerik rich text editor with a formatting toolbar of
 * font and size dropdowns, style toggle buttons, a color button and a bullet toggle. Control flows
 * two ways: toolbar events send formatting commands to the editor, and the editor's span-style
 * change event pulls the current style back into the toolbar through InitializeUI. The
 * stylesInitializing flag is shared between the two directions, so that setting toolbar state from
 * code does not send formatting back to the document. Content enters and leaves as RTF, plain text
 * or the document object, and only the RTF setter hooks the content-changed event that raises
 * PropertyChanged for "RtfText".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls.RichTextEditor.UI;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.Drawing.Printing;
using Telerik.WinForms.Documents.Model;
using Telerik.WinForms.Documents.Model.Styles;
using System.Linq;
using Telerik.WinForms.Documents;
using System.Web;
using Telerik.WinForms.Documents.FormatProviders.Rtf;
using Telerik.WinForms.Documents.RichTextBoxCommands;
using Telerik.WinForms.Documents.FormatProviders.Txt;

namespace QuickCalc
{
    public partial class TextEditControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Set while toolbar state is written from code (InitializeUI and the default size in
        /// InitFontDropdowns); every toolbar handler except the color button returns at once while
        /// it is true.
        /// </summary>
        private bool stylesInitializing;

        public TextEditControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it fills the ddFontSize instance created
            // there.
            InitFontDropdowns();
        }

        public TextEditControl(RadDocument document)
        {
            InitializeComponent();
            InitFontDropdowns();
            // The document is set after the dropdowns are filled; this path does not attach
            // DocumentContentChanged, so no RtfText change notification comes from this document.
            this.rtBox.Document = document;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local keeps a handler removed between the null check and
            // the call from causing a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Runs on Load rather than in the constructor, so the editor's current style can be
        /// selected in an already filled font list.
        /// </summary>
        private void TextEditControl_Load(object sender, EventArgs e)
        {
            InstalledFontCollection installedFontCollection = new InstalledFontCollection();
            List<System.Drawing.FontFamily> fonts = new List<System.Drawing.FontFamily>();
            foreach (System.Drawing.FontFamily font in installedFontCollection.Families)
            {
                // A family is offered only if it has all four of Regular, Italic, Bold and
                // Strikeout styles; any family missing one of them is left out.
                if (font.IsStyleAvailable(System.Drawing.FontStyle.Regular) && font.IsStyleAvailable(System.Drawing.FontStyle.Italic) && font.IsStyleAvailable(System.Drawing.FontStyle.Bold) && font.IsStyleAvailable(System.Drawing.FontStyle.Strikeout))
                {
                    fonts.Add(font);
                }
            }
            // Binding both members to Name makes SelectedValue the family name string, which is
            // what InitializeCurrentFontStyles assigns and what ddFont_SelectedIndexChanged passes
            // to ChangeFontFamilyCommand.
            this.ddFont.ValueMember = "Name";
            this.ddFont.DisplayMember = "Name";
            this.ddFont.DataSource = fonts;

            InitializeUI();
        }

        private void InitializeUI()
        {
            this.stylesInitializing = true;

            StyleDefinition currentStyle = rtBox.CurrentEditingStyle;

            this.InitializeCurrentFontStyles();
            this.InitializeCurrentParagraphStyles(currentStyle);

            // These assignments run after InitializeCurrentFontStyles, so the baseline read from
            // CurrentEditingStyle decides the final sub- and superscript button states.
            BaselineAlignment baseline = (BaselineAlignment)currentStyle.GetPropertyValue(Span.BaselineAlignmentProperty);
            this.btSubScript.ToggleState = baseline == BaselineAlignment.Subscript ? ToggleState.On : ToggleState.Off;
            this.btSuperScript.ToggleState = baseline == BaselineAlignment.Superscript ? ToggleState.On : ToggleState.Off;


            this.stylesInitializing = false;
        }

        private void InitializeCurrentFontStyles()
        {
            // Each helper getter below returns a nullable value; when it is null, the matching
            // control keeps its previous state.
            StyleUIHelper helper = new StyleUIHelper(this.rtBox.RichTextBoxElement);

            Telerik.WinControls.RichTextEditor.UI.FontFamily fontFamily = helper.GetFontFamilyOfSpanStyle();
            if (fontFamily != null)
            {
                this.ddFont.SelectedValue = fontFamily.Source;
            }

            double? fontSize = helper.GetFontSizeOfSpanStyle();
            if (fontSize.HasValue)
            {
                //convert from device to point units
                int units = (int)Math.Round(Unit.DipToPoint(fontSize.Value));

                // The sorted insert runs only when DataSource is a BindingList<int>; otherwise the
                // size is just shown through EnsureFontSize.
                BindingList<int> fontSizes = this.ddFontSize.DataSource as BindingList<int>;

                if (fontSizes != null && !fontSizes.Contains(units))
                {
                    // Finds the first entry larger than units so the list stays ascending: with 8
                    // to 24 and units 13, the loop stops at index 6 (14) and 13 is inserted there;
                    // for 30 no entry is larger and it is appended at the end.
                    int index = 0;
                    for (; index < fontSizes.Count; index++)
                    {
                        if (fontSizes[index] > units)
                        {
                            break;
                        }
                    }

                    fontSizes.Insert(index, units);
                }

                this.EnsureFontSize(units.ToString());
            }

            FontWeight? fontWeight = helper.GetFontWeightOfSpanStyle();
            if (fontWeight.HasValue)
            {
                // OpenType weight 400 is normal, so only heavier weights turn Bold on: 700 gives
                // On, 400 gives Off, and 600 also gives On.
                this.btBold.ToggleState = fontWeight.Value.ToOpenTypeWeight() > 400 ? ToggleState.On : ToggleState.Off;
            }

            FontStyles? fontStyle = helper.GetFontStyleOfSpanStyle();
            if (fontStyle.HasValue)
            {
                // Any style other than Normal, oblique included, shows as italic.
                this.btItalic.ToggleState = fontStyle.Value != FontStyles.Normal ? ToggleState.On : ToggleState.Off;
            }

            bool? underline = helper.GetUnderline();
            if (underline.HasValue)
            {
                this.btUnderline.ToggleState = underline.Value ? ToggleState.On : ToggleState.Off;
            }

            bool? strikethrough = helper.GetStrikeThroughOfSpanStyle();
            if (strikethrough.HasValue)
            {
                this.btStrikeThrough.ToggleState = strikethrough.Value ? ToggleState.On : ToggleState.Off;
            }

            BaselineAlignment? baselineAlignment = helper.GetBaselineAlignment();
            if (baselineAlignment.HasValue)
            {
                this.btSubScript.ToggleState = baselineAlignment.Value == BaselineAlignment.Subscript ? ToggleState.On : ToggleState.Off;
                this.btSuperScript.ToggleState = baselineAlignment.Value == BaselineAlignment.Superscript ? ToggleState.On : ToggleState.Off;
            }

            // Unlike the other toggles this one has no null case and is always written.
            this.btList.ToggleState = helper.GetIsBulleted() ? ToggleState.On : ToggleState.Off;
        }

        private void InitializeCurrentParagraphStyles(StyleDefinition styleDefinition)
        {
           
        }

        /// <summary>
        /// Selects the dropdown row whose text matches exactly; with no match, for example "13",
        /// the text is shown with no row selected. Callers hold stylesInitializing, so the
        /// TextChanged raised here does not apply a size.
        /// </summary>
        private void EnsureFontSize(string fontSize)
        {
            foreach (var item in this.ddFontSize.Items)
            {
                if (string.Compare(item.Text, fontSize) == 0)
                {
                    this.ddFontSize.SelectedIndex = item.RowIndex;
                    this.ddFontSize.Text = item.Text;
                    return;
                }
            }
            this.ddFontSize.Text = fontSize;
            this.ddFontSize.SelectedIndex = -1;

        }
        private void InitFontDropdowns()
        {
            this.ddFontSize.Items.Add("8");
            this.ddFontSize.Items.Add("9");
            this.ddFontSize.Items.Add("10");
            this.ddFontSize.Items.Add("11");
            this.ddFontSize.Items.Add("12");
            this.ddFontSize.Items.Add("14");
            this.ddFontSize.Items.Add("16");
            this.ddFontSize.Items.Add("18");
            this.ddFontSize.Items.Add("20");
            this.ddFontSize.Items.Add("22");
            this.ddFontSize.Items.Add("24");

            // Index 4 is "12", the size shown before any style is read; it is not applied to the text.
            this.stylesInitializing = true;
            this.ddFontSize.SelectedIndex = 4;
            this.stylesInitializing = false;
        }

        public string RtfText
        {
            get
            {
                try
                {
                    RtfFormatProvider formatProvider = new RtfFormatProvider();
                    // Every "{\rtf\" in the export becomes "{\rtf1\", which puts the version
                    // number into a header that lacks it; on any export failure a trace message is
                    // sent and an empty string returned.
                    return formatProvider.Export(rtBox.Document).Replace(@"{\rtf\",@"{\rtf1\");
                }
                catch
                {
                    Globals.TheInstance.SendTraceMsg("Could not export RTF Document");
                    return "";
                }
            }

            set
            {
                // Null, empty or whitespace-only input is ignored and the current document stays.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    try
                    {
                        RtfFormatProvider formatProvider = new RtfFormatProvider();
                        // If Import throws, the assignment never happens and the old document
                        // stays; the catch sends a trace message containing the whole input.
                        rtBox.Document = formatProvider.Import(value);
                        // Removing before adding keeps a single subscription however many times
                        // RTF is set, so each content change raises PropertyChanged once.
                        rtBox.DocumentContentChanged -= rtBox_DocumentContentChanged;
                        rtBox.DocumentContentChanged += rtBox_DocumentContentChanged;
                        // Resyncs the toolbar with the style at the start of the newly imported
                        // document.
                        InitializeUI();
                    }
                    catch
                    {
                        Globals.TheInstance.SendTraceMsg("Could not import RTF Document: " + value);
                    }
                }
            }
        }

        public string PlainText
        {
            get
            {
                TxtFormatProvider txtFormatProvider = new TxtFormatProvider();
                // Export drops all formatting and returns only the text.
                return txtFormatProvider.Export(rtBox.Document);
            }
            set
            {
                TxtFormatProvider txtFormatProvider = new TxtFormatProvider();
                // Unlike the RTF setter, this neither hooks DocumentContentChanged nor refreshes
                // the toolbar.
                rtBox.Document = txtFormatProvider.Import(value);
            }


        }
        public void SetDocument(RadDocument document)
        {
            this.rtBox.Document = document;
        }

        public RadDocument GetDocument()
        {
            return this.rtBox.Document;
        }

        private void ddFontSize_TextChanged(object sender, EventArgs e)
        {
            if (this.stylesInitializing)
            {
                return;
            }

            ChangeFontSizeCommand command = new ChangeFontSizeCommand(this.rtBox.RichTextBoxElement.ActiveEditor);
            // Runs on every text change of the size box and applies the size in its text, taken
            // as points, to the active editor.
            double size;
            // Because each keystroke triggers this, typing "14" first applies 1 pt, then 14 pt;
            // non-numeric or empty text applies nothing. A value of 12 pt is sent as 16 DIP.
            if (double.TryParse(this.ddFontSize.Text, out size))
            {
                command.Execute(Unit.PointToDip(size), true);
            }
        }

        private void ddFont_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (this.stylesInitializing)
            {
                return;
            }

            ChangeFontFamilyCommand command = new ChangeFontFamilyCommand(this.rtBox.RichTextBoxElement.ActiveEditor);
            // SelectedValue holds the family name because of the Name binding set on Load.
            command.Execute(this.ddFont.SelectedValue, true);
        }

        private void btList_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (this.stylesInitializing)
            {
                return;
            }

            // The command toggles bullets on the active editor without reading the button's state;
            // the resulting style change syncs the button through rtBox_CurrentSpanStyleChanged.
            ToggleBulletsCommand command = new ToggleBulletsCommand(this.rtBox.RichTextBoxElement.ActiveEditor);
            command.Execute();
        }

        private void btBold_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (this.stylesInitializing)
            {
                return;
            }

            // ToggleBold flips the editor's bold state rather than applying the button's new
            // state; Focus returns keyboard input to the editor so typing continues in the new
            // style.
            this.rtBox.ToggleBold();
            this.rtBox.Focus();
        }

        private void btItalic_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (this.stylesInitializing)
            {
                return;
            }

            this.rtBox.ToggleItalic();
            this.rtBox.Focus();
        }

        private void btUnderline_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (this.stylesInitializing)
            {
                return;
            }

            this.rtBox.ToggleUnderline();
            this.rtBox.Focus();
        }

        private void btStrikeThrough_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (this.stylesInitializing)
            {
                return;
            }

            this.rtBox.ToggleStrikethrough();
            this.rtBox.Focus();
        }

        private void btSuperScript_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (this.stylesInitializing)
            {
                return;
            }

            this.rtBox.ToggleSuperscript();
            this.rtBox.Focus();
        }

        private void btSubScript_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
        {
            if (this.stylesInitializing)
            {
                return;
            }

            this.rtBox.ToggleSubscript();
            this.rtBox.Focus();
        }

        private void btColor_Click(object sender, EventArgs e)
        {
            RadColorDialog dialog = new RadColorDialog();

            // A cancelled dialog leaves the color as it was; focus goes back to the editor in both
            // cases.
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                this.rtBox.ChangeTextForeColor(dialog.SelectedColor);
            }

            this.rtBox.Focus();
        }

        private void rtBox_CurrentSpanStyleChanged(object sender, EventArgs e)
        {
            // Skips a nested toolbar refresh while InitializeUI is already running.
            if (this.stylesInitializing)
            {
                return;
            }


            InitializeUI();
        }

        private void rtBox_DocumentContentChanged(object sender, EventArgs e)
        {
            // Attached only by the RtfText setter, so documents loaded by other paths raise no
            // notification.
            OnPropertyChanged("RtfText");
        }
    }
}
