/*
 * Manages two image lists for one parent entity: the project's pool of images ("available") and
 * the images linked to the parent ("assigned"). The links are ProjectHasImage,
 * DescriptionHasImage, ElementHasImage or NoteHasImage objects. Selecting an available image sets
 * _CurPreviewImage, which drives the preview, description editing, saving, deleting, adding to and
 * replacing in the assigned list. Each assigned-list operation checks the runtime type of the
 * assigned data source (ObservableListSource of one link type) to pick its branch. That branch
 * changes the in-memory collections and then the database through _CurrentData. The initActive
 * flag stops selection and focus handlers from writing back while the preview is being filled.
 */
using QCDatabase;
using QCDatabase.Entities;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Image = QCDatabase.Entities.Image;

namespace QuickCalc
{
  public partial class ImageDlg : RadForm
  {
    /// <summary>
    /// Created in ImageDlg_Load, so the Move and Resize handlers skip tracking until it exists.
    /// </summary>
    WindowRestorer ImgDlgRestorer;

    QCCurrentData _CurrentData;
    /// <summary>
    /// Resolved in the constructor from the parent entity. UpdateData binds the available list to
    /// its Images, so the parent must be a Project, Element, Description or Note.
    /// </summary>
    Project _CurrentProject;
    /// <summary>
    /// Cast back to Description, Element or Note when a new link of that kind is created in
    /// btAddImageToAssigned_Click.
    /// </summary>
    object _ParentEntity;
    /// <summary>
    /// Bound to lvAssignedImages by UpdateData. Its runtime type decides which of the four link
    /// branches each assigned-list handler runs.
    /// </summary>
    object _AssignedImagesDataSource;

    /// <summary>
    /// Set only by lvAvailableImages_SelectedItemChanged and null until the first selection. Every
    /// handler that needs an image returns early while it is null.
    /// </summary>
    Image _CurPreviewImage;        // aktuelle im Preview angezeigtes Image

    // Dialog wird neu aufgebaut und Werte werden von er UI ausgelesen
    bool initActive = false;

    /// <summary>
    /// Wires the dialog to the caller's data. Order matters here: the lists are bound before the
    /// available list gets its CreationTime sort. The assigned selection is then synced to the
    /// available list. The saved filter is applied last.
    /// </summary>
    public ImageDlg(QCCurrentData curData, object parentEntity, object dataSource, bool readOnly = false)
    {
      InitializeComponent();

      this.LoadToolTips(false);

      _CurrentData = curData;

      // Each parent kind carries its project, except a Project, which is its own.
      if (parentEntity is Project)
      {
        _CurrentProject = parentEntity as Project;
      }
      else if (parentEntity is Element)
      {
        _CurrentProject = (parentEntity as Element).Project;
      }
      else if (parentEntity is Description)
      {
        _CurrentProject = (parentEntity as Description).Project;
      }
      else if (parentEntity is Note)
      {
        _CurrentProject = (parentEntity as Note).Project;
      }

      _AssignedImagesDataSource = dataSource;
      _ParentEntity = parentEntity;

      // Read-only mode disables every control that changes data. Preview, PDF zoom, saving to
      // file, filtering and closing stay usable.
      if (readOnly)
      {
        btAddAvailableImage.Enabled = false;
        btAddAvailableImageFromClipboard.Enabled = false;
        btAddImageToAssigned.Enabled = false;
        btDeleteAvailableImage.Enabled = false;
        btDeleteImageFromAssigned.Enabled = false;
        btDeleteUnusedAvailableImages.Enabled = false;
        btMoveDown.Enabled = false;
        btMoveUp.Enabled = false;
        btReplaceAssigned.Enabled = false;
        tbImageDescription.Enabled = false;
      }

      // Zoom scales the bitmap to fit the box while keeping its aspect ratio.
      pbImage.ErrorImage = Properties.Resources.no;
      pbImage.SizeMode = PictureBoxSizeMode.Zoom;

      lvAssignedImages.AllowArbitraryItemHeight = true;
      lvAvailableImages.AllowArbitraryItemHeight = true;

      // Binds both lists before the sort descriptor is added and before selections are synced.
      UpdateData();

      // Sortierung
      lvAvailableImages.SortDescriptors.Add("CreationTime", System.ComponentModel.ListSortDirection.Ascending);

      // Reuses the click handler with null arguments so any preselected assigned item selects its
      // image in the available list, which fills the preview.
      lvAssignedImages_MouseClick(null, null);

      cbSaveCurrentSearchString.Checked = Properties.QuickCalcSettings.Default.ImageDlgSaveSearchString;
      // The stored search string is only restored when the checkbox was saved as checked.
      // Otherwise the filter starts empty.
      tbFilter.Text = cbSaveCurrentSearchString.Checked ? Properties.QuickCalcSettings.Default.ImageDlgLastSearchString : "";
    }

