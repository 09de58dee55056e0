/*
 * Renders one list-view entry as a fixed 98x80 thumbnail above a wrapped caption, for rows bound
 * to image records. CreateChildElements builds a vertical stack of image, spacer and caption.
 * SynchronizeProperties then resolves an image entity from the bound row, either directly or
 * through one of several link entities, and fills the thumbnail and caption. ThemeEffectiveType
 * lets the item take the theme styling of its base class.
 */
using QCDatabase.Entities;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.UI;
using Entities = QCDatabase.Entities;

namespace QuickCalc
{
    public class ImageListBigVisualItem : SimpleListViewVisualItem
    {
        public RadImageItem imageElement;
        /// <summary>
        /// After CreateChildElements, this field refers to the caption element, because the spacer
        /// built first is replaced when the field is reassigned.
        /// </summary>
        public LightVisualElement textElement;
        private StackLayoutPanel stackLayout;

        protected override void CreateChildElements()
        {
            base.CreateChildElements();

            this.stackLayout = new StackLayoutPanel();
            this.stackLayout.Orientation = Orientation.Vertical;
            this.stackLayout.EqualChildrenWidth = true;
            this.stackLayout.EqualChildrenHeight = false;

            this.imageElement = new RadImageItem();
            this.imageElement.MinSize = this.imageElement.MaxSize = this.imageElement.Size = new Size(98, 80);
            // The image does not handle mouse input itself and passes it to the parent item.
            this.imageElement.ShouldHandleMouseInput = false;
            this.imageElement.NotifyParentOnMouseInput = true;
            this.imageElement.AutoSizeMode = RadAutoSizeMode.FitToAvailableSize;
            this.imageElement.FitToSizeMode = RadFitToSizeMode.FitToParentContent;
            this.stackLayout.Children.Add(this.imageElement);

            // Add space between imagem and text
            textElement = new LightVisualElement();
            textElement.ShouldHandleMouseInput = false;
            textElement.NotifyParentOnMouseInput = false;
            // A fixed 5-pixel-high blank element serves as the spacer.
            textElement.MinSize = textElement.MaxSize = textElement.Size = new Size(98, 5);
            this.stackLayout.Children.Add(textElement);

            // Reassigning the field drops the reference to the spacer, but the spacer stays in the
            // stack's children.
            textElement = new LightVisualElement();
            textElement.ShouldHandleMouseInput = false;
            textElement.NotifyParentOnMouseInput = false;
            textElement.MinSize = textElement.MaxSize = textElement.Size = new Size(98, 25);
            textElement.AutoSizeMode = RadAutoSizeMode.FitToAvailableSize;
            textElement.FitToSizeMode = RadFitToSizeMode.FitToParentContent;
            textElement.TextWrap = true;
            this.stackLayout.Children.Add(textElement);

            this.Children.Add(this.stackLayout);
        }

        protected override void SynchronizeProperties()
        {
            try {
                // Any exception from base synchronization is discarded, so the thumbnail and
                // caption below are still set.
                base.SynchronizeProperties();
            } catch {}

            // The item's own text is cleared, because the description is shown in the caption
            // element instead.
            Text = "";

            Entities.Image image = null;

            // The first matching type wins. Any other bound type leaves image null and gets the
            // placeholder below.
            if (Data.DataBoundItem is Entities.Image) {
                image = Data.DataBoundItem as Entities.Image;
            } else if (Data.DataBoundItem is Entities.ProjectHasImage) {
                image = (Data.DataBoundItem as Entities.ProjectHasImage).Image;
            } else if (Data.DataBoundItem is Entities.DescriptionHasImage) {
                image = (Data.DataBoundItem as Entities.DescriptionHasImage).Image;
            } else if (Data.DataBoundItem is Entities.ElementHasImage) {
                image = (Data.DataBoundItem as Entities.ElementHasImage).Image;
            } else if (Data.DataBoundItem is Entities.PositionHasImage) {
                image = (Data.DataBoundItem as Entities.PositionHasImage).Image;
            } else if (Data.DataBoundItem is Entities.NoteHasImage) {
                image = (Data.DataBoundItem as Entities.NoteHasImage).Image;
            }

            // With no image found the caption is cleared and the method returns early.
            if (image == null) {
                textElement.Text = "";
                imageElement.Image = Properties.Resources.no.GetThumbnailImage(98, 80, () => false, System.IntPtr.Zero);
                return;
            }

            // The check ignores case, so a format of "PDF" becomes "pdf" and shows the PDF icon,
            // not the stored bitmap.
            if (image.Format.ToLower().Contains("pdf")) {
                imageElement.Image = Properties.Resources.pdf.GetThumbnailImage(98, 80, () => false, System.IntPtr.Zero);
            } else if (image.ImageData == null || image.ImageBitmap == null) {
                imageElement.Image = Properties.Resources.no.GetThumbnailImage(98, 80, () => false, System.IntPtr.Zero);
            } else {
                // GetThumbnailImage scales to exactly 98x80 whatever the source aspect ratio. The
                // callback and IntPtr.Zero are arguments the GDI+ method requires.
                imageElement.Image = image.ImageBitmap.GetThumbnailImage(98, 80, () => false, System.IntPtr.Zero);
            }

            textElement.Text = image.Description;
        }

        /// <summary>
        /// Returning the base type means theme styles written for SimpleListViewVisualItem also
        /// apply to this subclass.
        /// </summary>
        protected override System.Type ThemeEffectiveType
        {
            get
            {
                return typeof(SimpleListViewVisualItem);
            }
        }
    }
}
