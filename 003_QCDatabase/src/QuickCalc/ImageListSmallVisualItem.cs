/*
 * Shows one list view entry as a 75 by 75 thumbnail above a one-line caption, for items bound to
 * any of four image link entities. CreateChildElements builds a vertical stack that holds the
 * image and text elements. SynchronizeProperties then reads the format, bytes and description of
 * the linked image and shows a PDF icon, the decoded picture or a fallback icon.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Telerik.WinControls;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;
using System.ComponentModel;
using System.Windows.Forms;


namespace QuickCalc
{
    public class ImageListSmallVisualItem : SimpleListViewVisualItem
    {
        public RadImageItem imageElement;
        public LightVisualElement textElement;
        private StackLayoutPanel stackLayout;

        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            // Equal child widths keep the caption as wide as the thumbnail above it.
            this.stackLayout = new StackLayoutPanel();
            this.stackLayout.Orientation = Orientation.Vertical;
            this.stackLayout.EqualChildrenWidth = true;
            this.stackLayout.EqualChildrenHeight = false;
            this.imageElement = new RadImageItem();
            // Pinning the minimum, maximum and current size to 75 by 75 keeps every cell the same
            // size whatever the source picture, matching the thumbnails built below.
            this.imageElement.MinSize
                = this.imageElement.MaxSize
                = this.imageElement.Size
                = new Size(75, 75);
            // The image lets the parent item handle clicks on it, so clicking the picture acts on
            // the list entry.
            this.imageElement.ShouldHandleMouseInput = false;
            this.imageElement.NotifyParentOnMouseInput = true;
            this.imageElement.AutoSizeMode =  RadAutoSizeMode.Fit;
            this.imageElement.FitToSizeMode = RadFitToSizeMode.FitToParentBounds;
            this.stackLayout.Children.Add(this.imageElement);
            this.textElement = new LightVisualElement();
            this.textElement.Size
                = this.textElement.MinSize
                = this.textElement.MaxSize
                = new Size(75, 15);
            this.textElement.ShouldHandleMouseInput = false;
            this.textElement.NotifyParentOnMouseInput = false;
            this.textElement.AutoSizeMode = RadAutoSizeMode.Fit;
            this.textElement.FitToSizeMode = RadFitToSizeMode.FitToParentBounds;
            this.stackLayout.Children.Add(this.textElement);;
            Children.Add(this.stackLayout);
        }

        protected override void SynchronizeProperties()
        {
            base.SynchronizeProperties();

            // Any exception during lookup or decoding is swallowed, and the item keeps whatever
            // was set before the failure.
            try
            {
                // Clearing the item's own Text leaves textElement as the only caption.
                this.Text = "";

                // Empty defaults let format.ToLower run when no image is linked, and the null bin
                // then selects the fallback icon.
                var format = "";
                byte[] bin = null;
                var toolTipText = "";
                QCDatabase.Entities.Image imageData = null;
                // Any other bound type leaves imageData null.
                if(Data.DataBoundItem is QCDatabase.Entities.DescriptionHasImage)
                {
                    imageData = ((QCDatabase.Entities.DescriptionHasImage)Data.DataBoundItem).Image; 
                }else if(Data.DataBoundItem is QCDatabase.Entities.NoteHasImage)
                {
                    imageData = ((QCDatabase.Entities.NoteHasImage)Data.DataBoundItem).Image; 
                }else if(Data.DataBoundItem is QCDatabase.Entities.ProjectHasImage)
                {
                    imageData = ((QCDatabase.Entities.ProjectHasImage)Data.DataBoundItem).Image; 
                }else if(Data.DataBoundItem is QCDatabase.Entities.ElementHasImage)
                {
                    imageData = ((QCDatabase.Entities.ElementHasImage)Data.DataBoundItem).Image; 
                }
                if (imageData != null)
                {
                    format = imageData.Format;
                    bin = imageData.ImageData;
                    toolTipText = imageData.Description;
                }

                // The PDF check runs before decoding, so PDF bytes are never decoded and a stock
                // icon is shown instead. It ignores case, so "PDF" matches too.
                if (format.ToLower().Contains("pdf"))
                {
                    // The callback that never aborts and the zero pointer only fill the parameters
                    // GetThumbnailImage requires.
                    this.imageElement.Image = Properties.Resources.pdf.GetThumbnailImage(75, 75, () => false, IntPtr.Zero);
                }
                else if(bin!=null)
                {
                    this.imageElement.Image = Helpers.ImageFromBinary(bin).GetThumbnailImage(75, 75, () => false, IntPtr.Zero);
                }else
                {
                    this.imageElement.Image = Properties.Resources.no.GetThumbnailImage(75,75, () => false, IntPtr.Zero);
                }
                this.imageElement.ToolTipText = toolTipText;
                this.textElement.Text = toolTipText;

            }
            catch { }
        }
        /// <summary>
        /// Returning the base type applies theme settings for SimpleListViewVisualItem to this
        /// subclass.
        /// </summary>
        protected override Type ThemeEffectiveType
        {
            get { return typeof(SimpleListViewVisualItem); }
        }
    }       


}
