/*
 * Edits double values in a property grid and accepts either a plain number or an infix expression,
 * which RpnCalc evaluates. A split button opens a calculation dialog or a percentage-change
 * dialog. Each edited grid item carries a second PropertyGridItem in its Tag that holds the
 * formula string, while the item itself holds the numeric result. The item's Instance is the
 * MultiObjectCollection of the selected Element, ElementHasPosition or Position objects. BeginEdit
 * hooks text and key events, typed text that evaluates is kept as the new formula, and EndEdit
 * writes that formula to the tag item. CurrentData must be assigned before either dialog runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QCDatabase;
using QCDatabase.Entities;
using QuickCalc.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace QuickCalc
{	
	internal class CalcEditor : BaseInputEditor
	{
		/// <summary>
		/// Set when typed text evaluates to a number; Escape and EndEdit clear it. EndEdit copies
		/// _calcString into the tag item only while this flag is true.
		/// </summary>
		private bool _calcStringChanged;
		/// <summary>
		/// Raised just before a dialog writes its result into the text box, so TextBox_ValueChanged
		/// does not record that number as the formula; the dialog stores its own CalcString in the
		/// tag item instead.
		/// </summary>
		private bool _changedByDialog;
		private string _calcString;
		private QCCurrentData _currentData;
		private ElementCtrl _parentCtrl;

		private readonly RadSplitButtonElement btButton;
		private readonly RadButtonElement btCalcDlg;
		private readonly RadButtonElement btPercentChange;
		public CalcEditor()
		{

			btCalcDlg = new RadButtonElement()
			{
				Name = "defaultButton",
				Image = Resources.calculator_4_16,
				ImageAlignment = ContentAlignment.TopLeft,
				Text = Resources.Title_CalcDialog,
				TextImageRelation = TextImageRelation.ImageBeforeText,
				Margin = new Padding(1, 1, 1, 1),
				ShowBorder = false,
				Size = new System.Drawing.Size(12, 12),
				StretchHorizontally = false,
				Alignment = System.Drawing.ContentAlignment.MiddleLeft,
			};
			btCalcDlg.Click += btCalcDlg_Click;

			btPercentChange = new RadButtonElement()
			{
				Name = "percentChangeButton",
				Image = Resources.percentage_2_16,
				ImageAlignment = ContentAlignment.TopLeft,
				Text = Resources.Title_PercentageDialog,
				TextImageRelation = TextImageRelation.ImageBeforeText,
				Margin = new Padding(1, 1, 1, 1),
				ShowBorder = false,
				Size = new System.Drawing.Size(12, 12),
				StretchHorizontally = false,
				Alignment = System.Drawing.ContentAlignment.MiddleLeft,
			};
			btPercentChange.Click += BtPercentChange_Click;

			// The default item is the calculation dialog, so clicking the main part of the split
			// button opens it, while the arrow lists both dialogs.
			btButton = new RadSplitButtonElement()
			{
				AutoSize = false,
				Size = new System.Drawing.Size(30, 16),
			};
			btButton.ArrowButton.AutoSize = false;
			btButton.ArrowButton.Size = new System.Drawing.Size(10,14);

			btButton.Items.Add(btCalcDlg);
			btButton.Items.Add(btPercentChange);
			btButton.DefaultItem = btCalcDlg;
			btButton.Image = btCalcDlg.Image;			
			btButton.Text = "";
			// The cast succeeds because CreateEditorElement returns a RadButtonTextBoxElement; the
			// split button is placed to the right of the text.
			RadButtonTextBoxElement editorElement = this.EditorElement as RadButtonTextBoxElement;
			editorElement.AutoSize = true;
			editorElement.AutoSizeMode = RadAutoSizeMode.WrapAroundChildren;

			editorElement.RightButtonItems.Add(btButton);
		}

		private void BtPercentChange_Click(object sender, EventArgs e)
		{
			// The drop-down is closed before the modal dialog opens.
			btButton.HideDropDown();
			var pgItem = (OwnerElement as PropertyGridItemElement).Data as PropertyGridItem;
			var pgItemTag = pgItem.Tag as PropertyGridItem;
			var items = pgItem.Instance as MultiObjectCollection;

			// With nothing selected there is nothing to change.
			if (items.Count() == 0)
			{
				return;
			}

			string defaultValueString = pgItemTag.Value?.ToString();
			// The existing formula seeds the dialog only for a single selection that already has
			// one; otherwise the dialog starts from the '%OriginalFactor%' placeholder.
			if (string.IsNullOrWhiteSpace(defaultValueString) || items.Count() > 1)
			{
				defaultValueString = "%OriginalFactor%";
			}

			FactorChangePercentDlg frmFactorChange = new FactorChangePercentDlg(defaultValueString);
			if (items[0] is Element)
			{
				frmFactorChange.SetValues(2,2,1);
			}
			if (frmFactorChange.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}

			// Each item is updated through reflection using the names of the two grid items. The
			// tag's property must hold a string formula and the grid item's property a double, or
			// the casts throw. The old formula and the current value are combined with the
			// dialog's ResultString into a new formula, which replaces the old one.
			foreach (var item in items)
			{
				object propertyValue = item.GetType().GetProperty(pgItemTag.Name).GetValue(item);
				object originalFactorValue = item.GetType().GetProperty(pgItem.Name).GetValue(item);
				var calculationConfigString = Globals.GetFactorStringFromFactorPercentageString(frmFactorChange.ResultString, (string)propertyValue, (double)originalFactorValue);
				item.GetType().GetProperty(pgItemTag.Name).SetValue(item, calculationConfigString);
				
				// The numeric value is then recomputed from the new formula: an Element through
				// CalculateFactor, an ElementHasPosition with its element's variable list, and a
				// Position with no variables.
				if (item is Element)
				{
					(item as Element).CalculateFactor(true, null);
				}
				else if (item is ElementHasPosition)
				{
					item.GetType().GetProperty(pgItem.Name).SetValue(item, RpnCalc.Evaluate(calculationConfigString,(item as ElementHasPosition).Element.VariableList));
				}
				else if (item is Position)
				{
					item.GetType().GetProperty(pgItem.Name).SetValue(item, RpnCalc.Evaluate(calculationConfigString,null));
				}
			}

			// The first item's type picks the persistence call, and every item is saved against
			// the first item's Project. Cast throws if the selection mixes types.
			if (items[0] is Element)
			{
				CurrentData.UpdateEntitiesInDb<Element>(items.Cast<Element>().ToList(), (items[0] as Element).Project);
			}
			else if (items[0] is ElementHasPosition)
			{
				CurrentData.UpdateEntitiesInDb<ElementHasPosition>(items.Cast<ElementHasPosition>().ToList(), (items[0] as ElementHasPosition).Project);
			}
			else if (items[0] is Position)
			{
				CurrentData.UpdateEntitiesInDb<Position>(items.Cast<Position>().ToList(), (items[0] as Position).Project);
			}
			// The owning list control, if one is set, is refreshed so its rows show the new
			// values.
			ParentCtrl?.RefreshList();

		}


		public override void OnValidating(CancelEventArgs e)
		{
			base.OnValidating(e);		
		}

		public void OpenEditor()
		{
				// Runs the same handler as a click on the calculation entry, so callers can open
				// the dialog from code.
				btCalcDlg?.PerformClick();
		}


		private void btCalcDlg_Click(object sender, EventArgs e)
		{			
			var pgItem = (OwnerElement as PropertyGridItemElement).Data as PropertyGridItem;
			var pgItemTag = pgItem.Tag as PropertyGridItem;
			// With no formula yet, the current numeric value becomes the starting formula, so the
			// dialog opens on that number.
			if (string.IsNullOrWhiteSpace(pgItemTag.Value?.ToString()))
			{
				pgItemTag.Value = pgItem.Value?.ToString();
			}
			var items = pgItem.Instance as MultiObjectCollection;

			if (items.Count == 0)
			{
				return;
			}

			//Element - Argumente, Kosten
			if (items[0] is Element)
			{
				// For an Element the project is passed as both context arguments, and the item
				// itself is set as the calculation item only when exactly one is selected.
				CalcMassDlg frmCalcMass = new CalcMassDlg((items[0] as Element).Project, (items[0] as Element).Project, this.CurrentData, pgItemTag.Value as string);
				if (items.Count == 1)
				{
					frmCalcMass.SetCalcItem(items[0] as Element);
				}
				frmCalcMass.AllowVariables = true;	
				if (items.Count == 1)
				{
					frmCalcMass.InfoString = "[" + (items[0] as Element).GroupRow?.ToString() + "] " + (items[0] as Element).Name + " - [" + (items[0] as Element).Unit + "]";
				}
				else
				{
					frmCalcMass.InfoString = Resources.Text_MultipleSelection;
				}
				if (frmCalcMass.ShowDialog() == DialogResult.OK)
				{
					// The flag goes up before the text changes so the TextChanged handler leaves
					// _calcString alone. The result number then goes to the grid item and the
					// dialog's formula goes to the tag item.
					_changedByDialog = true;
					(this.EditorElement as RadButtonTextBoxElement).Text = frmCalcMass.ResultValue.ToString();
					pgItem.Value = frmCalcMass.ResultValue;
					pgItemTag.Value = frmCalcMass.CalcString;
				}
			 }

			// ElementHasPosition - Argumente, OVL
			if (items[0] is ElementHasPosition)
			{
				string startValue = pgItemTag.Value as string;
				// For an ElementHasPosition an empty formula starts at '1'.
				if (string.IsNullOrWhiteSpace(startValue))
				{
					startValue = "1";
				}
				CalcMassDlg frmCalcMass = new CalcMassDlg((items[0] as ElementHasPosition).Element, (items[0] as ElementHasPosition).Project, this.CurrentData, startValue)
				{
					AllowVariables = true
				};
				if (items.Count == 1)
				{
					frmCalcMass.InfoString = "[" + (items[0] as ElementHasPosition).Element.ToString() + "] " + (items[0] as ElementHasPosition).Position.Name;
					frmCalcMass.SetCalcItem(items[0] as ElementHasPosition);
				}
				else
				{
					frmCalcMass.InfoString = Resources.Text_MultipleSelection;
				}
				if (frmCalcMass.ShowDialog() == DialogResult.OK)
				{
					_changedByDialog = true;
					(EditorElement as RadButtonTextBoxElement).Text = frmCalcMass.ResultValue.ToString();
					
					pgItemTag.Value = frmCalcMass.CalcString;
					pgItem.Value = frmCalcMass.ResultValue;
				}
			}

			// Position - OVL
			if (items[0] is Position)
			{
				// The Position dialog gets an extra false argument, and no calculation item is set
				// on it.
				CalcMassDlg frmCalcMass = new CalcMassDlg(items[0] as Position, (items[0] as Position).Project, this.CurrentData, pgItemTag.Value as string, false);
				if (items.Count == 1)
				{
					frmCalcMass.InfoString = (items[0] as Position).PositionNumber + " - " + (items[0] as Position).Name;
				}
				else
				{
					frmCalcMass.InfoString = Resources.Text_MultipleSelection;
				}
				if (frmCalcMass.ShowDialog() == DialogResult.OK)
				{
					_changedByDialog = true;
					(EditorElement as RadButtonTextBoxElement).Text = frmCalcMass.ResultValue.ToString();
					

					pgItemTag.Value = frmCalcMass.CalcString;
					pgItem.Value = frmCalcMass.ResultValue;
					return;
				}
			}
		}

		public ElementCtrl ParentCtrl
		{
			get { return _parentCtrl; }
			set { _parentCtrl = value; }
		}

		public QCCurrentData CurrentData
		{
			get
			{
				// Reading this before it is assigned logs the error through Globals and then
				// throws, so the owner must set CurrentData before either dialog path runs.
				if (_currentData == null)
				{
					Exception e = new NullReferenceException("Currentdata not initialized!");
					Globals.TheInstance.LogException(e, "", true);
					throw e;
				}
				return _currentData;
			}
			set { _currentData = value; }
		}

		public override object Value
		{
			// Empty or unevaluable text falls back to the value last set, and a fallback of NaN,
			// stored for null, returns null. For example, text '3*4' returns 12.0, and text 'abc'
			// after Value = 5.0 returns 5.0.
			get
			{
				RadButtonTextBoxElement editor = (RadButtonTextBoxElement)this.EditorElement;
				double val;
				if (string.IsNullOrWhiteSpace(editor.Text) || !Calculate(editor.Text, out val, false))
				{
					if (double.IsNaN((double)this.originalValue))
					{
						return null;
					}
					return (double)this.originalValue;
				}
				return (double)val;
			}
			set
			{
				RadButtonTextBoxElement editor = (RadButtonTextBoxElement)this.EditorElement;
				// Null is stored as NaN so the getter can tell a missing value apart from a
				// number.
				if (value != null)
				{
					editor.Text = ((double)value).ToString();
					this.originalValue = (double)value;
				}
				else
				{
					editor.Text = "";
					this.originalValue = double.NaN;
				}
			}
		}

		public override Type DataType
		{
			get
			{
				return typeof(double);
			}
		}

		protected override RadElement CreateEditorElement()
		{
			return new RadButtonTextBoxElement();
		}

		public override void BeginEdit()
		{
			// The handlers are attached for each edit session and removed in EndEdit. Clearing the
			// local back colour removes any red marker left from earlier text.
			base.BeginEdit();			
			this.EditorElement.Focus();
			((RadTextBoxElement)this.EditorElement).TextChanged += new EventHandler(this.TextBox_ValueChanged);
			((RadButtonTextBoxElement)this.EditorElement).ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
			((RadButtonTextBoxElement)this.EditorElement).TextBoxItem.PreviewKeyDown += TextBoxItem_PreviewKeyDown;
		}

		private void TextBoxItem_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Escape drops the typed formula, so EndEdit will not write it to the tag item.
			if (e.KeyData == Keys.Escape)
			{
				_calcStringChanged = false;
			}
		}

		private void TextBox_ValueChanged(object sender, EventArgs e)
		{
			RadButtonTextBoxElement radBtnTextBox = (sender as RadButtonTextBoxElement);
			double temp;
			// Plain numbers and valid expressions reset the background, and text that Calculate
			// rejects turns it red. For example, '2*3' fails TryParse, but Calculate returns 6, so
			// the colour resets.
			if (double.TryParse((sender as RadButtonTextBoxElement).Text, out temp))
			{
				radBtnTextBox.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
			}
			else if (!Calculate((sender as RadButtonTextBoxElement).Text, out temp, false))
			{
				radBtnTextBox.BackColor = Color.Red;
			}
			else
			{
				radBtnTextBox.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
			}
			// temp is NaN only when both parses fail, so invalid text is never recorded, and text
			// written by a dialog is skipped too; '2*3' with temp 6 is kept as the formula.
			if (!double.IsNaN(temp) && !_changedByDialog)
			{
				_calcString = radBtnTextBox.Text;
				_calcStringChanged = true;
			}
		}

		private bool Calculate(string calcString, out double value, bool showError = false)
		{
			try
			{
				// The infix text is converted to RPN with variables and infinity allowed, then
				// evaluated. Any exception yields false and NaN, and a message box appears only
				// when showError is true.
				value = RpnCalc.Calculate(RpnCalc.InfixToRpn(calcString, RpnCalc.RpnOptions.AllVariables | RpnCalc.RpnOptions.InfinityValueAllowed));
				return true;
			}
			catch(Exception e)
			{
				if (showError)
					RadMessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
				value = double.NaN;
				return false;
			}
		}

		public override bool EndEdit()
		{
			((RadTextBoxElement)this.EditorElement).TextChanged -= new EventHandler(this.TextBox_ValueChanged);
			((RadButtonTextBoxElement)this.EditorElement).TextBoxItem.PreviewKeyDown -= TextBoxItem_PreviewKeyDown;
			((RadButtonTextBoxElement)this.EditorElement).ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);

			PropertyGridItemElement pgItemElm = OwnerElement as PropertyGridItemElement;
			// The formula is written only when typing changed it and the grid reports the item as
			// modified. Raising ValueChanged on the property table then notifies the grid's
			// listeners.
			if (pgItemElm != null && _calcStringChanged)
			{
				if ((((OwnerElement as PropertyGridItemElement).Data as PropertyGridItem) as PropertyGridItem).IsModified)
				{
					((((PropertyGridItemElement)OwnerElement).Data as PropertyGridItem).Tag as PropertyGridItem).Value = _calcString;
					pgItemElm?.PropertyTableElement?.RaiseValueChanged(EventArgs.Empty);
				}
			}
			// Both flags are cleared at every end of edit, whether or not anything was written.
			_calcStringChanged = false;
			_changedByDialog = false;
			return base.EndEdit();
		}
	}
}
