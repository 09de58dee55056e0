/*
 * Lets the user pick a variable and a display format, and builds a placeholder string of the form
 * {name:code} from those choices. SetData hands the data to the embedded variable list and
 * subscribes to its events. After that, every selection, variable edit or option change runs
 * UpdateVarString. UpdateVarString rebuilds VarString, shows it in the preview box and, for
 * Element parents, shows the replaced text. SetCurrentString parses an existing placeholder back
 * into the option controls and selects its variable.
 */
using QCDatabase.Entities;
using Telerik.WinControls.UI;

namespace QCDatabase.Controls
{
	public class SelectTextVariableCtrl : System.Windows.Forms.UserControl
	{
		private QCCurrentData _curData;
		private QCDbItem _parentItem;
		/// <summary>
		/// Holds the last built placeholder; it is set to an empty string while no variable is
		/// selected.
		/// </summary>
		public string VarString;

		private System.ComponentModel.IContainer components;
		private QuickCalc.VarMgmtCtrl varMgmtCtrl;
		private RadRadioButton rbUnitOnly;
		private RadRadioButton rbDescriptionOnly;
		private RadRadioButton rbValue;
		private RadCheckBox cbIncludeUnit;
		private RadSpinEditor spinDecimalPlaces;
		private RadLabel lValuePreview;
		private RadTextBox tbVarStringPreview;
		private RadGroupBox rgbPreview;
		private RadLabel lDecimalPlaces;
		private RadLabel lMultiplicator;
		private RadDropDownList ddMultiplicator;
		private RadCheckBox cbOnlyIfTrue;

		#region Events

		public delegate void VarRenamedEvent(object source, QuickCalc.VarEventArgs e);

		public delegate void VarDescriptionChangedEvent(object source, QuickCalc.VarEventArgs e);

		public delegate void VarChangedEvent(object source, QuickCalc.VarEventArgs e);

		public delegate void VarSelectionChangedEvent(object source, QuickCalc.VarEventArgs e);

		public event VarChangedEvent OnVarChanged;
		public event VarRenamedEvent OnVarRenamed;
		public event VarDescriptionChangedEvent OnVarDescriptionChanged;
		public event VarSelectionChangedEvent OnVarSelectionChanged;

		#endregion

		public Project ParentProject => varMgmtCtrl.ParentProject;

		public SelectTextVariableCtrl()
		{
			InitializeComponent();

			ddMultiplicator.Text = "1";
			ddMultiplicator.DropDownHeight += 25;
			// Restores the decimal places last typed by the user; spinDecimalPlaces_ValueChanged
			// saves a new value only while the spinner has focus.
			spinDecimalPlaces.Value = QuickCalc.Properties.QuickCalcSettings.Default.TextVarLastUsedDecimalPlaces;
		}

		#region Public Methods

		public void SetCurrentString(string varString)
		{
			// Braces become spaces and are trimmed, so "{Len:U3*0.1}" splits into "Len" and
			// "U3*0.1". Input without exactly one colon is ignored.
			var parts = varString.Replace('{', ' ').Replace('}', ' ').Trim().Split(':');
			if (parts.Length != 2)
			{
				return;
			}

			// Lowercasing accepts the upper-case codes that UpdateVarString writes as well as
			// lower-case ones.
			var option = parts[1].Substring(0, 1).ToLower();

			switch (option)
			{
				case "n":
				case "u":
					rbValue.CheckState = System.Windows.Forms.CheckState.Checked;
					// For "U3*0.1" this gives "3" as the decimal places and "0.1" as the
					// multiplier. If the digits do not parse, the spinner keeps its current value.
					var valueParts = parts[1].Substring(1).Split('*');
					var dp = 2;
					if (int.TryParse(valueParts[0], out dp))
					{
						spinDecimalPlaces.Value = dp;
					}

					if (valueParts.Length > 1)
					{
						ddMultiplicator.Text = valueParts[1];
					}

					cbIncludeUnit.Checked = option == "u";
					break;
				case "a":
					rbUnitOnly.CheckState = System.Windows.Forms.CheckState.Checked;
					break;
				case "b":
					rbDescriptionOnly.CheckState = System.Windows.Forms.CheckState.Checked;
					break;
				case "y":
					rbDescriptionOnly.CheckState = System.Windows.Forms.CheckState.Checked;
					cbOnlyIfTrue.Checked = true;
					break;
				case "x":
					rbUnitOnly.CheckState = System.Windows.Forms.CheckState.Checked;
					cbOnlyIfTrue.Checked = true;
					break;
				// These only-if-true value codes carry no decimal places, so the spinner is left
				// as it is.
				case "v":
				case "m":
					rbValue.CheckState = System.Windows.Forms.CheckState.Checked;
					cbOnlyIfTrue.Checked = true;
					cbIncludeUnit.Checked = option == "v";
					break;
			}

			// The variable is selected last, after all options have been set from the string.
			varMgmtCtrl.SelectVar(parts[0]);
		}

