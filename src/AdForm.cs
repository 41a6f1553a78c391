/*
 * Shows a fixed dialog with a short notice and a check box. Once the dialog has closed, the check
 * box's final state is left in a public field for the window that opened it to read.
 */
using System.Windows.Forms;

namespace SysaBex
{
    // The advert that the main window shows at start. When it closes, m_bShowAd holds the state
    // of its "Show at startup" box.
    public class AdForm : Form
    {
        /// <summary>
        /// Stays false until the form closes, because only OnFormClosed assigns it, so read it
        /// after ShowDialog returns.
        /// </summary>
        public bool m_bShowAd;

        private Label labelAd;
        private CheckBox checkShowAd;
        private Button buttonOK;

        public AdForm()
        {
            this.labelAd = new System.Windows.Forms.Label();
            this.checkShowAd = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();

            this.labelAd.Location = new System.Drawing.Point(12, 12);
            this.labelAd.Size = new System.Drawing.Size(296, 40);
            this.labelAd.Text = "A PRO version of this converter is available. To learn more, choose Help > Get PRO!";

            this.checkShowAd.Location = new System.Drawing.Point(12, 64);
            this.checkShowAd.Size = new System.Drawing.Size(150, 20);
            this.checkShowAd.Text = "Show at startup";
            // Starts checked, so closing without touching the box leaves m_bShowAd true.
            this.checkShowAd.Checked = true;

            this.buttonOK.Location = new System.Drawing.Point(233, 62);
            this.buttonOK.Text = "OK";
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;

            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(320, 97);
            this.Controls.Add(this.labelAd);
            this.Controls.Add(this.checkShowAd);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Unit Converter PRO";
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Runs however the form closes, whether by OK, by Enter or by the title bar's close
            // box, so the box's state is captured in each case.
            m_bShowAd = checkShowAd.Checked;
            base.OnFormClosed(e);
        }
    }
}
