/*
 * Lets the user pick how many digits follow the decimal point, from 0 to 15, and stores the choice
 * in a CSettings object that a caller may replace through the public field.
 */
using System;
using System.Windows.Forms;

namespace SysaBex
{
    // The Options dialog (Tools > Options). It holds the settings that the main window uses; OK
    // stores the dialog's values in them, and Cancel leaves them as they were.
    public class Options : Form
    {
        public CSettings m_settings;

        private Label labelDigits;
        private NumericUpDown numericDigits;
        private Button buttonOK;
        private Button buttonCancel;

        public Options()
        {
            m_settings = new CSettings();
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelDigits = new System.Windows.Forms.Label();
            this.numericDigits = new System.Windows.Forms.NumericUpDown();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();

            this.labelDigits.Location = new System.Drawing.Point(12, 14);
            this.labelDigits.AutoSize = true;
            this.labelDigits.Text = "Digits after the decimal point:";

            this.numericDigits.Location = new System.Drawing.Point(190, 12);
            this.numericDigits.Size = new System.Drawing.Size(50, 20);
            this.numericDigits.Maximum = 15;

            this.buttonOK.Location = new System.Drawing.Point(84, 46);
            this.buttonOK.Text = "OK";
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);

            this.buttonCancel.Location = new System.Drawing.Point(165, 46);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(252, 81);
            this.Controls.Add(this.labelDigits);
            this.Controls.Add(this.numericDigits);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Each time the dialog opens it shows the stored settings.
            if (this.Visible)
            {
                // Setting Value outside the control's 0 to 15 range throws, so a stored digit
                // count must stay inside it.
                numericDigits.Value = m_settings.m_nDigits;
            }
            base.OnVisibleChanged(e);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Runs before the DialogResult closes the dialog, so the caller sees the new count
            // once ShowDialog returns.
            m_settings.m_nDigits = (int)numericDigits.Value;
        }
    }
}
