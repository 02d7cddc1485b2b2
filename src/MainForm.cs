/*
 * Main window that reads a configuration header on request and shows the license it needs, with
 * one line per optional feature found. Opening goes from the file dialog through OpenCeConfigFile
 * to the recognizer, which reports progress and errors in the status bar; saving, printing and
 * preview then work on the result that recognizer holds. Printing goes through the shared document
 * and dialog in Common, and the preview swaps that document's controller for the length of one
 * job. Menu and dialog texts come from StringConstants_t.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace SKUTool
{
	public class MainForm : System.Windows.Forms.Form
	{
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem mnuFile;
        private System.Windows.Forms.MenuItem mnuFileOpen;
        private System.Windows.Forms.MenuItem mnuFileSaveResults;
        private System.Windows.Forms.MenuItem mnuFilePrint;
        private System.Windows.Forms.MenuItem mnuFilePrintPreview;
        private System.Windows.Forms.MenuItem mnuFileExit;
        private System.Windows.Forms.MenuItem mnuHelp;
        private System.Windows.Forms.MenuItem mnuHelpHelp;
        private System.Windows.Forms.MenuItem mnuHelpAbout;
        private System.Windows.Forms.Label lblRequiredLicense;
        private System.Windows.Forms.ListBox lstFeatures;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private System.Windows.Forms.SaveFileDialog dlgSave;
        /// <summary>
        /// Holds the features of the header opened last; saving and printing report on them.
        /// </summary>
        private FeatureRecognizer_t m_FeatureRecognizer;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Must run after InitializeComponent, which creates the menu items and dialogs whose
            // texts it sets.
            InitializeText();

            // Created once and kept for the window's life; every open reads into this same object.
            m_FeatureRecognizer = new FeatureRecognizer_t();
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
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuFileOpen = new System.Windows.Forms.MenuItem();
            this.mnuFileSaveResults = new System.Windows.Forms.MenuItem();
            this.mnuFilePrint = new System.Windows.Forms.MenuItem();
            this.mnuFilePrintPreview = new System.Windows.Forms.MenuItem();
            this.mnuFileExit = new System.Windows.Forms.MenuItem();
            this.mnuHelp = new System.Windows.Forms.MenuItem();
            this.mnuHelpHelp = new System.Windows.Forms.MenuItem();
            this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
            this.lblRequiredLicense = new System.Windows.Forms.Label();
            this.lstFeatures = new System.Windows.Forms.ListBox();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                     this.mnuFile,
                                                                                     this.mnuHelp});
            // 
            // mnuFile
            // 
            this.mnuFile.Index = 0;
            this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                    this.mnuFileOpen,
                                                                                    this.mnuFileSaveResults,
                                                                                    this.mnuFilePrint,
                                                                                    this.mnuFilePrintPreview,
                                                                                    this.mnuFileExit});
            // 
            // mnuFileOpen
            // 
            this.mnuFileOpen.Index = 0;
            this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
            // 
            // mnuFileSaveResults
            // 
            this.mnuFileSaveResults.Index = 1;
            this.mnuFileSaveResults.Click += new System.EventHandler(this.mnuFileSaveResults_Click);
            // 
            // mnuFilePrint
            // 
            this.mnuFilePrint.Index = 2;
            this.mnuFilePrint.Click += new System.EventHandler(this.mnuFilePrint_Click);
            // 
            // mnuFilePrintPreview
            // 
            this.mnuFilePrintPreview.Index = 3;
            this.mnuFilePrintPreview.Click += new System.EventHandler(this.mnuFilePrintPreview_Click);
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Index = 4;
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.Index = 1;
            this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                    this.mnuHelpHelp,
                                                                                    this.mnuHelpAbout});
            // 
            // mnuHelpHelp
            // 
            this.mnuHelpHelp.Index = 0;
            this.mnuHelpHelp.Click += new System.EventHandler(this.mnuHelpHelp_Click);
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Index = 1;
            this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
            // 
            // lblRequiredLicense
            // 
            this.lblRequiredLicense.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRequiredLicense.Location = new System.Drawing.Point(8, 8);
            this.lblRequiredLicense.Name = "lblRequiredLicense";
            this.lblRequiredLicense.Size = new System.Drawing.Size(432, 16);
            this.lblRequiredLicense.TabIndex = 0;
            // 
            // lstFeatures
            // 
            this.lstFeatures.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFeatures.IntegralHeight = false;
            this.lstFeatures.Location = new System.Drawing.Point(8, 32);
            this.lstFeatures.Name = "lstFeatures";
            this.lstFeatures.Size = new System.Drawing.Size(432, 264);
            this.lstFeatures.TabIndex = 1;
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 304);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(448, 22);
            this.statusBar.TabIndex = 2;
            // 
            // dlgOpen
            // 
            // A missing file is left to FindFeatures, which reports it in the status bar too.
            this.dlgOpen.CheckFileExists = false;
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(448, 326);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.statusBar,
                                                                          this.lstFeatures,
                                                                          this.lblRequiredLicense});
            this.Menu = this.mainMenu;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }
		#endregion

        private void InitializeText()
        {
            this.mnuFile.Text = StringConstants_t.mnuFile;
            this.mnuFileOpen.Text = StringConstants_t.mnuFileOpen;
            this.mnuFileSaveResults.Text = StringConstants_t.mnuFileSaveResults;
            this.mnuFilePrint.Text = StringConstants_t.mnuFilePrint;
            this.mnuFilePrintPreview.Text = StringConstants_t.mnuFilePrintPreview;
            this.mnuFileExit.Text = StringConstants_t.mnuFileExit;
            this.mnuHelp.Text = StringConstants_t.mnuHelp;
            this.mnuHelpHelp.Text = StringConstants_t.mnuHelpHelp;
            this.mnuHelpAbout.Text = StringConstants_t.mnuHelpAbout;
            this.dlgOpen.Title = StringConstants_t.dlgOpenTitle;
            this.dlgOpen.Filter = StringConstants_t.dlgOpenFilter;
            this.dlgSave.Title = StringConstants_t.dlgSaveTitle;
            this.dlgSave.Filter = StringConstants_t.dlgSaveFilter;
            this.Text = StringConstants_t.dlgMain;
        }

        /// <summary>
        /// Reads the header and shows its result. The old result is cleared first, so that a file
        /// that fails shows none; FindFeatures has already told the user why.
        /// </summary>
        public Boolean OpenCeConfigFile(String CeConfigFilePath)
        {
            this.lblRequiredLicense.Text = "";
            this.lstFeatures.Items.Clear();
            // The status bar goes along so FindFeatures can show its progress and errors there;
            // the tests call it with null instead.
            if (!m_FeatureRecognizer.FindFeatures(CeConfigFilePath, this.statusBar))
            {
                return false;
            }

            Feature_t.List_t FeatureList = m_FeatureRecognizer.FeatureList;
            // For the tests' mixed header this reads "Required license: Professional Plus run-time
            // license", the same line the report carries.
            this.lblRequiredLicense.Text = StringConstants_t.RequiredLicense + " " + StringConstants_t.LongResult0(FeatureList.RequiredSku);
            // The same "<sku> - <feature>" lines, in the same order, as the report.
            foreach (Feature_t Feature in FeatureList)
            {
                // For that header the list starts with "Professional Plus - Microsoft Excel
                // Viewer", since features come in detector order, not header order.
                this.lstFeatures.Items.Add(Feature.Sku.String + " - " + Feature.String);
            }
            return true;
        }

        private void mnuFileOpen_Click(object sender, System.EventArgs e)
        {
            if (this.dlgOpen.ShowDialog(this) == DialogResult.OK)
            {
                // Cancelling leaves the label and list as they were.
                OpenCeConfigFile(this.dlgOpen.FileName);
            }
        }

        private void mnuFileSaveResults_Click(object sender, System.EventArgs e)
        {
            if (this.dlgSave.ShowDialog(this) == DialogResult.OK)
            {
                m_FeatureRecognizer.WriteResults(this.dlgSave.FileName);
            }
        }

        private void mnuFilePrint_Click(object sender, System.EventArgs e)
        {
            // The shared dialog sets the printer of the shared document that Print uses.
            if (Common.g_PrintDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Cancelling the dialog prints nothing.
                m_FeatureRecognizer.Print();
            }
        }

        private void mnuFilePrintPreview_Click(object sender, System.EventArgs e)
        {
            // Mono's preview renders through the document's controller when that already shows a
            // status dialog, as its print dialog leaves it, and so previews nothing; and it leaves
            // its own preview controller on the document, so later jobs would print nothing. The
            // preview gets a plain controller, and the document its own back afterwards.
            PrintController PrintController = Common.g_PrintDocument.PrintController;
            Common.g_PrintDocument.PrintController = new StandardPrintController();
            // The whole preview runs inside the swap, so the plain controller is in place for
            // every page it renders.
            m_FeatureRecognizer.PrintPreview();
            Common.g_PrintDocument.PrintController = PrintController;
        }

        private void mnuFileExit_Click(object sender, System.EventArgs e)
        {
            // Closing the main window ends Application.Run in Program, and with it the program.
            Close();
        }

        private void mnuHelpHelp_Click(object sender, System.EventArgs e)
        {
            // ShowDialog does not dispose a form when it closes, so the using disposes it once the
            // modal dialog returns.
            using (HelpDialog HelpDialog = new HelpDialog())
            {
                HelpDialog.ShowDialog(this);
            }
        }

        private void mnuHelpAbout_Click(object sender, System.EventArgs e)
        {
            // Disposed on return for the same reason as the help dialog.
            using (HelpAbout HelpAbout = new HelpAbout())
            {
                HelpAbout.ShowDialog(this);
            }
        }
	}
}
