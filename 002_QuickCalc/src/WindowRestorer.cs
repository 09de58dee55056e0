using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QuickCalc
{
    /// <summary>
    /// Puts a form back to the position, size and state kept in the settings, and follows it
    /// (TrackWindow on Move and Resize) so the form's closing code can store WindowPosition and
    /// WindowState again. An empty rectangle, or one on no screen, leaves the form where it is.
    /// </summary>
    public class WindowRestorer
    {
        private readonly Form _form;
        private readonly Rectangle _savedPosition;
        private readonly FormWindowState _savedState;

        public WindowRestorer(Form form, Rectangle savedPosition, FormWindowState savedState = FormWindowState.Normal)
        {
            _form = form;
            _savedPosition = savedPosition;
            _savedState = savedState;
            WindowPosition = savedPosition.IsEmpty ? form.Bounds : savedPosition;
            WindowState = savedState;
            Restore();
        }

        /// <summary>
        /// Last bounds of the form in the normal state.
        /// </summary>
        public Rectangle WindowPosition { get; private set; }

        /// <summary>
        /// Last state of the form other than minimized.
        /// </summary>
        public FormWindowState WindowState { get; private set; }

        public void Restore()
        {
            if (_savedPosition.Width > 0 && _savedPosition.Height > 0 && Screen.AllScreens.Any(s => s.WorkingArea.IntersectsWith(_savedPosition)))
            {
                _form.StartPosition = FormStartPosition.Manual;
                // A form that can't be resized keeps its own size.
                if (_form.FormBorderStyle == FormBorderStyle.Sizable || _form.FormBorderStyle == FormBorderStyle.SizableToolWindow)
                    _form.Bounds = _savedPosition;
                else
                    _form.Location = _savedPosition.Location;
            }
            if (_savedState == FormWindowState.Maximized)
                _form.WindowState = FormWindowState.Maximized;
        }

        public void TrackWindow()
        {
            if (_form.WindowState == FormWindowState.Normal)
                WindowPosition = _form.Bounds;
            if (_form.WindowState != FormWindowState.Minimized)
                WindowState = _form.WindowState;
        }
    }
}