    /// <summary>
    /// Rebinds both lists. MoveImage calls this again so the assigned list, sorted on SortIndex by
    /// its designer sort descriptor, shows the new order.
    /// </summary>
    void UpdateData()
    {
      lvAssignedImages.DataSource = _AssignedImagesDataSource;
      lvAssignedImages.DisplayMember = "ImageData";

      lvAvailableImages.DataSource = _CurrentProject.Images;
      // Needed for the FilterDescriptors set in tbFilter_TextChanged to take effect.
      lvAvailableImages.EnableFiltering = true;
    }

    /// <summary>
    /// Fills the preview from _CurPreviewImage. Any format containing "pdf" in any case goes to the
    /// PDF viewer with its zoom buttons. Everything else, including the "Clipboard" format, goes to
    /// the picture box.
    /// </summary>
    void UpdateCurPreview()
    {
      if (_CurPreviewImage == null)
        return;

      // Writing the description text below must not be treated as a user edit, so
      // tbImageDescription_Leave and the selection handlers return while this is true.
      initActive = true;

      tbImageDescription.Text = _CurPreviewImage.Description;

      if (_CurPreviewImage.Format.ToLower().Contains("pdf"))
      {
        pbImage.Visible = false;
        btPDFZoomIn.Visible = true;
        btPDFZoomOut.Visible = true;
        pdfImage.HideThumbnails();
        pdfImage.Visible = true;

        MemoryStream pdfStream = new MemoryStream();
        int offset = 0;
        // With offset 0 the whole stored byte array is copied into the stream.
        pdfStream.Write(_CurPreviewImage.ImageData, offset, _CurPreviewImage.ImageData.Length - offset);

        pdfImage.LoadDocument(pdfStream);
      }
      else
      {
        pbImage.Visible = true;
        pdfImage.Visible = false;
        btPDFZoomIn.Visible = false;
        btPDFZoomOut.Visible = false;

        pbImage.Image = _CurPreviewImage.ImageBitmap;
      }

      initActive = false;
    }

    /// <summary>
    /// Creates a link from _CurPreviewImage to the parent, chosen by the assigned data source's
    /// type. Only one of the four type tests can match. The link's SortIndex is the count before
    /// adding, so with links at indexes 0, 1 and 2 the new one gets 3 and sorts last.
    /// </summary>
    private void btAddImageToAssigned_Click(object sender, EventArgs e)
    {
      if (_CurPreviewImage == null)
      {
        // kein Image ausgewählt
        return;
      }

      if (lvAssignedImages.DataSource is ObservableListSource<ProjectHasImage>)
      {
        var projImg = new ProjectHasImage();
        projImg.SetProject(_CurrentProject);
        // Project links are counted in the project's own list. The other three kinds are counted
        // in their parent's list.
        projImg.SortIndex = _CurrentProject.ProjectImages.Count;
        projImg.SetImage(_CurPreviewImage);

        // Batches the list's change notifications while the collections and database are updated.
        lvAssignedImages.BeginUpdate();
        _CurrentProject.ProjectImages.Add(projImg);
        _CurrentData.AddEntityToDb<ProjectHasImage>(projImg);
        lvAssignedImages.EndUpdate();

        lvAssignedImages.Refresh();
        // Selects the last row, which with the ascending SortIndex sort is the link just added.
        lvAssignedImages.SelectedIndex = lvAssignedImages.Items.Count - 1;
      }

      if (lvAssignedImages.DataSource is ObservableListSource<DescriptionHasImage>)
      {
        var descrImg = new DescriptionHasImage();
        descrImg.SetProject(_CurrentProject);
        descrImg.SetImage(_CurPreviewImage);
        // Requires the parent to be a Description. The following line reads the description's
        // image count through the link.
        descrImg.SetDescription(_ParentEntity as Description);
        descrImg.SortIndex = descrImg.Description.DescriptionImages.Count;

        lvAssignedImages.BeginUpdate();
        // Description, element and note links are added both to the project-wide collection and to
        // the parent's own collection.
        _CurrentProject.DescriptionImages.Add(descrImg);
        descrImg.Description.DescriptionImages.Add(descrImg);
        _CurrentData.AddEntityToDb<DescriptionHasImage>(descrImg);
        lvAssignedImages.EndUpdate();

        lvAssignedImages.Refresh();
        lvAssignedImages.SelectedIndex = lvAssignedImages.Items.Count - 1;
      }

      if (lvAssignedImages.DataSource is ObservableListSource<ElementHasImage>)
      {
        var elemImg = new ElementHasImage();
        elemImg.SetProject(_CurrentProject);
        elemImg.SetImage(_CurPreviewImage);
        elemImg.SetElement(_ParentEntity as Element);
        elemImg.SortIndex = elemImg.Element.ElementImages.Count;

        lvAssignedImages.BeginUpdate();
        _CurrentProject.ElementImages.Add(elemImg);
        elemImg.Element.ElementImages.Add(elemImg);
        _CurrentData.AddEntityToDb<ElementHasImage>(elemImg);
        lvAssignedImages.EndUpdate();

        lvAssignedImages.Refresh();
        lvAssignedImages.SelectedIndex = lvAssignedImages.Items.Count - 1;
      }

      if (lvAssignedImages.DataSource is ObservableListSource<NoteHasImage>)
      {
        var noteImg = new NoteHasImage();
        noteImg.SetProject(_CurrentProject);
        noteImg.SetImage(_CurPreviewImage);
        noteImg.SetNote(_ParentEntity as Note);
        noteImg.SortIndex = noteImg.Note.NoteImages.Count;

        lvAssignedImages.BeginUpdate();
        _CurrentProject.NoteImages.Add(noteImg);
        noteImg.Note.NoteImages.Add(noteImg);
        _CurrentData.AddEntityToDb<NoteHasImage>(noteImg);
        lvAssignedImages.EndUpdate();

        lvAssignedImages.Refresh();
        lvAssignedImages.SelectedIndex = lvAssignedImages.Items.Count - 1;
      }
    }

