/*
 * Edits one text in a dialog, with an optional modeless variable picker, a preview of the resolved
 * text and a duplicate check. Every edit, and each picker event, runs tbText_TextChanged, which
 * updates the character count, the preview, the duplicate warning, the OK button and
 * SomethingChanged. EnableTextVariables supplies the data and parent item that turn on the picker
 * and the preview, and CheckForDuplicates supplies the list of forbidden values. The picker is
 * created in InitVarDlg, created again on demand if it was disposed, and closed when this dialog
 * closes.
 */
namespace QCDatabase.Dialogs
{
	using QCDatabase.Entities;
	using QuickCalc.Properties;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	
	/// <summary>
	/// Edit a text within Textbox
	/// </summary>
	public partial class TextEditDlg : QuickCalc.QCRadForm
	{
		#region Public Data Members
		/// <summary>
		/// Set when the text differs from originalText or when a variable changes in the picker;
		/// nothing in this class resets it to false.
		/// </summary>
		public bool SomethingChanged;
		#endregion
		#region Private Data Members
		/// <summary>
		/// Modeless Dialog, get a reference so we can dispose it
		/// </summary>
		private SelectTextVariableDlg varDlg;
		private QCCurrentData _curData;
		private QCDbItem _parentItem;
		private List<string> _hayStack;
		public bool ShowVarDialogOnStart = false;
		/// <summary>
		/// Baseline for SomethingChanged; it is replaced whenever EditText is assigned.
		/// </summary>
		private string originalText;
		#endregion
		#region Constructor
		/// <summary>
		/// Constructor of the Dialog with default text
		/// </summary>
		public TextEditDlg(string text, Color stripColor)
		{
			InitializeComponent();
			((Telerik.WinControls.VisualElement)((Telerik.WinControls.Primitives.FillPrimitive)ssColorStrip.StatusBarElement.Children[1])).BackColor = stripColor;
			((Telerik.WinControls.Primitives.FillPrimitive)ssColorStrip.StatusBarElement.Children[1]).GradientStyle =
				Telerik.WinControls.GradientStyles.Solid;
			_hayStack = new List<string>();
			lTextIsDuplicate.Visible = false;
			lValuePreview.Visible = false;
			originalText = text;
			tbText.Text = text;
			tbText.Font = new Font(tbText.Font.Name, QuickCalc.Properties.QuickCalcSettings.Default.TextBox_FontSize);
			// The insert button stays hidden until EnableTextVariables gets a non-null data object
			// and parent item.
			btInsertVariable.Enabled = btInsertVariable.Visible = false;
			tbText.MouseDoubleClick += TbText_MouseDoubleClick;
			this.FormClosing += TextEditDlg_FormClosing;
			lValuePreview.ToolTipTextNeeded += LValuePreview_ToolTipTextNeeded;
			tbText.Focus();
        }

		public void SetStripColor(Color stripColor)
		{
			((Telerik.WinControls.VisualElement)((Telerik.WinControls.Primitives.FillPrimitive)ssColorStrip.StatusBarElement.Children[1])).BackColor = stripColor;
		}

		private void LValuePreview_ToolTipTextNeeded(object sender, Telerik.WinControls.ToolTipTextNeededEventArgs e)
		{
			e.ToolTipText = lValuePreview.Text;
		}

		private void TextEditDlg_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (varDlg != null)
			{
				// The picker is modeless, so it would stay open after this dialog closes unless it
				// is closed here.
				varDlg.Close();
			}
		}

