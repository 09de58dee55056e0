// Stands in for the setup of a newer build of the program, which the update-server stand-in
// (stubs/UpdateServer) publishes and the info page downloads and starts. It installs nothing: it
// only shows a small window saying what it is, and closes when that window is closed.
using System.Windows.Forms;

namespace UpdateSetup
{
    static class Program
    {
        static void Main()
        {
            MessageBox.Show("This stands in for the setup of a newer build published by the update server.", "Setup");
        }
    }
}
