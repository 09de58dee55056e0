/*
 * Lets the user attach images from a project's shared image pool to one parent object (the project
 * itself, or an element, description, note or position) and manage that pool. The available list
 * is bound to the project's Images; selecting an item there loads it into the preview pane, which
 * shows either a bitmap or a PDF and lets its description be edited. The assigned list is bound to
 * the link collection passed in by the caller. Every handler that touches it branches on that
 * collection's runtime type to pick the matching link entity, then updates the in-memory lists and
 * the database through QCCurrentData. The initActive flag is raised while the preview is filled
 * from code, and window position, preview width and filter text round-trip through the application
 * settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using QCDatabase;
using QCDatabase.Entities;
using Telerik.WinControls.UI.Docking;
using Image = QCDatabase.Entities.Image;
using Telerik.WinControls;

namespace QuickCalc
{
    public partial class ImageDlg : RadForm
    {
        // Zum Wiederherstellen der Größe + Position des Forms
        private WindowRestorer ImgDlgRestorer;
        /// <summary>
        /// Data session that receives every entity addition, removal and update made here; it is
        /// also passed to the project and link methods that change data on their own.
        /// </summary>
        private QCCurrentData _CurrentData;
        /// <summary>
        /// Source of the available list; the constructor derives it from the parent entity by
        /// checking that entity against five types.
        /// </summary>
        private Project _CurrentProject;

        /// <summary>
        /// Owner of the assigned images; it is cast to Description, Element, Position or Note when
        /// a new link of that kind is created for it.
        /// </summary>
        private object _ParentEntity;
        /// <summary>
        /// Link collection shown in the assigned list. Its runtime ObservableListSource element
        /// type decides which link entity every handler creates, removes, updates, moves or reads
        /// the image from.
        /// </summary>
        private object _AssignedImagesDataSource;
        /// <summary>
        /// Image from the available list now shown in the preview. It is the one that gets added,
        /// swapped in, described, saved or deleted by the buttons.
        /// </summary>
        private Image _CurPreviewImage;
        /// <summary>
        /// True only while UpdateCurPreview writes into the controls, so the handlers that react to
        /// those writes skip their work.
        /// </summary>
        private Boolean initActive = false;

        /// <summary>
        /// A readOnly dialog disables every editing button and the description box, but browsing,
        /// preview, saving and filtering stay usable. The order of steps matters: the project must
        /// be resolved before UpdateData binds its Images, and the filter text is set last so that
        /// its TextChanged handler, if the text changes, filters a list that is already bound.
        /// </summary>
        public ImageDlg(QCCurrentData curData, object parentEntity, object dataSource, Boolean readOnly = false)
        {
            InitializeComponent();

            this.LoadToolTips();

            _CurrentData = curData;
            // A Project parent is its own project; each of the other four types is asked for the
            // Project it belongs to.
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
            else if (parentEntity is Position)
            {
                _CurrentProject = (parentEntity as Position).Project;
            }
            _AssignedImagesDataSource = dataSource;
            _ParentEntity = parentEntity;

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

            // An image that cannot be loaded shows the "no" resource picture, and Zoom fits images
            // into the box without changing their aspect ratio.
            pbImage.ErrorImage = Properties.Resources.no;
            pbImage.SizeMode = PictureBoxSizeMode.Zoom;

            // Lets items in both lists differ in height from the fixed ItemSize set in the
            // designer.
            lvAssignedImages.AllowArbitraryItemHeight = true;
            lvAvailableImages.AllowArbitraryItemHeight = true;

            UpdateData();

            // Sorting oldest first by CreationTime puts a newly added image, stamped with the
            // current time, at the end of the list.
            lvAvailableImages.SortDescriptors.Add("CreationTime", System.ComponentModel.ListSortDirection.Ascending);

            // Called with null arguments to sync the available list with the assigned selection at
            // start. If nothing is selected in the assigned list, the handler returns at once.
            lvAssignedImages_MouseClick(null, null);

            // The last search string is restored only if the checkbox was ticked when the dialog
            // was last closed; otherwise the filter starts empty.
            cbSaveCurrentSearchString.Checked = Properties.QuickCalcSettings.Default.ImageDlgSaveSearchString;
            tbFilter.Text = cbSaveCurrentSearchString.Checked ? Properties.QuickCalcSettings.Default.ImageDlgLastSearchString : "";
        }

        /// <summary>
        /// Binds both lists to their sources. It runs in the constructor and again after MoveImage,
        /// so that the assigned list re-applies the designer's ascending SortIndex sort to the
        /// renumbered links. Filtering is switched on here so the descriptors built in
        /// tbFilter_TextChanged take effect.
        /// </summary>
        void UpdateData()
        {
            lvAssignedImages.DataSource = _AssignedImagesDataSource;
            lvAssignedImages.DisplayMember = "ImageData";

            lvAvailableImages.DataSource = _CurrentProject.Images;
            lvAvailableImages.EnableFiltering = true;
        }

        /// <summary>
        /// Shows _CurPreviewImage and does nothing if there is none. A Format containing "pdf" in
        /// any letter case switches to the PDF viewer and its zoom buttons. Any other format, such
        /// as "jpg" or "Clipboard", shows ImageBitmap in the picture box. initActive brackets the
        /// whole update, so the description written into the text box is not taken as a user edit.
        /// </summary>
        void UpdateCurPreview()
        {
            if (_CurPreviewImage == null)
                return;

            initActive = true;
            tbImageDescription.Text = _CurPreviewImage.Description;

            if (_CurPreviewImage.Format.ToLower().Contains("pdf"))
            {
                pbImage.Visible = false;
                btPDFZoomIn.Visible = true;
                btPDFZoomOut.Visible = true;
                pdfImage.HideThumbnails();
                pdfImage.Visible = true;
                // The full ImageData byte array is copied into a memory stream, which is handed to
                // the PDF viewer.
                var stream = new MemoryStream();
                int offset = 0;
                stream.Write(_CurPreviewImage.ImageData, offset, _CurPreviewImage.ImageData.Length - offset);
                pdfImage.LoadDocument(stream);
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
        /// Links the previewed image to the parent and does nothing if no image is previewed. All
        /// five branches follow one pattern: set project and image, set the parent, then set
        /// SortIndex to the parent's current link count so the new link sorts last. For example, 3
        /// existing links give index 3. The link is then added to the lists, persisted, and the
        /// last item is selected.
        /// </summary>
        private void btAddImageToAssigned_Click(object sender, EventArgs e)
        {
            if (_CurPreviewImage == null)
                return;

            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.ProjectHasImage>)
            {
                var pHasImage = new ProjectHasImage();
                pHasImage.SetProject(_CurrentProject);
                // For project links the project is the parent, so its ProjectImages count gives
                // the next index, and that list is the only one the link is added to.
                pHasImage.SortIndex = _CurrentProject.ProjectImages.Count;
                pHasImage.SetImage(_CurPreviewImage);

                // BeginUpdate and EndUpdate bracket the collection change so the list redraws once
                // afterwards. Refresh runs before selecting the last index, so that index already
                // counts the new item.
                lvAssignedImages.BeginUpdate();
                _CurrentProject.ProjectImages.Add(pHasImage);
                _CurrentData.AddEntityToDb<ProjectHasImage>(pHasImage);
                lvAssignedImages.EndUpdate();
                lvAssignedImages.Refresh();
                lvAssignedImages.SelectedIndex = lvAssignedImages.Items.Count - 1;
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.DescriptionHasImage>)
            {
                var pHasImage = new DescriptionHasImage();
                pHasImage.SetProject(_CurrentProject);
                pHasImage.SetImage(_CurPreviewImage);
                // This branch relies on the parent entity being a Description, because SortIndex
                // is read from the description that was just set.
                pHasImage.SetDescription((_ParentEntity as Description));
                pHasImage.SortIndex = pHasImage.Description.DescriptionImages.Count;

                lvAssignedImages.BeginUpdate();
                // The link is kept in two lists, the project-wide one and the description's own
                // one, and is added to both before it is persisted.
                _CurrentProject.DescriptionImages.Add(pHasImage);
                pHasImage.Description.DescriptionImages.Add(pHasImage);
                _CurrentData.AddEntityToDb<DescriptionHasImage>(pHasImage);
                lvAssignedImages.EndUpdate();
                lvAssignedImages.Refresh();
                lvAssignedImages.SelectedIndex = lvAssignedImages.Items.Count - 1;
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.ElementHasImage>)
            {
                var pHasImage = new ElementHasImage();
                pHasImage.SetProject(_CurrentProject);
                pHasImage.SetImage(_CurPreviewImage);
                pHasImage.SetElement((_ParentEntity as Element));
                pHasImage.SortIndex = pHasImage.Element.ElementImages.Count;

                lvAssignedImages.BeginUpdate();
                _CurrentProject.ElementImages.Add(pHasImage);
                pHasImage.Element.ElementImages.Add(pHasImage);
                _CurrentData.AddEntityToDb<ElementHasImage>(pHasImage);
                lvAssignedImages.EndUpdate();
                lvAssignedImages.Refresh();
                lvAssignedImages.SelectedIndex = lvAssignedImages.Items.Count - 1;
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.PositionHasImage>)
            {
                var pHasImage = new PositionHasImage();
                pHasImage.SetProject(_CurrentProject);
                pHasImage.SetImage(_CurPreviewImage);
                pHasImage.SetPosition((_ParentEntity as Position));
                pHasImage.SortIndex = pHasImage.Position.PositionImages.Count;

                lvAssignedImages.BeginUpdate();
                _CurrentProject.PositionImages.Add(pHasImage);
                pHasImage.Position.PositionImages.Add(pHasImage);
                _CurrentData.AddEntityToDb<PositionHasImage>(pHasImage);
                lvAssignedImages.EndUpdate();
                lvAssignedImages.Refresh();
                lvAssignedImages.SelectedIndex = lvAssignedImages.Items.Count - 1;
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.NoteHasImage>)
            {
                var pHasImage = new NoteHasImage();
                pHasImage.SetProject(_CurrentProject);
                pHasImage.SetImage(_CurPreviewImage);
                pHasImage.SetNote((_ParentEntity as Note));
                pHasImage.SortIndex = pHasImage.Note.NoteImages.Count;

                lvAssignedImages.BeginUpdate();
                _CurrentProject.NoteImages.Add(pHasImage);
                pHasImage.Note.NoteImages.Add(pHasImage);
                _CurrentData.AddEntityToDb<NoteHasImage>(pHasImage);
                lvAssignedImages.EndUpdate();
                lvAssignedImages.Refresh();
                lvAssignedImages.SelectedIndex = lvAssignedImages.Items.Count - 1;
            }
        }

        /// <summary>
        /// Removes only the selected link, from the project-wide list, the parent's list and the
        /// database; the image stays in the pool. Afterwards the same position is selected again,
        /// clamped to the new end. For example, removing index 4 of 5 items leaves 4 items, so
        /// index 3 is selected.
        /// </summary>
        private void btDeleteImageFromAssigned_Click(object sender, EventArgs e)
        {
            if (lvAssignedImages.SelectedItem == null)
                return;

            // Captured before the removal, because the item and its index disappear with it.
            var iIndex = lvAssignedImages.SelectedIndex;

            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.ProjectHasImage>)
            {
                var pHasImage = lvAssignedImages.SelectedItem.DataBoundItem as ProjectHasImage;
                lvAssignedImages.BeginUpdate();

                _CurrentProject.ProjectImages.Remove(pHasImage);
                _CurrentData.RemoveEntityFromDb<ProjectHasImage>(pHasImage);
                lvAssignedImages.EndUpdate();
                lvAssignedImages.Refresh();
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.DescriptionHasImage>)
            {
                var pHasImage = lvAssignedImages.SelectedItem.DataBoundItem as DescriptionHasImage;
                lvAssignedImages.BeginUpdate();

                _CurrentProject.DescriptionImages.Remove(pHasImage);
                pHasImage.Description.DescriptionImages.Remove(pHasImage);
                _CurrentData.RemoveEntityFromDb<DescriptionHasImage>(pHasImage);
                lvAssignedImages.EndUpdate();
                lvAssignedImages.Refresh();
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.ElementHasImage>)
            {
                var pHasImage = lvAssignedImages.SelectedItem.DataBoundItem as ElementHasImage;
                lvAssignedImages.BeginUpdate();

                _CurrentProject.ElementImages.Remove(pHasImage);
                pHasImage.Element.ElementImages.Remove(pHasImage);
                _CurrentData.RemoveEntityFromDb<ElementHasImage>(pHasImage);
                lvAssignedImages.EndUpdate();
                lvAssignedImages.Refresh();
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.PositionHasImage>)
            {
                var pHasImage = lvAssignedImages.SelectedItem.DataBoundItem as PositionHasImage;
                lvAssignedImages.BeginUpdate();

                _CurrentProject.PositionImages.Remove(pHasImage);
                pHasImage.Position.PositionImages.Remove(pHasImage);
                _CurrentData.RemoveEntityFromDb<PositionHasImage>(pHasImage);
                lvAssignedImages.EndUpdate();
                lvAssignedImages.Refresh();
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.NoteHasImage>)
            {
                var pHasImage = lvAssignedImages.SelectedItem.DataBoundItem as NoteHasImage;
                lvAssignedImages.BeginUpdate();

                _CurrentProject.NoteImages.Remove(pHasImage);
                pHasImage.Note.NoteImages.Remove(pHasImage);
                _CurrentData.RemoveEntityFromDb<NoteHasImage>(pHasImage);
                lvAssignedImages.EndUpdate();
                lvAssignedImages.Refresh();
            }

            // Steps back until the index fits the shorter list; with an empty list it ends at -1.
            while (iIndex >= lvAssignedImages.Items.Count)
            {
                iIndex--;
            }
            lvAssignedImages.SelectedIndex = iIndex;
        }

        /// <summary>
        /// Points the selected link at the previewed image instead of its old one. The link keeps
        /// its parent and SortIndex, and only the link row is updated in the database. Both a
        /// selected link and a previewed image are required.
        /// </summary>
        private void btReplaceAssigned_Click(object sender, EventArgs e)
        {
            if (lvAssignedImages.SelectedItem == null || _CurPreviewImage == null)
                return;

            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.ProjectHasImage>)
            {
                var pHasImage = lvAssignedImages.SelectedItem.DataBoundItem as ProjectHasImage;
                lvAssignedImages.BeginUpdate();
                pHasImage.SetImage(_CurPreviewImage);
                _CurrentData.UpdateEntityInDb<ProjectHasImage>(pHasImage);
                lvAssignedImages.EndUpdate();
                lvAssignedImages.Refresh();
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.DescriptionHasImage>)
            {
                var pHasImage = lvAssignedImages.SelectedItem.DataBoundItem as DescriptionHasImage;
                lvAssignedImages.BeginUpdate();
                pHasImage.SetImage(_CurPreviewImage);
                _CurrentData.UpdateEntityInDb<DescriptionHasImage>(pHasImage);
                lvAssignedImages.EndUpdate();
                lvAssignedImages.Refresh();
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.ElementHasImage>)
            {
                var pHasImage = lvAssignedImages.SelectedItem.DataBoundItem as ElementHasImage;
                lvAssignedImages.BeginUpdate();
                pHasImage.SetImage(_CurPreviewImage);
                _CurrentData.UpdateEntityInDb<ElementHasImage>(pHasImage);
                lvAssignedImages.EndUpdate();
                lvAssignedImages.Refresh();
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.PositionHasImage>)
            {
                var pHasImage = lvAssignedImages.SelectedItem.DataBoundItem as PositionHasImage;
                lvAssignedImages.BeginUpdate();
                pHasImage.SetImage(_CurPreviewImage);
                _CurrentData.UpdateEntityInDb<PositionHasImage>(pHasImage);
                lvAssignedImages.EndUpdate();
                lvAssignedImages.Refresh();
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.NoteHasImage>)
            {
                var pHasImage = lvAssignedImages.SelectedItem.DataBoundItem as NoteHasImage;
                lvAssignedImages.BeginUpdate();
                pHasImage.SetImage(_CurPreviewImage);
                _CurrentData.UpdateEntityInDb<NoteHasImage>(pHasImage);
                lvAssignedImages.EndUpdate();
                lvAssignedImages.Refresh();
            }
        }

        private void tbImageDescription_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Description edits are stored when the box loses focus, not on each keystroke. Skipped
        /// while initActive is set or when no image is previewed. The available list is refreshed
        /// afterwards so its items redraw after the change.
        /// </summary>
        private void tbImageDescription_Leave(object sender, EventArgs e)
        {
            if (_CurPreviewImage == null)
                return;

            if (initActive)
                return;

            lvAvailableImages.BeginUpdate();
            _CurPreviewImage.Description = tbImageDescription.Text;
            _CurrentData.UpdateEntityInDb<Image>(_CurPreviewImage);
            lvAvailableImages.EndUpdate();
            lvAvailableImages.Refresh();
        }

        /// <summary>
        /// Returns the chosen path, or null if the dialog is cancelled. The first filter entry,
        /// labelled by the resource string, accepts all supported extensions, and allowPDF appends
        /// a separate PDF-only entry.
        /// </summary>
        private String OpenFile(Boolean allowPDF)
        {
            OpenFileDialog ad = new OpenFileDialog();
            ad.AddExtension = true;

            ad.Filter = Properties.Resources.String_ImageAllAllowedFormats + "|*.png;*.jpeg;*.jpg;*.gif;*.bmp;*.pdf|PNG|*.png|JPEG|*.jpeg|JPG|*.jpg|GIF|*.gif|BMP|*.bmp";

            if (allowPDF)
            {
                ad.Filter += "|PDF|*.pdf";
            }
            if (ad.ShowDialog() == DialogResult.OK)
            {
                return ad.FileName;
            }
            return null;
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Wired to the assigned list only. It reads the Image of the selected link, whatever its
        /// link type, and selects the available item with the same ImageID. That selection fires
        /// lvAvailableImages_SelectedItemChanged, which loads the preview. The constructor and
        /// mouse clicks also call it with null arguments to re-sync.
        /// </summary>
        private void lcImages_SelectedItemChanged(object sender, EventArgs e)
        {
            if (lvAssignedImages.SelectedItem == null)
                return;

            if (initActive)
                return;

            Image selImage = null;

            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.ProjectHasImage>)
            {
                selImage = (lvAssignedImages.SelectedItem.DataBoundItem as ProjectHasImage).Image;
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.DescriptionHasImage>)
            {
                selImage = (lvAssignedImages.SelectedItem.DataBoundItem as DescriptionHasImage).Image;
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.ElementHasImage>)
            {
                selImage = (lvAssignedImages.SelectedItem.DataBoundItem as ElementHasImage).Image;
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.PositionHasImage>)
            {
                selImage = (lvAssignedImages.SelectedItem.DataBoundItem as PositionHasImage).Image;
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.NoteHasImage>)
            {
                selImage = (lvAssignedImages.SelectedItem.DataBoundItem as NoteHasImage).Image;
            }

            if (selImage == null)
                return;

            // jump to image matching the selected assigned image
            foreach(var i in lvAvailableImages.Items)
            {
                // Images are matched by ImageID rather than by reference.
                if((i.DataBoundItem as Image).ImageID == selImage.ImageID)
                {
                    lvAvailableImages.SelectedItem = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Both lists create ImageListBigVisualItem items, and the formatting and tooltip handlers
        /// cast to that type.
        /// </summary>
        private void lcImages_VisualItemCreating(object sender, ListViewVisualItemCreatingEventArgs e)
        {
            e.VisualItem = new ImageListBigVisualItem();
        }

        private void lcImages_ItemDataBound(object sender, ListViewItemEventArgs e)
        {

        }

        /// <summary>
        /// Exports the previewed image. A PDF is written byte for byte. A bitmap is re-encoded from
        /// the picture box image in the format given by the file extension: "Scan.JPG" becomes
        /// ".jpg" and is saved as Jpeg, while any unlisted or missing extension falls back to Png.
        /// </summary>
        private void btSaveImage_Click(object sender, EventArgs e)
        {
            if (_CurPreviewImage == null)
                return;

            var saveDlg = new SaveFileDialog();
            saveDlg.AddExtension = true;

            if (_CurPreviewImage.Format.ToLower().Contains("pdf"))
            {
                saveDlg.DefaultExt = "PDF|*.pdf";
                saveDlg.Filter = "PDF|*.pdf";
            }
            else
            {
                saveDlg.DefaultExt = "PNG|*.png";
                saveDlg.Filter = "PNG|*.png|JPEG|*.jpeg|JPG|*.jpg|GIF|*.gif|BMP|*.bmp";
            }
            if (saveDlg.ShowDialog() == DialogResult.OK)
            {
                if (_CurPreviewImage.Format.ToLower().Contains("pdf"))
                {
                    File.WriteAllBytes(saveDlg.FileName, _CurPreviewImage.ImageData);
                }
                else
                {
                    ImageFormat format;
                    switch (Path.GetExtension(saveDlg.FileName).ToLower())
                    {
                        case ".gif":
                            format = ImageFormat.Gif;
                            break;
                        case ".bmp":
                            format = ImageFormat.Bmp;
                            break;
                        case ".jpeg":
                        case ".jpg":
                            format = ImageFormat.Jpeg;
                            break;
                        default:
                            format = ImageFormat.Png;
                            break;
                    }

                    try
                    {
                        // Saving a new Bitmap copy keeps the picture box's image separate from the
                        // object that is saved and then disposed.
                        using (System.Drawing.Image tmp = new Bitmap(pbImage.Image))
                        {
                            // Encoder für diesen Typ herausfinden
                            ImageCodecInfo encoder = Helpers.GetEncoder(format);
                            tmp.Save(saveDlg.FileName, encoder, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The failure is logged with its exception and shown to the user, and the
                        // dialog stays open.
                        Globals.TheInstance.LogException(ex, "Error saving Image", true);
                        RadMessageBox.Show("Error saving Image", "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                    }
                }

            }
        }

        /// <summary>
        /// The restorer is created only here, so Move and Resize events raised before Load find it
        /// null and skip tracking. The item size of 100 by 100 replaces the designer's 64 by 64. A
        /// stored preview width above zero fixes the preview panel at that width and lets the
        /// available list fill the rest; zero keeps the designer's proportional sizes.
        /// </summary>
        private void ImageDlg_Load(object sender, EventArgs e)
        {
            ImgDlgRestorer = new WindowRestorer(this, Properties.QuickCalcSettings.Default.ImageDialogPosition, FormWindowState.Normal); //ShowInTaskbar not available at load

            lvAvailableImages.ItemSize = new Size(100, 100);
            lvAvailableImages.ItemSpacing = 10;

            lvAvailableImages.ToolTipTextNeeded += LvAvailableImages_ToolTipTextNeeded;

            if(Properties.QuickCalcSettings.Default.ImageDialogPreviewWidth > 0)
            {
                splitPreview.SizeInfo.SizeMode = SplitPanelSizeMode.Absolute;
                splitAvailableImages.SizeInfo.SizeMode = SplitPanelSizeMode.Fill;
                splitPreview.SizeInfo.AbsoluteSize = new Size(Properties.QuickCalcSettings.Default.ImageDialogPreviewWidth, 0);
            }
        }

        /// <summary>
        /// Only ImageListBigVisualItem senders get a tooltip, which repeats the text of the item's
        /// text element.
        /// </summary>
        private void LvAvailableImages_ToolTipTextNeeded(object sender, Telerik.WinControls.ToolTipTextNeededEventArgs e)
        {
            if (sender is ImageListBigVisualItem)
            {
                var img
                    = sender as ImageListBigVisualItem;
                e.ToolTipText = img.textElement.Text;
            }
        }

        /// <summary>
        /// Each move is reported to the restorer, so the position it returns when the dialog closes
        /// is current.
        /// </summary>
        private void ImageDlg_Move(object sender, EventArgs e)
        {
            if(ImgDlgRestorer != null)
                ImgDlgRestorer.TrackWindow();
        }

        /// <summary>
        /// Same tracking as on move, so the stored size is current as well.
        /// </summary>
        private void ImageDlg_Resize(object sender, EventArgs e)
        {
            if (ImgDlgRestorer != null)
                ImgDlgRestorer.TrackWindow();
        }

        /// <summary>
        /// Stores the checkbox state, the window position and the preview panel width. The search
        /// string itself is written on every filter change, not here.
        /// </summary>
        private void ImageDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            Properties.QuickCalcSettings.Default.ImageDlgSaveSearchString = cbSaveCurrentSearchString.Checked;
            Properties.QuickCalcSettings.Default.ImageDialogPosition = ImgDlgRestorer.WindowPosition;
            Properties.QuickCalcSettings.Default.ImageDialogPreviewWidth = splitPreview.Width;
        }

        /// <summary>
        /// Shared by both lists. Unselected items get a grayscale version of their picture, and the
        /// selected item gets a copy with a red frame 5 pixels wide. In both cases
        /// imageElement.Image is replaced by a new bitmap made from the picture it currently holds.
        /// </summary>
        private void lcImages_VisualItemFormatting(object sender, ListViewVisualItemEventArgs e)
        {
            if (!e.VisualItem.Selected)
            {
                (e.VisualItem as ImageListBigVisualItem).imageElement.Image = MakeGrayscale3((e.VisualItem as ImageListBigVisualItem).imageElement.Image);
            }
            else
            {
                var bmp = new Bitmap((e.VisualItem as ImageListBigVisualItem).imageElement.Image);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // The pen is centred on the bitmap's outer edge, so only the inner part of the
                    // 5-pixel line falls inside the bitmap.
                    g.DrawRectangle(new Pen(Brushes.Red, 5), new Rectangle(0, 0, bmp.Width, bmp.Height));
                }
                (e.VisualItem as ImageListBigVisualItem).imageElement.Image = bmp;
            }
        }

        /// <summary>
        /// Returns a new bitmap the same size as the original, and null for null input. In the
        /// matrix each output red, green and blue value is the same weighted sum of the input
        /// channels, so every pixel becomes gray while alpha passes through. For example, pure red
        /// (255, 0, 0) gives 76.5 in each channel before the gamma of 3 is applied.
        /// </summary>
        public static System.Drawing.Image MakeGrayscale3(System.Drawing.Image original)
        {
            if (original == null)
                return null;

            //create a blank bitmap the same size as original
            var newBitmap = new Bitmap(original.Width, original.Height);

            //get a graphics object from the new image
            var g = Graphics.FromImage(newBitmap);

            //create the grayscale ColorMatrix
            var colorMatrix = new System.Drawing.Imaging.ColorMatrix(
               new float[][]
              {
             new float[] {.3f, .3f, .3f, 0, 0},
             new float[] {.59f, .59f, .59f, 0, 0},
             new float[] {.11f, .11f, .11f, 0, 0},
             new float[] {0, 0, 0, 1, 0},
             new float[] {0, 0, 0, 0, 1}
              });

            //create some image attributes
            var attributes = new ImageAttributes();

            //set the color matrix attribute
            attributes.SetColorMatrix(colorMatrix);
            // The gamma correction is applied after the matrix, so the final gray values differ
            // from the plain weighted sums.
            attributes.SetGamma(3);

            //draw the original image on the new image
            //using the grayscale color matrix
            g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),
               0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);

            //dispose the Graphics object
            g.Dispose();
            // The caller owns the returned bitmap; only the Graphics object is disposed here.
            return newBitmap;
        }

        /// <summary>
        /// Each click raises the viewer's scale by 0.25, for example from 1.0 to 1.25.
        /// </summary>
        private void btPDFZoomIn_Click(object sender, EventArgs e)
        {
            pdfImage.ScaleFactor += 0.25f;
        }

        /// <summary>
        /// Each click lowers the scale by 0.25, for example from 1.0 to 0.75.
        /// </summary>
        private void btPDFZoomOut_Click(object sender, EventArgs e)
        {
            pdfImage.ScaleFactor -= 0.25f;
        }

        /// <summary>
        /// The only place _CurPreviewImage is set. It shows the image, then focuses the description
        /// box with its text selected so typing replaces it. Mouse clicks call this handler with
        /// null arguments, so clicking the already selected item reloads the preview; it is skipped
        /// while initActive is set.
        /// </summary>
        private void lvAvailableImages_SelectedItemChanged(object sender, EventArgs e)
        {
            if (lvAvailableImages.SelectedItem == null)
                return;

            if (initActive)
                return;

            _CurPreviewImage = lvAvailableImages.SelectedItem.DataBoundItem as Image;

            UpdateCurPreview();


            tbImageDescription.Focus();
            tbImageDescription.SelectAll();
        }

        /// <summary>
        /// Imports a file into the project pool. Format is the lower-case extension without its
        /// dot, so "Photo.JPG" becomes "jpg". "pdf" files are stored as raw bytes, and anything
        /// else is loaded as a Bitmap and stored via ToBinary. The new image gets an empty
        /// description and the current time, which sorts it last. After the database add it is
        /// found by ImageID and selected, which loads the preview.
        /// </summary>
        private void btAddAvailableImage_Click(object sender, EventArgs e)
        {
            var fileName = OpenFile(true);
            if (fileName != null)
            {
                var nImage = new Image();

                nImage.SetProject(_CurrentProject);

                nImage.Format = Path.GetExtension(fileName).TrimStart('.').ToLower();

                if(nImage.Format.Equals("pdf"))
                {
                    nImage.ImageData = File.ReadAllBytes(fileName);
                }
                else
                {
                    nImage.ImageData = new Bitmap(fileName).ToBinary();
                }

                nImage.Description = "";
                nImage.CreationTime = DateTime.Now;

                _CurrentProject.Images.Add(nImage);
                _CurrentData.AddEntityToDb<Image>(nImage);

                lvAvailableImages.Refresh();

                // A non-empty filter would hide the new image, because no search term is contained
                // in its empty description.
                tbFilter.Clear();
                foreach (var i in lvAvailableImages.Items)
                {
                    if ((i.DataBoundItem as Image).ImageID == nImage.ImageID)
                    {
                        lvAvailableImages.SelectedItem = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Works like the file import but takes the clipboard bitmap, and does nothing if the
        /// clipboard holds no image. The Format "Clipboard" contains no "pdf", so preview and save
        /// treat the image as a bitmap.
        /// </summary>
        private void btAddAvailableImageFromClipboard_Click(object sender, EventArgs e)
        {
            if (Clipboard.ContainsImage())
            {
                tbFilter.Clear();

                var nImage = new Image();
                nImage.SetProject(_CurrentProject);
                var bmpClip = new Bitmap(Clipboard.GetImage());

                nImage.Format = "Clipboard"; 
                nImage.ImageData = bmpClip.ToBinary();

                nImage.Description = "";
                nImage.CreationTime = DateTime.Now;

                _CurrentProject.Images.Add(nImage);

                _CurrentData.AddEntityToDb<Image>(nImage);

                lvAvailableImages.Refresh();

                tbFilter.Clear();
                foreach (var i in lvAvailableImages.Items)
                {
                    if ((i.DataBoundItem as Image).ImageID == nImage.ImageID)
                    {
                        lvAvailableImages.SelectedItem = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, showing how many images GetUnusedImages reports, then lets the
        /// project delete them through the data session. Nothing happens if that count is zero or
        /// the user answers No. The previous selection index is then clamped to the shorter list,
        /// as in the other delete handlers.
        /// </summary>
        private void btDeleteUnusedAvailableImages_Click(object sender, EventArgs e)
        {
            var elts = _CurrentProject.GetUnusedImages();

            if (elts.Count < 1)
                return;

            if (RadMessageBox.Show(this, String.Format(Properties.Resources.Text_ReallyDeleteMultiple, elts.Count),
                Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.No)
            {
                return;
            }

            var iIndex = lvAvailableImages.SelectedIndex;

            lvAvailableImages.BeginUpdate();
            _CurrentProject.DeleteUnusedImages(_CurrentData);
            lvAvailableImages.EndUpdate();
            lvAvailableImages.Refresh();

            while(iIndex >= lvAvailableImages.Items.Count)
            {
                iIndex--;
            }
            lvAvailableImages.SelectedIndex = iIndex;

        }

        /// <summary>
        /// RemoveCorruptElementImages runs on every click, even when no image is previewed. An
        /// image that any link still uses is not deleted; instead a message shows the usage count
        /// and up to 15 uses, with "..." when there are more. For example, 20 uses give 15 lines
        /// plus "...". Otherwise, after confirmation, the image leaves the pool and the database,
        /// and the neighbouring index is selected.
        /// </summary>
        private void btDeleteAvailableImage_Click(object sender, EventArgs e)
        {
            _CurrentProject.RemoveCorruptElementImages(_CurrentData);

            if (_CurPreviewImage == null)
                return;

            var iIndex = lvAvailableImages.SelectedIndex;

            var usedIn = _CurPreviewImage.GetUsage();
            if (usedIn.Count > 0)
            {
                String strObjUsedIn = String.Format(Properties.Resources.Text_ImageInUseCantDelete, usedIn.Count);
                strObjUsedIn += Environment.NewLine + Environment.NewLine;

                // Stops at 15 entries or at the end of usedIn, whichever comes first.
                for (int i = 0; i < 15; i++)
                {
                    if (i >= usedIn.Count)
                        break;

                    strObjUsedIn += Environment.NewLine;

                    // Project links are shown with the literal "Project", notes by their Subject,
                    // and the other kinds by the owner's Name.
                    if (usedIn[i] is QCDatabase.Entities.ProjectHasImage)
                        strObjUsedIn += "Project";
                    if (usedIn[i] is QCDatabase.Entities.ElementHasImage)
                        strObjUsedIn += Properties.Resources.Title_Element + ": " + (usedIn[i] as QCDatabase.Entities.ElementHasImage).Element.Name;
                    if (usedIn[i] is QCDatabase.Entities.DescriptionHasImage)
                        strObjUsedIn += Properties.Resources.Title_Description + ": " + (usedIn[i] as QCDatabase.Entities.DescriptionHasImage).Description.Name;
                    if (usedIn[i] is QCDatabase.Entities.NoteHasImage)
                        strObjUsedIn += Properties.Resources.Title_Note + ": " + (usedIn[i] as QCDatabase.Entities.NoteHasImage).Note.Subject;
                    if (usedIn[i] is QCDatabase.Entities.PositionHasImage)
                        strObjUsedIn += Properties.Resources.Title_Position + ": " + (usedIn[i] as QCDatabase.Entities.PositionHasImage).Position.Name;
                }
                if (usedIn.Count > 15)
                    strObjUsedIn += Environment.NewLine + "...";

                RadMessageBox.Show(this, strObjUsedIn, Properties.Resources.Title_Delete, MessageBoxButtons.OK, RadMessageIcon.Exclamation);
                return;
            }

            if (RadMessageBox.Show(this, String.Format(Properties.Resources.Text_ReallyDelete, _CurPreviewImage.Description),
                Properties.Resources.Title_Delete, MessageBoxButtons.YesNo, RadMessageIcon.Question) == DialogResult.No)
            {
                return;
            }

            lvAvailableImages.BeginUpdate();
            _CurrentProject.Images.Remove(_CurPreviewImage);
            _CurrentData.RemoveEntityFromDb<Image>(_CurPreviewImage);
            lvAvailableImages.EndUpdate();
            lvAvailableImages.Refresh();

            while (iIndex >= lvAvailableImages.Items.Count)
            {
                iIndex--;
            }
            lvAvailableImages.SelectedIndex = iIndex;
        }

        /// <summary>
        /// Rebuilds the filter from scratch on every change. The text is split on single spaces,
        /// blank pieces are dropped, and each remaining term must occur in Description (AND). For
        /// example, "roof  north" splits into "roof", "" and "north", so both words must match.
        /// Whitespace-only text leaves the list unfiltered. The string is saved to settings whether
        /// or not the checkbox is ticked.
        /// </summary>
        private void tbFilter_TextChanged(object sender, EventArgs e)
        {
            lvAvailableImages.FilterDescriptors.Clear();

            Properties.QuickCalcSettings.Default.ImageDlgLastSearchString = tbFilter.Text;

            if (!String.IsNullOrWhiteSpace(tbFilter.Text))
            {
                var filters = tbFilter.Text.Split(' ');
                CompositeFilterDescriptor cfd = new CompositeFilterDescriptor();
                cfd.LogicalOperator = FilterLogicalOperator.And;
                foreach (var filter in filters)
                {
                    if(!String.IsNullOrWhiteSpace(filter))
                        cfd.FilterDescriptors.Add("Description", FilterOperator.Contains, filter);
                }
                lvAvailableImages.FilterDescriptors.Add(cfd);
            }

            // Returns focus to the filter box, for example after btClearFilter has cleared it, so
            // typing continues there.
            tbFilter.Focus();

        }

        private void btClearFilter_Click(object sender, EventArgs e)
        {
            tbFilter.Clear();
        }

        /// <summary>
        /// Re-runs the selection logic on every click, so clicking an already selected link
        /// re-syncs the available list.
        /// </summary>
        private void lvAssignedImages_MouseClick(object sender, MouseEventArgs e)
        {
            lcImages_SelectedItemChanged(sender, null);
        }

        /// <summary>
        /// Re-runs the preview logic on every click, so clicking an already selected image reloads
        /// the preview.
        /// </summary>
        private void lvAvailableImages_MouseClick(object sender, MouseEventArgs e)
        {
            lvAvailableImages_SelectedItemChanged(sender, null);
        }

        /// <summary>
        /// Moves the selected link by updown places, asking MoveToIndex for SortIndex plus updown;
        /// for example, SortIndex 2 with -1 asks for 1. Renumbering and persisting are left to
        /// MoveToIndex, which receives the data session. UpdateData then rebinds the list so it
        /// sorts again by the new SortIndex values.
        /// </summary>
        private void MoveImage(int updown)
        {
            if (lvAssignedImages.SelectedItem?.DataBoundItem == null)
                return;
            lvAssignedImages.BeginUpdate();
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.ProjectHasImage>)
            {
                var pHasImage = lvAssignedImages.SelectedItem.DataBoundItem as ProjectHasImage;
                pHasImage.MoveToIndex(pHasImage.SortIndex + updown, _CurrentData);
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.DescriptionHasImage>)
            {
                var pHasImage = lvAssignedImages.SelectedItem.DataBoundItem as DescriptionHasImage;
                pHasImage.MoveToIndex(pHasImage.SortIndex + updown, _CurrentData);
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.ElementHasImage>)
            {
                var pHasImage = lvAssignedImages.SelectedItem.DataBoundItem as ElementHasImage;
                pHasImage.MoveToIndex(pHasImage.SortIndex + updown, _CurrentData);
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.NoteHasImage>)
            {
                var pHasImage = lvAssignedImages.SelectedItem.DataBoundItem as NoteHasImage;
                pHasImage.MoveToIndex(pHasImage.SortIndex + updown, _CurrentData);
            }
            if (lvAssignedImages.DataSource is ObservableListSource<QCDatabase.Entities.PositionHasImage>)
            {
                var pHasImage = lvAssignedImages.SelectedItem.DataBoundItem as PositionHasImage;
                pHasImage.MoveToIndex(pHasImage.SortIndex + updown, _CurrentData);
            }
            lvAssignedImages.EndUpdate();
            UpdateData();
        }

        private void btMoveUp_Click(object sender, EventArgs e)
        {
            // Up means a lower SortIndex, which the ascending sort shows earlier in the list.
            MoveImage(-1);
        }

        private void btMoveDown_Click(object sender, EventArgs e)
        {
            // Down means a higher SortIndex, which the ascending sort shows later in the list.
            MoveImage(1);
        }
    }
}