		private void TbText_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			tbText.SelectionLength = 2;
		}

		/// <summary>
		/// Enable insert Variables by providing current Data and parentItem
		/// </summary>
		/// <param name="curData"></param>
		/// <param name="parentItem"></param>
		public void EnableTextVariables(QCCurrentData curData, QCDbItem parentItem)
		{
			_curData = curData;
			_parentItem = parentItem;
			// The button only appears when both values are non-null, but the preview and the
			// picker are set up in either case.
			btInsertVariable.Enabled = btInsertVariable.Visible = (_curData != null && _parentItem != null);
			lValuePreview.Visible = true;
			// Recomputes the preview at once, because the text was already set in the constructor.
			tbText_TextChanged(tbText, new EventArgs());
			InitVarDlg();
        }

		/// <summary>
		/// Optionally enter a LIst of strings which are NOT allowed
		/// TextBox turns red as soon text is NOT unique
		/// </summary>
		/// <param name="haystack"></param>
		public void CheckForDuplicates(List<string> haystack)
		{
			_hayStack = haystack;
			tbText_TextChanged(tbText, new EventArgs());
        }
		public string EditText { get
			{
				return tbText.Text;
			}
			set
			{ 
				// originalText is updated before the text box, so the TextChanged event raised by
				// the assignment compares against the new baseline and does not set
				// SomethingChanged.
				originalText = value;
				tbText.Text = value;
			}
		}

		private int textLengthWarning = int.MaxValue;
		/// <summary>
		/// Set Character limit for warning
		/// Set to int.MaxValue to disable warning (will be highlighted in red)
		/// </summary>
		public int TextLengthWarning
		{
			get
			{
				return textLengthWarning;
			}
			set
			{
				textLengthWarning = value;
				// Passes null event args, which is fine because the handler never reads its
				// arguments.
				tbText_TextChanged(tbText, null);
			}
		}

		/// <summary>
		/// Value preview only works if EnableTextVariables is activated
		/// </summary>
		public string PreviewText
		{
			get
			{
				return lValuePreview.Text;
			}
		}

		public string Label {
			get { return Text; }
			set {
				Text = value;
			}
		}

		/// <summary>
		/// Selects the whole {…} token around the caret, if there is one. Example: with "a {x} b"
		/// and the caret at 3, the backward scan stops on '{' at 2, and the forward scan grows the
		/// selection from "{x" to "{x}". If no '{' is found, or no '}' follows it, the original
		/// selection is restored.
		/// </summary>
		private void SearchVariableAroundCursor()
		{
			if (tbText.Text.Length < 3)
			{
				return;
			}
			if (tbText.SelectionLength > 0)
			{
				return;
			}

			int saveSelection = tbText.SelectionStart;
			int saveLength = tbText.SelectionLength;
			while (tbText.SelectionStart > 0)
			{
				// A caret at the end of the text is moved back one character so that the index
				// below stays in range.
				if (tbText.SelectionStart == tbText.Text.Length)
				{
					tbText.SelectionStart--;
				}

				if (tbText.Text[(int)tbText.SelectionStart] == '}' ||
					tbText.Text[(int)tbText.SelectionStart] == '{' )
				{
					break;
				}
				tbText.SelectionStart--;
            }
			if (tbText.Text[(int)tbText.SelectionStart] != '{')
			{
				tbText.SelectionStart = saveSelection;
				tbText.SelectionLength = saveLength;
				return;
			}
			/// Found an opening Bracket, can have modifiers so search for a closing
			tbText.SelectionLength = 2;
			while (tbText.SelectedText.EndsWith("}") == false &&
				tbText.SelectionStart + tbText.SelectionLength < tbText.Text.Length)
			{
				tbText.SelectionLength++;
            }
			if (tbText.SelectedText.EndsWith("}") == false)
			{
				tbText.SelectionLength = saveLength;
			}
		}

		private void InitVarDlg()
		{
			varDlg = new SelectTextVariableDlg(_curData, _parentItem);
			varDlg.OnButtonInsertClicked += VarDlg_OnButtonInsertClicked;
			varDlg.OnVarChanged += VarDlg_OnVarChanged;
			varDlg.OnVarRenamed += VarDlg_OnVarRenamed;
			varDlg.OnVarDescriptionChanged += VarDlg_OnVarDescriptionChanged;
		}

		private void VarDlg_OnVarDescriptionChanged(object source, QuickCalc.VarEventArgs e)
		{
			tbText_TextChanged(tbText, new EventArgs());
		}

		private void VarDlg_OnVarRenamed(object source, QuickCalc.VarEventArgs e)
		{
			// "{{{0}:" formats to "{old:" and "{{{0}}}" formats to "{old}". Renaming a to b
			// therefore rewrites both "{a:" and "{a}", and each assignment raises TextChanged.
			tbText.Text = tbText.Text.Replace(string.Format("{{{0}:", e.VarOldName),
				string.Format("{{{0}:", e.VarName));
			tbText.Text = tbText.Text.Replace(string.Format("{{{0}}}", e.VarOldName),
				string.Format("{{{0}}}", e.VarName));
		}

		private void VarDlg_OnVarChanged(object source, QuickCalc.VarEventArgs e)
		{
			tbText_TextChanged(tbText, new EventArgs());
			SomethingChanged = true;
		}

		private void VarDlg_OnButtonInsertClicked()
		{
			// Widens the selection to a variable token under the caret, so that inserting replaces
			// that token instead of nesting inside it.
			SearchVariableAroundCursor();
			string insert = varDlg.VarString;
			// Keeps a leading or trailing space that was part of the replaced selection.
			if (tbText.SelectedText.EndsWith(" "))
			{
				insert += " ";
			}
			if (tbText.SelectedText.StartsWith(" "))
			{
				insert = " " + insert;
			}
			tbText.Insert(insert);
			tbText_TextChanged(tbText, new EventArgs());
			tbText.SelectionStart = tbText.Text.IndexOf(insert) + insert.Length;
			tbText.SelectionLength = 0;
			tbText.Focus();
		}

		#endregion
		#region Private Methods
		private void btInsertVariable_Click(object sender, EventArgs e)
		{
			// A modeless form that has been closed is disposed, so a new picker is built before it
			// is shown again.
			if (varDlg == null || varDlg.IsDisposed)
			{
				InitVarDlg();
			}
			SearchVariableAroundCursor();
			// Selects the variable under the caret in the picker.
			if (tbText.SelectedText.Trim().StartsWith("{") &&
				tbText.SelectedText.Trim().EndsWith("}"))
			{
				varDlg.SetCurrentVarString(tbText.SelectedText.Trim());
			}
			varDlg.Show();
		}
		private void tbText_TextChanged(object sender, EventArgs e)
		{
			lTextIsDuplicate.Visible = false;
			lValuePreview.Text = tbText.Text;
			lCharsValue.Text = tbText.Text.Length.ToString();
			lCharsValue.LabelElement.ResetValue(Telerik.WinControls.VisualElement.ForeColorProperty, Telerik.WinControls.ValueResetFlags.Local);
			if (tbText.Text.Length > TextLengthWarning)
			{
				lCharsValue.LabelElement.ForeColor = Color.Red;
			}
			btOK.Enabled = true;
			// With variables enabled and braces present, the preview shows the text after variable
			// replacement.
			if (_curData != null && _parentItem != null && tbText.Text.Contains("{"))
			{
				if (_parentItem is Element)
				{
					string resolv = tbText.Text;
					(_parentItem as Element).TryTextVarReplacement(tbText.Text, out resolv);
					lValuePreview.Text = resolv;
                }
			}
			// The duplicate check uses the preview text, so with variables enabled the resolved
			// value is compared.
			if (_hayStack.Contains(lValuePreview.Text))
			{
				lTextIsDuplicate.Visible = true;
				btOK.Enabled = false;
			}

			if (tbText.Text !=originalText)
			{
				SomethingChanged = true;
			}
		}

		private void TextEditDlg_Shown(object sender, EventArgs e)
		{
			// The picker opens on start when it is requested, or when the text has variables and
			// its resolved value is already a duplicate.
			if (ShowVarDialogOnStart ||
				(tbText.Text.Contains("{") && _curData != null && _parentItem != null && lTextIsDuplicate.Visible))
			{
				btInsertVariable_Click(btInsertVariable, new EventArgs());
			}
			tbText.Focus();
		}
		#endregion
	}
}
