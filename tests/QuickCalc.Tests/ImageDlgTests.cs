/*
 * Builds a project in memory with three pictures of different ages and links one of them to the
 * project. It then shows ImageDlg for that project and finds its controls by name. The test checks
 * that the available pictures are listed oldest first, and that opening the dialog selects the
 * assigned link, its picture and its description.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QCDatabase.Entities;
using Telerik.WinControls.UI;
using Xunit;

namespace QuickCalc.Tests
{
    /// <summary>The image dialog on a project in memory: the project's pictures and the assigned one.</summary>
    public class ImageDlgTests
    {
        [Fact]
        public void AssignedImageSelectsItsPictureAmongTheProjectsOldestFirst()
        {
            var project = new Project { Name = "Images" };
            for (int i = 0; i < 3; i++)
            {
                // CreationTime goes back one day per index, so Plan 2 is the oldest and Plan 0 the
                // newest.
                var image = new QCDatabase.Entities.Image { Description = "Plan " + i, Format = "png", ImageData = Png(), CreationTime = DateTime.Today.AddDays(-i) };
                image.SetProject(project);
                project.Images.Add(image);
            }
            var link = new ProjectHasImage();
            link.SetProject(project);
            // The link points at Images[1], Plan 1, which is the middle picture by age. Its
            // selection therefore cannot come from the list's first or last position.
            link.SetImage(project.Images[1]);
            project.ProjectImages.Add(link);

            using (var dlg = new ImageDlg(null, project, project.ProjectImages))
            {
                dlg.Show();
                Application.DoEvents();
                var available = (RadListView)dlg.Controls.Find("lvAvailableImages", true).Single();
                var assigned = (RadListView)dlg.Controls.Find("lvAssignedImages", true).Single();

                var tiles = available.RootElement.GetChildrenByType(typeof(ImageListBigVisualItem)).Cast<ImageListBigVisualItem>();
                // The tiles are read from the list's visual items, so the order checked is the
                // displayed order rather than the order in the bound list.
                Assert.Equal(new[] { "Plan 2", "Plan 1", "Plan 0" }, tiles.Select(t => t.textElement.Text));
                Assert.Same(link, assigned.SelectedItem.DataBoundItem);
                Assert.Same(project.Images[1], available.SelectedItem.DataBoundItem);
                Assert.Equal("Plan 1", dlg.Controls.Find("tbImageDescription", true).Single().Text);
            }
        }

        /// <summary>
        /// Makes a blank 40×30 PNG, so every picture holds bytes that decode as an image.
        /// </summary>
        private static byte[] Png()
        {
            using (var bitmap = new Bitmap(40, 30))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
