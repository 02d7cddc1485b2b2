/*
 * An About dialog whose label, button and caption texts all come from StringConstants_t. The OK
 * button sets DialogResult to OK, which closes the form when it is shown modally.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SKUTool
{
	public partial class HelpAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblCopyright;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		public HelpAbout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Runs after InitializeComponent because it writes to controls that only exist once
            // the designer code has created them.
            InitializeText();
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
			// The base Form disposal still runs when disposing is false, so unmanaged window
			// resources are released in both paths.
			base.Dispose( disposing );
		}

        private void InitializeText()
        {
            this.lblTitle.Text = StringConstants_t.lblHelpAboutTitle;
            this.lblVersion.Text = StringConstants_t.lblVersion;
            this.lblCopyright.Text = StringConstants_t.lblCopyright;
            this.btnOK.Text = StringConstants_t.btnOK;
            this.Text = StringConstants_t.dlgHelpAbout;
        }
		private void HelpAbout_Load(object sender, System.EventArgs e)
		{
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
		}
	}
}