    /// <summary>
    /// Removes the selected link from the in-memory collections and the database. It then reselects
    /// the row at the same position.
    /// </summary>
    private void btDeleteImageFromAssigned_Click(object sender, EventArgs e)
    {
      if (lvAssignedImages.SelectedItem == null)
      {
        // nichts ausgewählt
        return;
      }

      // Captured before removal so the neighbour can be selected afterwards.
      var id = lvAssignedImages.SelectedIndex;

      if (lvAssignedImages.DataSource is ObservableListSource<ProjectHasImage>)
      {
        var projImg = lvAssignedImages.SelectedItem.DataBoundItem as ProjectHasImage;

        lvAssignedImages.BeginUpdate();
        _CurrentProject.ProjectImages.Remove(projImg);
        _CurrentData.RemoveEntityFromDb<ProjectHasImage>(projImg);
        lvAssignedImages.EndUpdate();

        lvAssignedImages.Refresh();
      }

      if (lvAssignedImages.DataSource is ObservableListSource<DescriptionHasImage>)
      {
        var descrImg = lvAssignedImages.SelectedItem.DataBoundItem as DescriptionHasImage;

        lvAssignedImages.BeginUpdate();
        _CurrentProject.DescriptionImages.Remove(descrImg);
        descrImg.Description.DescriptionImages.Remove(descrImg);
        _CurrentData.RemoveEntityFromDb<DescriptionHasImage>(descrImg);
        lvAssignedImages.EndUpdate();
        lvAssignedImages.Refresh();
      }

      if (lvAssignedImages.DataSource is ObservableListSource<ElementHasImage>)
      {
        var elemImg = lvAssignedImages.SelectedItem.DataBoundItem as ElementHasImage;

        lvAssignedImages.BeginUpdate();
        _CurrentProject.ElementImages.Remove(elemImg);
        elemImg.Element.ElementImages.Remove(elemImg);
        _CurrentData.RemoveEntityFromDb<ElementHasImage>(elemImg);
        lvAssignedImages.EndUpdate();
        lvAssignedImages.Refresh();
      }

      if (lvAssignedImages.DataSource is ObservableListSource<NoteHasImage>)
      {
        var noteImg = lvAssignedImages.SelectedItem.DataBoundItem as NoteHasImage;

        lvAssignedImages.BeginUpdate();
        _CurrentProject.NoteImages.Remove(noteImg);
        noteImg.Note.NoteImages.Remove(noteImg);
        _CurrentData.RemoveEntityFromDb<NoteHasImage>(noteImg);
        lvAssignedImages.EndUpdate();
        lvAssignedImages.Refresh();
      }

      // möglichst am gleichen Index den nächsten Eintrag wählen
      while (id >= lvAssignedImages.Items.Count)
        id--;

      lvAssignedImages.SelectedIndex = id;
    }

