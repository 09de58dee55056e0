/*
 * Lets the user pick one of a project's element categories, either from a drop-down bound to the
 * project's categories or by clicking a polygon on an image map built from a resource list. Either
 * path stores the quoted description and the matching category, sets DialogResult to OK and closes
 * the form. The initActive flag keeps selection changes made by code from closing the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using QCDatabase.Entities;
using DotNetOpenSource.Controls;

namespace QuickCalc
{
    public partial class CategorySearchDlg : RadForm
    {
        private Project _CurrentProject;
        public string SelectedCategoryString { get; private set; }
        public ElementCategory SelectedCategory { get; private set; }
        /// <summary>
        /// Preselects a category by its description; initActive stays true during the change, so
        /// the selection event does not close the dialog.
        /// </summary>
        public void SetSelection(ElementCategory ec) {
            initActive= true;
            ddCategoryList.SelectedValue = ec.Description;
            initActive= false;
        }
        /// <summary>
        /// Starts true so that selection events raised during construction cannot close the form.
        /// </summary>
        private bool initActive=true;
        public CategorySearchDlg(Project prj)
        {
            InitializeComponent();
            FormExtenstions.LoadToolTips(this,false);
            _CurrentProject= prj;
            initActive = true;
            // Binding can raise SelectedIndexChanged, which the guard turns into a value update
            // without closing.
            ddCategoryList.DataSource = _CurrentProject.ElementCategories;
            ddCategoryList.DisplayMember = "Description";
            ddCategoryList.ValueMember = "Description";
            initActive = false;
        }

        private void CategorySearchDlg_Load(object sender, EventArgs e)
        {
            initActive= true;
            mapCategories.Image = QuickCalc.Properties.Resources.categorysearch;
            // Each line reads "key:x,y;x,y;…". Lines without exactly one colon are skipped, as are
            // pairs without exactly one comma; int.Parse throws on a non-numeric coordinate.
            string[] hotSpotList = QuickCalc.Properties.Resources.categorysearchlist.Split('\n');
            foreach (string hotspot in hotSpotList)
            {
                string[] item= hotspot.Split(':');
                if(item.Length==2) {
                    string key = item[0];
                    string[] regionPointPairs = item[1].Split(';');
                    List<System.Drawing.Point> regionPoints = new List<Point>();
                    foreach(string regionPointPair in regionPointPairs) {
                        string[] regionPoint = regionPointPair.Split(',');
                        if(regionPoint.Length==2) {
                            int x = int.Parse(regionPoint[0]);
                            int y = int.Parse(regionPoint[1]);
                            // Flips the y axis: a listed point 120,100 becomes (120,500).
                            regionPoints.Add(new Point(x,600-y));
                        }
                    }
                    mapCategories.AddPolygon(key, regionPoints.ToArray());
                }
            }
            mapCategories.RegionClick += new DotNetOpenSource.Controls.ImageMap.RegionClickDelegate(mapCategories_RegionClick);
            initActive = false;
        }

        private void mapCategories_RegionClick(int index, string key)
        {
            // A key of Wall yields "Wall" in quotes; SelectedCategory is null when no description
            // matches.
            SelectedCategoryString= @"""" + key + @"""";
            SelectedCategory = _CurrentProject.ElementCategories.FirstOrDefault(ec=>ec.Description==key);
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ddCategoryList_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            try
            {
                // On any exception, such as a null SelectedValue, the string is cleared and the
                // dialog stays open.
                SelectedCategoryString= @"""" + ddCategoryList.SelectedValue.ToString() + @"""";
                SelectedCategory = ddCategoryList.SelectedItem.DataBoundItem as ElementCategory;
                if (!initActive)
                {
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch
            {
                SelectedCategoryString = "";
            }
        }
    }
}
