/*
 * Opens a made-up header that defines two feature macros, then checks the main form's license
 * label, feature list and status text.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SKUTool.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void OpeningAHeaderShowsTheLicenseAndTheFeatures()
        {
            using (MainForm MainForm = new MainForm())
            {
                Assert.True(MainForm.OpenCeConfigFile(TestFiles.WriteHeader("#define WCEAPPSFE_MODULES_PMAIL\n#define VIEWERS_MODULES_PDFVIEWER\n")));

                Assert.Equal("Required license: Professional Plus run-time license", MainForm.Controls["lblRequiredLicense"].Text);
                // Assert.Equal compares the items in order, so the Professional Plus feature must
                // come first even though its define is second in the header.
                Assert.Equal(new[] { "Professional Plus - Microsoft PDF Viewer", "Professional - Inbox" },
                             ((ListBox)MainForm.Controls["lstFeatures"]).Items.Cast<String>());
                Assert.Equal("Done", MainForm.Controls["statusBar"].Text);
            }
        }
    }
}