    /// <summary>
    /// Points the selected link at _CurPreviewImage and saves it. The link's parent and SortIndex
    /// stay the same, so the row keeps its position.
    /// </summary>
    private void btReplaceAssigned_Click(object sender, EventArgs e)
    {
      if (lvAssignedImages.SelectedItem == null || _CurPreviewImage == null)
      {
        // nichts ausgewählt
        return;
      }

      if (lvAssignedImages.DataSource is ObservableListSource<ProjectHasImage>)
      {
        var projImg = lvAssignedImages.SelectedItem.DataBoundItem as ProjectHasImage;

        lvAssignedImages.BeginUpdate();
        projImg.SetImage(_CurPreviewImage);
        _CurrentData.UpdateEntityInDb<ProjectHasImage>(projImg);
        lvAssignedImages.EndUpdate();

        lvAssignedImages.Refresh();
      }

      if (lvAssignedImages.DataSource is ObservableListSource<DescriptionHasImage>)
      {
        var descrImg = lvAssignedImages.SelectedItem.DataBoundItem as DescriptionHasImage;

        lvAssignedImages.BeginUpdate();
        descrImg.SetImage(_CurPreviewImage);
        _CurrentData.UpdateEntityInDb<DescriptionHasImage>(descrImg);
        lvAssignedImages.EndUpdate();
        lvAssignedImages.Refresh();
      }

      if (lvAssignedImages.DataSource is ObservableListSource<ElementHasImage>)
      {
        var elemImg = lvAssignedImages.SelectedItem.DataBoundItem as ElementHasImage;

        lvAssignedImages.BeginUpdate();
        elemImg.SetImage(_CurPreviewImage);
        _CurrentData.UpdateEntityInDb<ElementHasImage>(elemImg);
        lvAssignedImages.EndUpdate();
        lvAssignedImages.Refresh();
      }

      if (lvAssignedImages.DataSource is ObservableListSource<NoteHasImage>)
      {
        var noteImg = lvAssignedImages.SelectedItem.DataBoundItem as NoteHasImage;

        lvAssignedImages.BeginUpdate();
        noteImg.SetImage(_CurPreviewImage);
        _CurrentData.UpdateEntityInDb<NoteHasImage>(noteImg);
        lvAssignedImages.EndUpdate();
        lvAssignedImages.Refresh();
      }
    }

    private void tbImageDescription_TextChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Saves the edited description when focus leaves the box, unless the preview is being filled.
    /// The available list is refreshed so item text and any Description filter reflect the change.
    /// </summary>
    private void tbImageDescription_Leave(object sender, EventArgs e)
    {
      if ((_CurPreviewImage == null) || initActive)
        return;

      lvAvailableImages.BeginUpdate();
      _CurPreviewImage.Description = tbImageDescription.Text;
      _CurrentData.UpdateEntityInDb<Image>(_CurPreviewImage);
      lvAvailableImages.EndUpdate();

      lvAvailableImages.Refresh();
    }

    /// <summary>
    /// Returns the chosen path, or null when the dialog is cancelled.
    /// </summary>
    string OpenFile(bool allowPDF)
    {
      // DateiDialog öffnen, Datei auswählen
      OpenFileDialog dlgFile = new OpenFileDialog();
      dlgFile.AddExtension = true;
      // The filter alternates description and pattern pairs. The first pair lists every extension
      // including *.pdf, and single-format pairs follow.
      dlgFile.Filter = Properties.Resources.String_ImageAllAllowedFormats + "|" + "*.png;*.jpeg;*.jpg;*.gif;*.bmp;*.pdf" +
        "|PNG|*.png|JPEG|*.jpeg|JPG|*.jpg|GIF|*.gif|BMP|*.bmp";
      // A separate PDF entry is appended only when PDFs are allowed.
      if (allowPDF)
        dlgFile.Filter += "|PDF|*.pdf";

      if (dlgFile.ShowDialog() == DialogResult.OK)
      {
        return dlgFile.FileName;
      }

      return null;
    }

    private void btClose_Click(object sender, EventArgs e)
    {

      this.Close();
    }

    /// <summary>
    /// Handles a change in the assigned list. It takes the selected link's Image and selects the
    /// available item with the same ImageID. That selection in turn sets _CurPreviewImage and
    /// refreshes the preview.
    /// </summary>
    private void lcImages_SelectedItemChanged(object sender, EventArgs e)
    {
      if ((lvAssignedImages.SelectedItem == null) || initActive)
      {
        return;
      }

      Image aImage = null;

      if (lvAssignedImages.DataSource is ObservableListSource<ProjectHasImage>)
      {
        aImage = (lvAssignedImages.SelectedItem.DataBoundItem as ProjectHasImage).Image;
      }

      if (lvAssignedImages.DataSource is ObservableListSource<DescriptionHasImage>)
      {
        aImage = (lvAssignedImages.SelectedItem.DataBoundItem as DescriptionHasImage).Image;
      }

      if (lvAssignedImages.DataSource is ObservableListSource<ElementHasImage>)
      {
        aImage = (lvAssignedImages.SelectedItem.DataBoundItem as ElementHasImage).Image;
      }

      if (lvAssignedImages.DataSource is ObservableListSource<NoteHasImage>)
      {
        aImage = (lvAssignedImages.SelectedItem.DataBoundItem as NoteHasImage).Image;
      }

      // A link without an image leaves the available selection and preview unchanged.
      if (aImage == null)
      {
        // kein Bild
        return;
      }

      foreach (ListViewDataItem item in lvAvailableImages.Items)
      {
        if ((item.DataBoundItem as Image).ImageID == aImage.ImageID)
        {
          lvAvailableImages.SelectedItem = item;
          return;
        }
      }
    }

