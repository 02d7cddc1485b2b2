/*
 * Builds each help window and checks it: the dialog's text is printed to previews at two page
 * heights, and the about box closes through its accept button.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace SKUTool.Tests
{
    public class HelpTests
    {
        [Fact]
        public void HelpDialogLoadsTheHelpTextAndPrintsAllOfIt()
        {
            using (HelpDialog HelpDialog = new HelpDialog())
            {
                Control txtHelp = HelpDialog.Controls["txtHelp"];
                Assert.Contains("ppp2srvstub", txtHelp.Text);

                // 1100 hundredths of an inch makes an 11-inch page, leaving 9 inches between the
                // one-inch margins, so the whole text fits one or two pages.
                Int32 Pages = TestFiles.PreviewPages(1100, HelpDialog.PrintRichTextContents);
                Assert.InRange(Pages, 1, 2);
                // Two inches of margin leave room for a few lines a page.
                Assert.True(TestFiles.PreviewPages(260, HelpDialog.PrintRichTextContents) > Pages + 2);
            }
        }

        [Fact]
        public void HelpAboutShowsItsTextsAndOKClosesIt()
        {
            using (HelpAbout HelpAbout = new HelpAbout())
            {
                // Showing the form makes the button visible, which PerformClick needs before it
                // raises Click.
                HelpAbout.Show();
                Assert.Equal("About SKU Tool", HelpAbout.Text);
                Assert.Equal("Version 1.0", HelpAbout.Controls["lblVersion"].Text);

                ((Button)HelpAbout.AcceptButton).PerformClick();
                Assert.Equal(DialogResult.OK, HelpAbout.DialogResult);
            }
        }
    }
}
