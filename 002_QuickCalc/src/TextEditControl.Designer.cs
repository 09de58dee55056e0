namespace QuickCalc
{
    partial class TextEditControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbTextEdit = new Telerik.WinControls.UI.RadCommandBar();
            this.commandBarRowElement1 = new Telerik.WinControls.UI.CommandBarRowElement();
            this.cbTextFormat = new Telerik.WinControls.UI.CommandBarStripElement();
            this.ddFont = new Telerik.WinControls.UI.CommandBarDropDownList();
            this.ddFontSize = new Telerik.WinControls.UI.CommandBarDropDownList();
            this.commandBarSeparator2 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.btBold = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.btItalic = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.btUnderline = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.btStrikeThrough = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.commandBarSeparator3 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.btSuperScript = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.btSubScript = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.commandBarSeparator1 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.btColor = new Telerik.WinControls.UI.CommandBarButton();
            this.commandBarSeparator4 = new Telerik.WinControls.UI.CommandBarSeparator();
            this.btList = new Telerik.WinControls.UI.CommandBarToggleButton();
            this.rtBox = new Telerik.WinControls.UI.RadRichTextEditor();
            this.panelText = new Telerik.WinControls.UI.RadPanel();
            ((System.ComponentModel.ISupportInitialize)(this.cbTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelText)).BeginInit();
            this.panelText.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbTextEdit
            // 
            this.cbTextEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbTextEdit.EnableGestures = false;
            this.cbTextEdit.Location = new System.Drawing.Point(0, 0);
            this.cbTextEdit.Name = "cbTextEdit";
            this.cbTextEdit.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.commandBarRowElement1});
            this.cbTextEdit.Size = new System.Drawing.Size(431, 55);
            this.cbTextEdit.TabIndex = 0;
            this.cbTextEdit.Text = "TextEdit";
            // 
            // commandBarRowElement1
            // 
            this.commandBarRowElement1.MinSize = new System.Drawing.Size(25, 25);
            this.commandBarRowElement1.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.cbTextFormat});
            // 
            // cbTextFormat
            // 
            this.cbTextFormat.AutoSize = true;
            this.cbTextFormat.DisplayName = "cbTextFormat";
            this.cbTextFormat.EnableDragging = false;
            this.cbTextFormat.EnableImageTransparency = true;
            this.cbTextFormat.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.ddFont,
            this.ddFontSize,
            this.commandBarSeparator2,
            this.btBold,
            this.btItalic,
            this.btUnderline,
            this.btStrikeThrough,
            this.commandBarSeparator3,
            this.btSuperScript,
            this.btSubScript,
            this.commandBarSeparator1,
            this.btColor,
            this.commandBarSeparator4,
            this.btList});
            this.cbTextFormat.Name = "commandBarStripElement1";
            this.cbTextFormat.OverflowButton.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            this.cbTextFormat.Text = "";
            ((Telerik.WinControls.UI.RadCommandBarOverflowButton)(this.cbTextFormat.GetChildAt(2))).Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            // 
            // ddFont
            // 
            this.ddFont.AutoSize = false;
            this.ddFont.Bounds = new System.Drawing.Rectangle(0, 0, 106, 22);
            this.ddFont.DisplayName = "Font";
            this.ddFont.DropDownAnimationEnabled = true;
            this.ddFont.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.ddFont.MaxDropDownItems = 0;
            this.ddFont.Name = "ddFont";
            this.ddFont.Text = "commandBarDropDownList1";
            this.ddFont.SelectedIndexChanged += this.ddFont_SelectedIndexChanged;
            // 
            // ddFontSize
            // 
            this.ddFontSize.AccessibleDescription = "commandBarDropDownList1";
            this.ddFontSize.AccessibleName = "commandBarDropDownList1";
            this.ddFontSize.AutoSize = false;
            this.ddFontSize.Bounds = new System.Drawing.Rectangle(0, 0, 48, 22);
            this.ddFontSize.DisplayName = "Fontsize";
            this.ddFontSize.DropDownAnimationEnabled = true;
            this.ddFontSize.MaxDropDownItems = 0;
            this.ddFontSize.Name = "ddFontSize";
            this.ddFontSize.Text = "";
            this.ddFontSize.TextChanged += this.ddFontSize_TextChanged;
            // 
            // commandBarSeparator2
            // 
            this.commandBarSeparator2.AccessibleDescription = "commandBarSeparator2";
            this.commandBarSeparator2.AccessibleName = "commandBarSeparator2";
            this.commandBarSeparator2.DisplayName = "commandBarSeparator2";
            this.commandBarSeparator2.Name = "commandBarSeparator2";
            this.commandBarSeparator2.VisibleInOverflowMenu = false;
            // 
            // btBold
            // 
            this.btBold.DisplayName = "Bold";
            this.btBold.Image = global::QuickCalc.Properties.Resources.bold;
            this.btBold.Name = "btBold";
            this.btBold.Text = "Bold";
            this.btBold.ToolTipText = "Bold Text";
            this.btBold.ToggleStateChanged += this.btBold_ToggleStateChanged;
            // 
            // btItalic
            // 
            this.btItalic.DisplayName = "Italic";
            this.btItalic.Image = global::QuickCalc.Properties.Resources.italic;
            this.btItalic.Name = "btItalic";
            this.btItalic.Text = "Italic";
            this.btItalic.ToolTipText = "Italic Text";
            this.btItalic.ToggleStateChanged += this.btItalic_ToggleStateChanged;
            // 
            // btUnderline
            // 
            this.btUnderline.DisplayName = "Underline";
            this.btUnderline.Image = global::QuickCalc.Properties.Resources.underline;
            this.btUnderline.Name = "btUnderline";
            this.btUnderline.Text = "Underline";
            this.btUnderline.ToggleStateChanged += this.btUnderline_ToggleStateChanged;
            // 
            // btStrikeThrough
            // 
            this.btStrikeThrough.DisplayName = "Strike Through";
            this.btStrikeThrough.Image = global::QuickCalc.Properties.Resources.Strikethrough16;
            this.btStrikeThrough.Name = "btStrikeThrough";
            this.btStrikeThrough.Text = "Strike Through";
            this.btStrikeThrough.ToggleStateChanged += this.btStrikeThrough_ToggleStateChanged;
            // 
            // commandBarSeparator3
            // 
            this.commandBarSeparator3.AccessibleDescription = "commandBarSeparator3";
            this.commandBarSeparator3.AccessibleName = "commandBarSeparator3";
            this.commandBarSeparator3.DisplayName = "commandBarSeparator3";
            this.commandBarSeparator3.Name = "commandBarSeparator3";
            this.commandBarSeparator3.VisibleInOverflowMenu = false;
            // 
            // btSuperScript
            // 
            this.btSuperScript.DisplayName = "Superscript";
            this.btSuperScript.Image = global::QuickCalc.Properties.Resources.superscript;
            this.btSuperScript.Name = "btSuperScript";
            this.btSuperScript.Text = "SuperScript";
            this.btSuperScript.ToggleStateChanged += this.btSuperScript_ToggleStateChanged;
            // 
            // btSubScript
            // 
            this.btSubScript.DisplayName = "Subscript";
            this.btSubScript.Image = global::QuickCalc.Properties.Resources.subscript;
            this.btSubScript.Name = "btSubScript";
            this.btSubScript.Text = "SubScript";
            this.btSubScript.ToggleStateChanged += this.btSubScript_ToggleStateChanged;
            // 
            // commandBarSeparator1
            // 
            this.commandBarSeparator1.AccessibleDescription = "commandBarSeparator1";
            this.commandBarSeparator1.AccessibleName = "commandBarSeparator1";
            this.commandBarSeparator1.DisplayName = "commandBarSeparator1";
            this.commandBarSeparator1.Name = "commandBarSeparator1";
            this.commandBarSeparator1.VisibleInOverflowMenu = false;
            // 
            // btColor
            // 
            this.btColor.DisplayName = "Color";
            this.btColor.Image = global::QuickCalc.Properties.Resources.fontcolor;
            this.btColor.Name = "btColor";
            this.btColor.Text = "Color";
            this.btColor.Click += this.btColor_Click;
            // 
            // commandBarSeparator4
            // 
            this.commandBarSeparator4.AccessibleDescription = "commandBarSeparator4";
            this.commandBarSeparator4.AccessibleName = "commandBarSeparator4";
            this.commandBarSeparator4.DisplayName = "commandBarSeparator4";
            this.commandBarSeparator4.Name = "commandBarSeparator4";
            this.commandBarSeparator4.VisibleInOverflowMenu = false;
            // 
            // btList
            // 
            this.btList.DisplayName = "commandBarToggleButton1";
            this.btList.Image = global::QuickCalc.Properties.Resources.list_bullets;
            this.btList.Name = "btList";
            this.btList.Text = "List";
            this.btList.ToggleStateChanged += this.btList_ToggleStateChanged;
            // 
            // rtBox
            // 
            this.rtBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtBox.HyperlinkToolTipFormatString = null;
            this.rtBox.Location = new System.Drawing.Point(2, 2);
            this.rtBox.Name = "rtBox";
            this.rtBox.Size = new System.Drawing.Size(427, 202);
            this.rtBox.TabIndex = 1;
            this.rtBox.Text = "radRichTextBox1";
            this.rtBox.CurrentSpanStyleChanged += this.rtBox_CurrentSpanStyleChanged;
            // 
            // panelText
            // 
            this.panelText.Controls.Add(this.rtBox);
            this.panelText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelText.Location = new System.Drawing.Point(0, 55);
            this.panelText.Name = "panelText";
            this.panelText.Padding = new System.Windows.Forms.Padding(2);
            this.panelText.Size = new System.Drawing.Size(431, 206);
            this.panelText.TabIndex = 2;
            // 
            // TextEditControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelText);
            this.Controls.Add(this.cbTextEdit);
            this.Name = "TextEditControl";
            this.Size = new System.Drawing.Size(431, 261);
            this.Load += this.TextEditControl_Load;
            ((System.ComponentModel.ISupportInitialize)(this.cbTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rtBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelText)).EndInit();
            this.panelText.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Telerik.WinControls.UI.RadCommandBar cbTextEdit;
        private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement1;
        private Telerik.WinControls.UI.CommandBarStripElement cbTextFormat;
        private Telerik.WinControls.UI.CommandBarDropDownList ddFont;
        private Telerik.WinControls.UI.CommandBarDropDownList ddFontSize;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator2;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator1;
        private Telerik.WinControls.UI.CommandBarButton btColor;
        private Telerik.WinControls.UI.CommandBarToggleButton btBold;
        private Telerik.WinControls.UI.CommandBarToggleButton btItalic;
        private Telerik.WinControls.UI.CommandBarToggleButton btUnderline;
        private Telerik.WinControls.UI.CommandBarToggleButton btStrikeThrough;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator3;
        private Telerik.WinControls.UI.CommandBarToggleButton btSuperScript;
        private Telerik.WinControls.UI.CommandBarToggleButton btSubScript;
        private Telerik.WinControls.UI.RadRichTextEditor rtBox;
        private Telerik.WinControls.UI.RadPanel panelText;
        private Telerik.WinControls.UI.CommandBarSeparator commandBarSeparator4;
        private Telerik.WinControls.UI.CommandBarToggleButton btList;
    }
}