    private void lcImages_VisualItemCreating(object sender, ListViewVisualItemCreatingEventArgs e)
    {
      // Both lists use this item type. lcImages_VisualItemFormatting and the tooltip handler cast
      // to it.
      e.VisualItem = new ImageListBigVisualItem();
    }

    private void lcImages_ItemDataBound(object sender, ListViewItemEventArgs e)
    {
    }

    /// <summary>
    /// Exports the previewed image. PDFs are written as their stored bytes. Bitmaps are re-encoded
    /// in the format matching the extension the user typed.
    /// </summary>
    private void btSaveImage_Click(object sender, EventArgs e)
    {
      if (_CurPreviewImage == null)
      {
        // nichts ausgewählt
        return;
      }

      SaveFileDialog dlgFile = new SaveFileDialog();
      dlgFile.AddExtension = true;

      // The same "pdf" test as UpdateCurPreview restricts a PDF to being saved as .pdf.
      if (_CurPreviewImage.Format.ToLower().Contains("pdf"))
      {
        dlgFile.DefaultExt = "PDF|*.pdf";
        dlgFile.Filter = "PDF|*.pdf";
      }
      else
      {
        dlgFile.DefaultExt = "PNG|*.png";
        dlgFile.Filter = "PNG|*.png|JPEG|*.jpeg|JPG|*.jpg|GIF|*.gif|BMP|*.bmp";
      }

      if (dlgFile.ShowDialog() == DialogResult.OK)
      {
        if (_CurPreviewImage.Format.ToLower().Contains("pdf"))
        {
          File.WriteAllBytes(dlgFile.FileName, _CurPreviewImage.ImageData);
        }
        else
        {
          // PNG is the fallback. An extension outside the switch, such as ".tif", still gets PNG
          // data.
          ImageFormat format = ImageFormat.Png;
          // Compared lowercased, so "photo.JPG" maps to ".jpg" and Jpeg.
          switch (Path.GetExtension(dlgFile.FileName).ToLower())
          {
            case ".png":
              format = ImageFormat.Png;
              break;
            case ".jpeg":
            case ".jpg":
              format = ImageFormat.Jpeg;
              break;
            case ".gif":
              format = ImageFormat.Gif;
              break;
            case ".bmp":
              format = ImageFormat.Bmp;
              break;
          }
          try
          {
            // Encodes a copy of what the picture box shows, not the stored bytes.
            using (System.Drawing.Image img = new Bitmap(pbImage.Image))
            {
              var ImageEncoder = Globals.GetEncoder(format);
              img.Save(dlgFile.FileName, ImageEncoder, (EncoderParameters)null);
            }
          }
          catch (Exception ex)
          {
            // Failures while encoding or writing the bitmap are logged and then reported to the
            // user in a message box.
            Globals.TheInstance.LogException(ex, "Error saving Image", true);

            RadMessageBox.Show("Error saving Image", "Error", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
          }
        }
      }
    }

    private void ImageDlg_Load(object sender, EventArgs e)
    {
      // Restores the saved window position in the normal window state.
      ImgDlgRestorer = new WindowRestorer(this,
        Properties.QuickCalcSettings.Default.ImageDialogPosition,
        FormWindowState.Normal);

      // Replaces the designer's 64 x 64 icon size with 100 x 100 at runtime.
      lvAvailableImages.ItemSize = new Size(100, 100);
      lvAvailableImages.ItemSpacing = 10;

      lvAvailableImages.ToolTipTextNeeded += LvAvailableImages_ToolTipTextNeeded;
    }

    /// <summary>
    /// Shows the item's text as its tooltip. Senders of any other type leave the tooltip text
    /// unchanged.
    /// </summary>
    private void LvAvailableImages_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
    {
      if (sender is QuickCalc.ImageListBigVisualItem)
      {
        ImageListBigVisualItem item = sender as ImageListBigVisualItem;
        e.ToolTipText = item.textElement.Text;
      }
    }

    private void ImageDlg_Move(object sender, EventArgs e)
    {
      if (ImgDlgRestorer != null) ImgDlgRestorer.TrackWindow();
    }

    private void ImageDlg_Resize(object sender, EventArgs e)
    {
      if (ImgDlgRestorer != null) ImgDlgRestorer.TrackWindow();
    }

    /// <summary>
    /// Copies the checkbox state and window position into the settings object. The last search
    /// string is already stored on every filter change.
    /// </summary>
    private void ImageDlg_FormClosing(object sender, FormClosingEventArgs e)
    {
      Properties.QuickCalcSettings.Default.ImageDlgSaveSearchString = cbSaveCurrentSearchString.Checked;
      Properties.QuickCalcSettings.Default.ImageDialogPosition = ImgDlgRestorer.WindowPosition;
    }

    /// <summary>
    /// Restyles list items when they are formatted. Unselected items get a grayscale copy of their
    /// image. Selected items get a copy with a red rectangle 5 pixels wide drawn along the image
    /// bounds.
    /// </summary>
    private void lcImages_VisualItemFormatting(object sender, ListViewVisualItemEventArgs e)
    {
      // niemals ausgewählt
      if (!e.VisualItem.Selected)
      {
        (e.VisualItem as ImageListBigVisualItem).imageElement.Image = MakeGrayscale3((e.VisualItem as ImageListBigVisualItem).imageElement.Image);
      }
      else
      {
        Bitmap imgnew = new Bitmap((e.VisualItem as ImageListBigVisualItem).imageElement.Image);

        using (Graphics g = Graphics.FromImage(imgnew))
        {
          g.DrawRectangle(new System.Drawing.Pen(System.Drawing.Brushes.Red, 5), new Rectangle(0, 0, imgnew.Width, imgnew.Height));
        }
        (e.VisualItem as ImageListBigVisualItem).imageElement.Image = imgnew;
      }
    }

    /// <summary>
    /// Returns a new bitmap of the same size, or null for a null input. The caller owns the result.
    /// </summary>
    public static System.Drawing.Image MakeGrayscale3(System.Drawing.Image original)
    {
      if (original == null)
        return null;
      //create a blank bitmap the same size as original
      Bitmap newBitmap = new Bitmap(original.Width, original.Height);

      //get a graphics object from the new image
      Graphics g = Graphics.FromImage(newBitmap);

      //create the grayscale ColorMatrix
      System.Drawing.Imaging.ColorMatrix colorMatrix = new System.Drawing.Imaging.ColorMatrix(
         new float[][]
         {
             new float[] {0.3f, 0.3f, 0.3f, 0, 0},
             new float[] {0.59f, 0.59f, 0.59f, 0, 0},
             new float[] {.11f, .11f, .11f, 0, 0},
             new float[] {0, 0, 0, 1, 0},
             new float[] {0, 0, 0, 0, 1}
         });

      //create some image attributes
      ImageAttributes attributes = new ImageAttributes();

      //set the color matrix attribute
      attributes.SetColorMatrix(colorMatrix);
      // Gamma 3.0 is applied on top of the color matrix in the same draw.
      attributes.SetGamma(3.0f);

      //draw the original image on the new image
      //using the grayscale color matrix
      g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),
         0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);

