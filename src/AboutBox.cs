/*
 * Builds a small fixed dialog whose title and label come from the running assembly's product
 * attribute and version number. The user closes it with its OK button or the Enter key.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace SysaBex
{
    // Help > About... and the Press me button: the program's name and version, from the assembly.
    public class AboutBox : Form
    {
        private Label labelProduct;
        private Button buttonOK;

        public AboutBox()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The assembly needs an AssemblyProductAttribute: without one, GetCustomAttribute
            // returns null and reading Product throws.
            string product = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;

            this.labelProduct = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();

            this.labelProduct.Location = new System.Drawing.Point(12, 12);
            this.labelProduct.Size = new System.Drawing.Size(256, 40);
            // The newline puts the version on the label's second line. Version.ToString lists
            // every part the version defines, such as 1.0.0.0.
            this.labelProduct.Text = product + "\nVersion " + assembly.GetName().Version.ToString();

            this.buttonOK.Location = new System.Drawing.Point(193, 60);
            this.buttonOK.Text = "OK";
            // Clicking a button that has a DialogResult closes a modally shown form and hands that
            // result back to ShowDialog.
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;

            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(280, 95);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About " + product;
        }
    }
}
