// Stands in for the outside remote-support program that the main window's remote-support button
// starts from the program's folder. The real one can't be had here: this one only shows a small
// window saying what it is, and closes when that window is closed.
using System.Windows.Forms;

namespace RemoteSupport
{
    static class Program
    {
        static void Main()
        {
            MessageBox.Show("This stands in for the remote-support program.", "Remote support");
        }
    }
}