      //dispose the Graphics object
      g.Dispose();
      return newBitmap;
    }

    private void btPDFZoomIn_Click(object sender, EventArgs e)
    {
      // Each click adds 0.25 to the viewer's scale factor, so 1.0 becomes 1.25.
      pdfImage.ScaleFactor += 0.25f;
    }

    private void btPDFZoomOut_Click(object sender, EventArgs e)
    {
      // Each click subtracts 0.25, so 1.0 becomes 0.75.
      pdfImage.ScaleFactor -= 0.25f;
    }

    /// <summary>
    /// Makes the selected available image the current one and refreshes the preview. The
    /// description text is selected so typing replaces it.
    /// </summary>
    private void lvAvailableImages_SelectedItemChanged(object sender, EventArgs e)
    {
      if ((lvAvailableImages.SelectedItem == null) || initActive)
      {
        return;
      }

      _CurPreviewImage = lvAvailableImages.SelectedItem.DataBoundItem as Image;

      UpdateCurPreview();

      tbImageDescription.Focus();
      tbImageDescription.SelectAll();
    }

    private void btAddAvailableImage_Click(object sender, EventArgs e)
    {
      // Passing true lets the file dialog offer a separate PDF entry.
      var Path = OpenFile(true);

      if (Path != null)
      {
        var img = new Image();
        img.SetProject(_CurrentProject);

        // The lowercased extension without its dot becomes the format, so "Scan.PDF" gives "pdf".
        img.Format = System.IO.Path.GetExtension(Path).TrimStart('.').ToLower();

        if (img.Format.Equals("pdf"))
        {
          // PDFs are stored as raw bytes. Other files are decoded into a Bitmap and converted by
          // Globals.ImageToBinary.
          img.ImageData = File.ReadAllBytes(Path);
        }
        else
        {
          img.ImageData = Globals.ImageToBinary(new Bitmap(Path));
        }

        img.Description = "";          // leere Description löst Problem beim Sortieren   

        // CreationTime is the available list's ascending sort key, so a new image is placed after
        // older ones.
        img.CreationTime = DateTime.Now;

        _CurrentProject.Images.Add(img);
        _CurrentData.AddEntityToDb<Image>(img);

        lvAvailableImages.Refresh();
      }
    }

