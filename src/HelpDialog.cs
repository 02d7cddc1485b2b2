/*
 * A modal help dialog that loads RTF text embedded in the assembly into a RichTextBoxEx and can
 * print it. The constructor creates the controls, sets their captions from StringConstants_t, and
 * then replaces the text box's contents with the resource's RTF. Printing reuses the shared
 * Common.g_PrintDialog and Common.g_PrintDocument. It attaches handlers for a single job, and
 * m_nFirstCharOnPage carries the print position from one page event to the next.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;

namespace SKUTool
{
	public class HelpDialog : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnPrint;
        private RichTextBoxEx txtHelp;
        /// <summary>
        /// Index of the first character not yet printed. BeginPrint resets it to 0, and each
        /// PrintPage call advances it by the amount that fitted on that page.
        /// </summary>
        private int m_nFirstCharOnPage;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public HelpDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // This runs before the RTF is loaded, so the placeholder text it puts in txtHelp is
            // overwritten by the Rtf assignment below.
            InitializeText();

            //
            // Initialize the rich text box from the Rtf-format file
            //
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            // The name is the default namespace plus the file name. If it does not match an
            // embedded resource, the call returns null and the StreamReader constructor throws
            // ArgumentNullException.
            Stream rtfStream = myAssembly.GetManifestResourceStream("SKUTool.SKU_Help.rtf");
            StreamReader rtfReader = new StreamReader(rtfStream);
            char[] rtfFile = new char[rtfStream.Length + 1];

            rtfReader.Read(rtfFile, 0, (int)(rtfStream.Length));
            // Closing the reader closes the resource stream too.
            rtfReader.Close();
            StringBuilder strFile = new StringBuilder();
            strFile.Append (rtfFile);

            // Assigning Rtf makes the control parse the markup, so the help text shows its
            // formatting instead of raw RTF codes.
            txtHelp.Rtf = strFile.ToString();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HelpDialog));
            this.btnOK = new System.Windows.Forms.Button();
            this.txtHelp = new SKUTool.RichTextBoxEx();
            this.btnPrint = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(360, 296);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 1;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtHelp
            // 
            this.txtHelp.Location = new System.Drawing.Point(16, 8);
            this.txtHelp.Name = "txtHelp";
            this.txtHelp.Size = new System.Drawing.Size(416, 280);
            this.txtHelp.TabIndex = 2;
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(272, 296);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // HelpDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(448, 334);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.btnPrint,
                                                                          this.txtHelp,
                                                                          this.btnOK});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelpDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }
		#endregion

        private void InitializeText()
        {
            this.btnPrint.Text = StringConstants_t.btnPrint;
            this.txtHelp.Text = StringConstants_t.txtHelp;
            this.btnOK.Text = StringConstants_t.btnOK;
            this.Text = StringConstants_t.dlgHelp;
        }

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            // The shared dialog's choices stay in effect for the print document it uses, and
            // Cancel leaves no handlers attached.
            if (Common.g_PrintDialog.ShowDialog() != DialogResult.OK)
            {// bail if the user clicked cancel
                return;
            }

            PrintRichTextContents();

        }
        public void PrintRichTextContents()
        {
            PrintDocument printDoc = Common.g_PrintDocument;
            // The print document is shared, so these handlers are attached only for this job.
            // Print is synchronous, so they can be removed as soon as it returns or throws; left
            // attached, they would also run for the next job printed with this document.
            printDoc.BeginPrint += new PrintEventHandler(printDoc_BeginPrint);
            printDoc.PrintPage += new PrintPageEventHandler(printDoc_PrintPage);
            printDoc.EndPrint += new PrintEventHandler(printDoc_EndPrint);

            try
            {
                printDoc.Print();
            }
            finally
            {
                printDoc.BeginPrint -= new PrintEventHandler(printDoc_BeginPrint);
                printDoc.PrintPage -= new PrintPageEventHandler(printDoc_PrintPage);
                printDoc.EndPrint -= new PrintEventHandler(printDoc_EndPrint);
            }

        }
        private void printDoc_BeginPrint(object sender, PrintEventArgs e)
        {
            // Without this reset, a second print job would start where the previous one ended.
            this.m_nFirstCharOnPage = 0;
        }
        void printDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // FormatRange gets the page area through e and is called with the start index and the
            // total length. Its return value is kept as the start of the next page. For example,
            // with 5000 characters of which 1800 fit on page one, it returns 1800, and the next
            // call begins there.
            m_nFirstCharOnPage = this.txtHelp.FormatRange(false, e, m_nFirstCharOnPage, txtHelp.TextLength);

            // Another page is requested until the saved index reaches TextLength.
            if (m_nFirstCharOnPage < txtHelp.TextLength)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }
        void printDoc_EndPrint(object sender, PrintEventArgs e)
        {
            // Runs once per job, after the last page has been printed.
            txtHelp.FormatRangeDone();
        }
        
    }
}
