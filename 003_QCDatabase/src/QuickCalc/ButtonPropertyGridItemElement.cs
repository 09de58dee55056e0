/*
 * Adds a small bordered image button to the value area of property grid rows whose property is a
 * string. The grid asks IsCompatible whether this element should render a row. The button's click
 * handler is attached when the children are created and detached when managed resources are
 * disposed.
 */
using System;
using QuickCalc.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace QuickCalc
{
	internal class ButtonPropertyGridItemElement : PropertyGridItemElement
	{
		private RadButtonElement button;

		protected override void CreateChildElements()
		{
			base.CreateChildElements();

			// The 16x16 resource image is scaled to 12x12 so it fits inside the 14x14 button,
			// which sits at the right end of the value element.
			this.button = new RadButtonElement()
			{
				Text = "",
				Image = new System.Drawing.Bitmap(Resources.value_16x16, new System.Drawing.Size(12, 12)),
				Margin = new System.Windows.Forms.Padding(1, 1, 1, 1),
				ShowBorder = true,
				Size = new System.Drawing.Size(14, 14),
				StretchHorizontally = false,
				Alignment = System.Drawing.ContentAlignment.MiddleRight,				
			};
			this.button.Click += button_Click;

			this.ValueElement.Children.Add(this.button);
		}

		protected override void DisposeManagedResources()
		{
			this.button.Click -= button_Click;
			base.DisposeManagedResources();
		}

		private void button_Click(object sender, EventArgs e)
		{
			PropertyGridValueElement ownerElement = ((RadElement)sender).Parent as PropertyGridValueElement;
		}

		/// <summary>
		/// Both editor overrides have empty bodies, so the base handling of an editor is never run
		/// for this element.
		/// </summary>
		public override void AddEditor(IInputEditor editor)
		{
		}

		public override void RemoveEditor(IInputEditor editor)
		{
		}

		public override bool IsCompatible(PropertyGridItemBase data, object context)
		{
			var pgItem = data as PropertyGridItem;
			// Only a PropertyGridItem whose property type is exactly string qualifies; any other
			// item fails either the 'as' cast or the type check.
			return (pgItem != null && pgItem.PropertyType == typeof(string));
		}

		/// <summary>
		/// Returning the base type lets the theme styles defined for PropertyGridItemElement apply
		/// to this subclass.
		/// </summary>
		protected override System.Type ThemeEffectiveType
		{
			get
			{
				return typeof(PropertyGridItemElement);
			}
		}
	}
}