    private void btAddAvailableImageFromClipboard_Click(object sender, EventArgs e)
    {
      if (Clipboard.ContainsImage())
      {
        // An active Description filter would hide the new image, whose description is empty.
        // Clearing the filter first keeps the image visible so it can be selected below.
        tbFilter.Clear();

        var img = new Image();
        img.SetProject(_CurrentProject);

        // Clipboard ist immer ein Bitmap
        Bitmap bmp = new Bitmap(Clipboard.GetImage());

        // "Clipboard" contains no "pdf", so these images preview and export as bitmaps.
        img.Format = "Clipboard";
        img.ImageData = Globals.ImageToBinary(bmp);

        img.Description = "";          // leere Description löst Problem beim Sortieren   

        img.CreationTime = DateTime.Now;

        _CurrentProject.Images.Add(img);
        _CurrentData.AddEntityToDb<Image>(img);

        lvAvailableImages.Refresh();

        // selektiere den Eintrag
        foreach (ListViewDataItem item in lvAvailableImages.Items)
        {
          // Selecting the matching item previews it and focuses its description for editing.
          if ((item.DataBoundItem as Image).ImageID == img.ImageID)
          {
            lvAvailableImages.SelectedItem = item;
            return;
          }
        }
      }
    }

    /// <summary>
    /// Deletes, after confirmation, every project image that GetUnusedImages reports. The selection
    /// is then moved to the nearest remaining index.
    /// </summary>
    private void btDeleteUnusedAvailableImages_Click(object sender, EventArgs e)
    {
      var unused = _CurrentProject.GetUnusedImages();

      if (unused.Count < 1)
      {
        // nichts ischts
        return;
      }

      // The confirmation text is formatted with the number of images to delete.
      if (RadMessageBox.Show(this, string.Format(Properties.Resources.Text_ReallyDeleteMultiple, unused.Count), Properties.Resources.Title_Delete,
        MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.No)
      {
        return;
      }

      var id = lvAvailableImages.SelectedIndex;

      lvAvailableImages.BeginUpdate();
      _CurrentProject.DeleteUnusedImages(_CurrentData);
      lvAvailableImages.EndUpdate();

      lvAvailableImages.Refresh();

      // möglichst am gleichen Index den nächsten Eintrag wählen
      while (id >= lvAvailableImages.Items.Count)
        id--;

      lvAvailableImages.SelectedIndex = id;
    }

    /// <summary>
    /// Deletes the current image only when no link uses it. Otherwise it lists the users and
    /// returns.
    /// </summary>
    private void btDeleteAvailableImage_Click(object sender, EventArgs e)
    {
      if (_CurPreviewImage == null)
      {
        // nichts ausgewählt
        return;
      }

      // verwendete Images dürfen nicht gelöscht werden
      // daher vor jedem löschen den Elementabruf versuchen

      _CurrentProject.RemoveCorruptElementImages(_CurrentData);

      // Captured before removal so a neighbouring item can be selected afterwards.
      var id = lvAvailableImages.SelectedIndex;

      var usages = _CurPreviewImage.GetUsage();

      if (usages.Count > 0)
      {
        // image wird verwendet

        var msg = string.Format(Properties.Resources.Text_ImageInUseCantDelete, usages.Count);
        msg += Environment.NewLine;
        msg += Environment.NewLine;

        // Lists at most 15 users, one per line, each labelled by its link kind. With 20 usages, 15
        // lines are shown and "..." is added.
        for (int i = 0; i < 15; i++)
        {
          if (i >= usages.Count)
            break;

          msg += Environment.NewLine;
          if (usages[i] is ProjectHasImage)
            msg += "Project";
          if (usages[i] is ElementHasImage)
            msg += Properties.Resources.Title_Element + ": " + (usages[i] as ElementHasImage).Element.Name;
          if (usages[i] is DescriptionHasImage)
            msg += Properties.Resources.Title_Description + ": " + (usages[i] as DescriptionHasImage).Description.Name;
          if (usages[i] is NoteHasImage)
            msg += Properties.Resources.Title_Note + ": " + (usages[i] as NoteHasImage).Note.Subject;
        }

        if (usages.Count > 15)
          msg += Environment.NewLine + "...";

        RadMessageBox.Show(this, msg, Properties.Resources.Title_Delete,
        MessageBoxButtons.OK, RadMessageIcon.Exclamation);

        return;
      }

      if (RadMessageBox.Show(this, string.Format(Properties.Resources.Text_ReallyDelete, _CurPreviewImage.Description), Properties.Resources.Title_Delete,
        MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.No)
      {
        return;
      }


      // Removes the image from the project's pool and the database. The following loop clamps the
      // old index to the shorter list.
      lvAvailableImages.BeginUpdate();
      _CurrentProject.Images.Remove(_CurPreviewImage);
      _CurrentData.RemoveEntityFromDb<Image>(_CurPreviewImage);
      lvAvailableImages.EndUpdate();

      lvAvailableImages.Refresh();

      // möglichst am gleichen Index den nächsten Eintrag wählen
      while (id >= lvAvailableImages.Items.Count)
        id--;

      lvAvailableImages.SelectedIndex = id;
    }

    /// <summary>
    /// Rebuilds the available-list filter on every keystroke and stores the text as the last search
    /// string. Tokens are split on single spaces and joined with AND. "roof south" keeps images
    /// whose Description contains both "roof" and "south".
    /// </summary>
    private void tbFilter_TextChanged(object sender, EventArgs e)
    {
      lvAvailableImages.FilterDescriptors.Clear();

      Properties.QuickCalcSettings.Default.ImageDlgLastSearchString = tbFilter.Text;

      if (!string.IsNullOrWhiteSpace(tbFilter.Text))
      {
        var tokens = tbFilter.Text.Split(' ');

        CompositeFilterDescriptor filters = new CompositeFilterDescriptor();
        filters.LogicalOperator = Telerik.WinControls.Data.FilterLogicalOperator.And;

        foreach (var token in tokens)
        {
          // Consecutive spaces produce empty tokens, which are skipped.
          if (!string.IsNullOrWhiteSpace(token))
            filters.FilterDescriptors.Add("Description", FilterOperator.Contains, token);
        }

        lvAvailableImages.FilterDescriptors.Add(filters);
      }

      // Keeps the caret in the filter box after the list changes.
      tbFilter.Focus();
    }

    private void btClearFilter_Click(object sender, EventArgs e)
    {
      // Clearing the text fires tbFilter_TextChanged, which removes all filters.
      tbFilter.Clear();
    }

    /// <summary>
    /// Re-runs the selection sync on every click, so clicking an already selected row still updates
    /// the available list.
    /// </summary>
    private void lvAssignedImages_MouseClick(object sender, MouseEventArgs e)
    {
      lcImages_SelectedItemChanged(sender, null);
    }

    /// <summary>
    /// Re-runs the preview update on every click, including on an already selected item.
    /// </summary>
    private void lvAvailableImages_MouseClick(object sender, MouseEventArgs e)
    {
      lvAvailableImages_SelectedItemChanged(sender, null);
    }

    /// <summary>
    /// Moves the selected link by updown positions (-1 up, +1 down). MoveToIndex receives the
    /// target SortIndex, so SortIndex 2 with -1 targets 1. UpdateData then rebinds the list so the
    /// SortIndex sort shows the new order.
    /// </summary>
    void MoveImage(int updown)
    {
      // With nothing selected, or a selected row without a bound item, nothing moves.
      if (lvAssignedImages.SelectedItem?.DataBoundItem == null)
      {
        return;
      }

      lvAssignedImages.BeginUpdate();
      if (lvAssignedImages.DataSource is ObservableListSource<ProjectHasImage>)
      {
        var projImg = lvAssignedImages.SelectedItem.DataBoundItem as ProjectHasImage;
        projImg.MoveToIndex(projImg.SortIndex + updown, _CurrentData);
      }

      if (lvAssignedImages.DataSource is ObservableListSource<DescriptionHasImage>)
      {
        var descrImg = lvAssignedImages.SelectedItem.DataBoundItem as DescriptionHasImage;
        descrImg.MoveToIndex(descrImg.SortIndex + updown, _CurrentData);
      }

      if (lvAssignedImages.DataSource is ObservableListSource<ElementHasImage>)
      {
        var elemImg = lvAssignedImages.SelectedItem.DataBoundItem as ElementHasImage;
        elemImg.MoveToIndex(elemImg.SortIndex + updown, _CurrentData);
      }

      if (lvAssignedImages.DataSource is ObservableListSource<NoteHasImage>)
      {
        var noteImg = lvAssignedImages.SelectedItem.DataBoundItem as NoteHasImage;
        noteImg.MoveToIndex(noteImg.SortIndex + updown, _CurrentData);
      }
      lvAssignedImages.EndUpdate();

      UpdateData();
    }

    private void btMoveUp_Click(object sender, EventArgs e)
    {
      // Up lowers the SortIndex by one.
      MoveImage(-1);
    }

    private void btMoveDown_Click(object sender, EventArgs e)
    {
      // Down raises the SortIndex by one.
      MoveImage(+1);
    }
  }
}
