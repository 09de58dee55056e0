/*
 * Replaces the property grid's help area with one whose title and description sit inside a scroll
 * viewer, so long descriptions can scroll. Each class overrides one factory method: the grid
 * creates QCPropertyGridElement, which creates QCPropertyGridSplitElement, which creates
 * QCPropertyGridHelpElement. ThemeEffectiveType returns the base types so their existing theme
 * styles still apply.
 */
using System;

using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Layouts;

namespace QuickCalc
{
	public class QCPropertyGrid : RadPropertyGrid
	{
		protected override PropertyGridElement CreatePropertyGridElement()
		{
			return new QCPropertyGridElement();
		}
	}

	public class QCPropertyGridElement : PropertyGridElement
	{
		protected override PropertyGridSplitElement CreateSplitElement()
		{
			return new QCPropertyGridSplitElement();
		}

		protected override Type ThemeEffectiveType
		{
			get
			{
				return typeof(PropertyGridElement);
			}
		}
	}

	public class QCPropertyGridSplitElement : PropertyGridSplitElement
	{
		protected override PropertyGridHelpElement CreateHelpElement()
		{
			return new QCPropertyGridHelpElement();
		}
	}

	public class QCPropertyGridHelpElement : PropertyGridHelpElement
	{
		RadScrollViewer scrollViewer;
		DockLayoutPanel panel;
		PropertyGridHelpTitleElement titleElement;
		PropertyGridHelpContentElement contentElement;

		protected override void CreateChildElements()
		{
			// Initialize element fields
			this.scrollViewer = new RadScrollViewer();
			this.scrollViewer.ShowFill = this.scrollViewer.ShowBorder = false;

			this.panel = new DockLayoutPanel();
			// The title is docked at the top, and with LastChildFill the content fills the rest of
			// the panel.
			this.panel.LastChildFill = true;

			this.titleElement = new PropertyGridHelpTitleElement();
			this.contentElement = new PropertyGridHelpContentElement() { TextWrap = true };

			// Set child elements
			this.panel.Children.Add(this.titleElement);
			DockLayoutPanel.SetDock(this.titleElement, Dock.Top);
			this.panel.Children.Add(this.contentElement);

			// Assign private properties through reflection
			typeof(PropertyGridHelpElement).GetField("titleElement", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this, titleElement);
			// Like titleElement just before it, this sets the base class's private field to the
			// element created here, so the base class refers to the instances inside the scroll
			// viewer. GetField returns null if the field name is absent, and SetValue then throws.
			typeof(PropertyGridHelpElement).GetField("contentElement", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(this, contentElement);

			// Assign viewport to scrollViewer
			this.scrollViewer.Viewport = panel;

			// Set child element of help element
			this.Children.Add(this.scrollViewer);
		}

		protected override Type ThemeEffectiveType
		{
			get
			{
				return typeof(PropertyGridHelpElement);
			}
		}

		protected override System.Drawing.SizeF ArrangeOverride(System.Drawing.SizeF finalSize)
		{
			// Base implementation arranges inner elements
			System.Drawing.SizeF result = base.ArrangeOverride(finalSize);
			// Arrange scrollViewer
			scrollViewer.Arrange(new System.Drawing.RectangleF(System.Drawing.PointF.Empty, finalSize));
			// The content's maximum width is the arranged width less 17, and only the width is
			// capped. For example, a help area 300 wide limits the wrapping text to 283.
			contentElement.MaxSize = new System.Drawing.Size((int)finalSize.Width - 17, 0);

			return result;
		}
	}
}
