// Stand-in for the DotNetOpenSource image-map control, written from the program's calls: a picture
// with polygon regions; a click inside a region raises RegionClick with its index and key.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DotNetOpenSource.Controls
{
    public class ImageMap : PictureBox
    {
        public delegate void RegionClickDelegate(int index, string key);

        public event RegionClickDelegate RegionClick;

        private readonly List<KeyValuePair<string, GraphicsPath>> _regions = new List<KeyValuePair<string, GraphicsPath>>();

        /// <summary>Adds a region in image coordinates and returns its index.</summary>
        public int AddPolygon(string key, Point[] points)
        {
            var path = new GraphicsPath();
            path.AddPolygon(points);
            _regions.Add(new KeyValuePair<string, GraphicsPath>(key, path));
            return _regions.Count - 1;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            for (int i = 0; i < _regions.Count; i++)
                if (_regions[i].Value.IsVisible(e.Location))
                {
                    RegionClick?.Invoke(i, _regions[i].Key);
                    return;
                }
        }
    }
}
