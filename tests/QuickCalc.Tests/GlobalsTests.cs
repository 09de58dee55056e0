/*
 * Checks that the first use of Globals.TheInstance leaves both data folders, a debug log that
 * records the instance's creation, and a wait cursor with a real handle.
 */
using System;
using System.IO;
using Xunit;

namespace QuickCalc.Tests
{
    public class GlobalsTests
    {
        [Fact]
        public void TheInstanceCreatesFoldersLogAndWaitCursor()
        {
            var globals = Globals.TheInstance;

            Assert.True(Directory.Exists(globals.AppDataDirectory));
            Assert.True(Directory.Exists(globals.CommonAppDataDirectory));
            // FileShare.ReadWrite lets the test read the log even if another stream still has it
            // open for writing.
            using (var log = new StreamReader(new FileStream(globals.DebugFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                Assert.Contains("(Globals) Globals Instance created", log.ReadToEnd());
            Assert.NotEqual(IntPtr.Zero, Globals.QCWaitCursor.Handle);
        }
    }
}