		public void SetData(QCCurrentData curData, QCDbItem parentItem)
		{
			varMgmtCtrl.CurrentData = _curData = curData;
			varMgmtCtrl.ParentItem = _parentItem = parentItem;

			// Handlers are attached here and not in the constructor, so nothing is forwarded or
			// rebuilt before SetData runs.
			varMgmtCtrl.OnSelectionChanged += VarMgmtCtrl_OnVarSelectionChanged;
			varMgmtCtrl.OnVarChanged += VarMgmtCtrl_OnVarChanged;
			varMgmtCtrl.OnVarRenamed += VarMgmtCtrl_OnVarRenamed;
			varMgmtCtrl.OnVarDescriptionChanged += VarMgmtCtrl_OnVarDescriptionChanged;
			varMgmtCtrl.OnVarDoubleClick += VarMgmtCtrl_OnVarDoubleClick;
			UpdateVarString();
		}

		#endregion

		#region Standard Events

		private void VarMgmtCtrl_OnVarDoubleClick(object source, QuickCalc.VarEventArgs e)
		{
			varMgmtCtrl.EditCurrentVariable();
		}

		private void VarMgmtCtrl_OnVarDescriptionChanged(object source, QuickCalc.VarEventArgs e)
		{
			UpdateVarString();
			OnVarDescriptionChanged?.Invoke(this, e);
		}

		private void VarMgmtCtrl_OnVarRenamed(object source, QuickCalc.VarEventArgs e)
		{
			UpdateVarString();
			OnVarRenamed?.Invoke(this, e);
		}

		private void VarMgmtCtrl_OnVarSelectionChanged(object source, QuickCalc.VarEventArgs e)
		{
			UpdateVarString();
			OnVarSelectionChanged?.Invoke(this, e);
		}

		private void VarMgmtCtrl_OnVarChanged(object source, QuickCalc.VarEventArgs e)
		{
			UpdateVarString();
			OnVarChanged?.Invoke(this, e);
		}

		private void UpdateVarString()
		{
			// This first enables the value options according to the Value radio button; for a
			// selected variable, the lines below then set them from its boolean flag.
			var b = spinDecimalPlaces.Enabled = ddMultiplicator.Enabled = rbValue.IsChecked;
			cbIncludeUnit.Enabled = b;

			if (varMgmtCtrl.CurrentVariable == null)
			{
				VarString = "";
				return;
			}

			cbOnlyIfTrue.Visible = varMgmtCtrl.CurrentVariable.IsBooleanVariable;
			cbIncludeUnit.Enabled = !varMgmtCtrl.CurrentVariable.IsBooleanVariable;
			spinDecimalPlaces.Enabled = !varMgmtCtrl.CurrentVariable.IsBooleanVariable;
			ddMultiplicator.Enabled = !varMgmtCtrl.CurrentVariable.IsBooleanVariable;
			rbUnitOnly.Enabled = !varMgmtCtrl.CurrentVariable.IsBooleanVariable;
			// The only-if-true choice counts only for boolean variables, because the check box is
			// hidden for all others.
			var onlyIfTrue = varMgmtCtrl.CurrentVariable.IsBooleanVariable && cbOnlyIfTrue.Checked;


			VarString = "{" + varMgmtCtrl.CurrentVariable?.VariableName + ":";

			if (rbValue.IsChecked)
			{
				if (onlyIfTrue)
				{
					VarString += cbIncludeUnit.Checked ? "V" : "M";
				}
				else
				{
					// The decimal places are written after the code letter. For example, Include
					// unit with 3 places gives "U3", and without it gives "N3".
					VarString += (cbIncludeUnit.Checked ? "U" : "N") + spinDecimalPlaces.Value;
				}

				if (ddMultiplicator.Text != "1")
				{
					// Commas become dots, so a typed "0,1" gives "{Len:U3*0.1}". A multiplier of
					// "1" is left out.
					VarString += "*" + ddMultiplicator.Text.Replace(',', '.');
				}
			}
			else
			{
				if (onlyIfTrue)
				{
					VarString += rbDescriptionOnly.IsChecked ? "Y" : "X";
				}
				else
				{
					VarString += rbDescriptionOnly.IsChecked ? "B" : "A";
				}
			}

			VarString += "}";
			tbVarStringPreview.Text = VarString;

			// The value preview is refreshed only when the parent item is an Element; for other
			// parents the label keeps its old text.
			if (_parentItem is Element el)
			{
				var result = "";
				el.TryTextVarReplacement(VarString, out result);
				lValuePreview.Text = result;
			}
		}

		private void Setting_ToggleStateChanged(object sender, StateChangedEventArgs args)
		{
			UpdateVarString();
		}

		private void spinDecimalPlaces_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateVarString();

			// The focus check keeps changes made by code, such as in the constructor or
			// SetCurrentString, out of the saved setting.
			if (spinDecimalPlaces.Focused)
			{
				QuickCalc.Properties.QuickCalcSettings.Default.TextVarLastUsedDecimalPlaces = (int)spinDecimalPlaces.Value;
			}
		}

		private void ddMultiplicator_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
		{
			UpdateVarString();
		}

		private void ddMultiplicator_TextChanged(object sender, System.EventArgs e)
		{
			UpdateVarString();
		}

		#endregion

		private void cbOnlyIfTrue_ToggleStateChanged(object sender, StateChangedEventArgs args)
		{
			UpdateVarString();
		}

		#region Designer

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the child controls and limits decimal places to 0–10. It fills the multiplier
		/// list with powers of ten from 1000 to 0.001 and wires the option toggles and the
		/// multiplier text to rebuild the string.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTextVariableCtrl));
			var item1000 = new RadListDataItem();
			var item100 = new RadListDataItem();
			var item10 = new RadListDataItem();
			var item1 = new RadListDataItem();
			var item01 = new RadListDataItem();
			var item001 = new RadListDataItem();
			var item0001 = new RadListDataItem();
			rbUnitOnly = new RadRadioButton();
			rbDescriptionOnly = new RadRadioButton();
			rbValue = new RadRadioButton();
			cbIncludeUnit = new RadCheckBox();
			spinDecimalPlaces = new RadSpinEditor();
			lValuePreview = new RadLabel();
			tbVarStringPreview = new RadTextBox();
			rgbPreview = new RadGroupBox();
			lDecimalPlaces = new RadLabel();
			lMultiplicator = new RadLabel();
			ddMultiplicator = new RadDropDownList();
			cbOnlyIfTrue = new RadCheckBox();
			varMgmtCtrl = new QuickCalc.VarMgmtCtrl();
			((System.ComponentModel.ISupportInitialize)rbUnitOnly).BeginInit();
			((System.ComponentModel.ISupportInitialize)rbDescriptionOnly).BeginInit();
			((System.ComponentModel.ISupportInitialize)rbValue).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbIncludeUnit).BeginInit();
			((System.ComponentModel.ISupportInitialize)spinDecimalPlaces).BeginInit();
			((System.ComponentModel.ISupportInitialize)lValuePreview).BeginInit();
			((System.ComponentModel.ISupportInitialize)tbVarStringPreview).BeginInit();
			((System.ComponentModel.ISupportInitialize)rgbPreview).BeginInit();
			rgbPreview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)lDecimalPlaces).BeginInit();
			((System.ComponentModel.ISupportInitialize)lMultiplicator).BeginInit();
			((System.ComponentModel.ISupportInitialize)ddMultiplicator).BeginInit();
			((System.ComponentModel.ISupportInitialize)cbOnlyIfTrue).BeginInit();
			SuspendLayout();
			// 
			// rbUnitOnly
			// 
			resources.ApplyResources(rbUnitOnly, "rbUnitOnly");
			rbUnitOnly.Name = "rbUnitOnly";
			rbUnitOnly.TabStop = false;
			rbUnitOnly.ToggleStateChanged += Setting_ToggleStateChanged;
			// 
			// rbDescriptionOnly
			// 
			resources.ApplyResources(rbDescriptionOnly, "rbDescriptionOnly");
			rbDescriptionOnly.Name = "rbDescriptionOnly";
			rbDescriptionOnly.TabStop = false;
			rbDescriptionOnly.ToggleStateChanged += Setting_ToggleStateChanged;
			// 
			// rbValue
			// 
			resources.ApplyResources(rbValue, "rbValue");
			rbValue.CheckState = System.Windows.Forms.CheckState.Checked;
			rbValue.Name = "rbValue";
			rbValue.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
			rbValue.ToggleStateChanged += Setting_ToggleStateChanged;
			// 
			// cbIncludeUnit
			// 
			resources.ApplyResources(cbIncludeUnit, "cbIncludeUnit");
			cbIncludeUnit.Name = "cbIncludeUnit";
			cbIncludeUnit.ToggleStateChanged += Setting_ToggleStateChanged;
			// 
			// spinDecimalPlaces
			// 
			resources.ApplyResources(spinDecimalPlaces, "spinDecimalPlaces");
			spinDecimalPlaces.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			spinDecimalPlaces.Name = "spinDecimalPlaces";
			spinDecimalPlaces.ValueChanged += spinDecimalPlaces_ValueChanged;
			// 
			// lValuePreview
			// 
			resources.ApplyResources(lValuePreview, "lValuePreview");
			lValuePreview.BackColor = System.Drawing.SystemColors.ControlDark;
			lValuePreview.Name = "lValuePreview";
			// 
			// tbVarStringPreview
			// 
			resources.ApplyResources(tbVarStringPreview, "tbVarStringPreview");
			tbVarStringPreview.Name = "tbVarStringPreview";
			// 
			// rgbPreview
			// 
			rgbPreview.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			resources.ApplyResources(rgbPreview, "rgbPreview");
			rgbPreview.Controls.Add(tbVarStringPreview);
			rgbPreview.Controls.Add(lValuePreview);
			rgbPreview.Name = "rgbPreview";
			// 
			// lDecimalPlaces
			// 
			resources.ApplyResources(lDecimalPlaces, "lDecimalPlaces");
			lDecimalPlaces.Name = "lDecimalPlaces";
			// 
			// lMultiplicator
			// 
			resources.ApplyResources(lMultiplicator, "lMultiplicator");
			lMultiplicator.Name = "lMultiplicator";
			// 
			// ddMultiplicator
			// 
			resources.ApplyResources(ddMultiplicator, "ddMultiplicator");
			ddMultiplicator.DropDownAnimationEnabled = true;
			item1000.Text = "1000";
			item100.Text = "100";
			item10.Text = "10";
			item1.Text = "1";
			item01.Text = "0.1";
			item001.Text = "0.01";
			item0001.Text = "0.001";
			ddMultiplicator.Items.Add(item1000);
			ddMultiplicator.Items.Add(item100);
			ddMultiplicator.Items.Add(item10);
			ddMultiplicator.Items.Add(item1);
			ddMultiplicator.Items.Add(item01);
			ddMultiplicator.Items.Add(item001);
			ddMultiplicator.Items.Add(item0001);
			ddMultiplicator.Name = "ddMultiplicator";
			ddMultiplicator.TextChanged += ddMultiplicator_TextChanged;
			// 
			// cbOnlyIfTrue
			// 
			resources.ApplyResources(cbOnlyIfTrue, "cbOnlyIfTrue");
			cbOnlyIfTrue.Name = "cbOnlyIfTrue";
			cbOnlyIfTrue.TextWrap = true;
			cbOnlyIfTrue.ToggleStateChanged += cbOnlyIfTrue_ToggleStateChanged;
			// 
			// varMgmtCtrl
			// 
			resources.ApplyResources(varMgmtCtrl, "varMgmtCtrl");
			varMgmtCtrl.CurrentData = null;
			varMgmtCtrl.Name = "varMgmtCtrl";
			varMgmtCtrl.ParentItems = null;
			varMgmtCtrl.ReadOnly = false;
			// 
			// SelectTextVariableCtrl
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(rgbPreview);
			Controls.Add(cbOnlyIfTrue);
			Controls.Add(ddMultiplicator);
			Controls.Add(lMultiplicator);
			Controls.Add(lDecimalPlaces);
			Controls.Add(spinDecimalPlaces);
			Controls.Add(cbIncludeUnit);
			Controls.Add(rbValue);
			Controls.Add(rbUnitOnly);
			Controls.Add(rbDescriptionOnly);
			Controls.Add(varMgmtCtrl);
			Name = "SelectTextVariableCtrl";
			((System.ComponentModel.ISupportInitialize)rbUnitOnly).EndInit();
			((System.ComponentModel.ISupportInitialize)rbDescriptionOnly).EndInit();
			((System.ComponentModel.ISupportInitialize)rbValue).EndInit();
			((System.ComponentModel.ISupportInitialize)cbIncludeUnit).EndInit();
			((System.ComponentModel.ISupportInitialize)spinDecimalPlaces).EndInit();
			((System.ComponentModel.ISupportInitialize)lValuePreview).EndInit();
			((System.ComponentModel.ISupportInitialize)tbVarStringPreview).EndInit();
			((System.ComponentModel.ISupportInitialize)rgbPreview).EndInit();
			rgbPreview.ResumeLayout(false);
			rgbPreview.PerformLayout();
			((System.ComponentModel.ISupportInitialize)lDecimalPlaces).EndInit();
			((System.ComponentModel.ISupportInitialize)lMultiplicator).EndInit();
			((System.ComponentModel.ISupportInitialize)ddMultiplicator).EndInit();
			((System.ComponentModel.ISupportInitialize)cbOnlyIfTrue).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
