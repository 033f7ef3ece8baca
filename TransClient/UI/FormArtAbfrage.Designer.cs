using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TransClient.UI
{
    partial class FormArtAbfrage
    {
        private global::System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Button buttonAnlegen;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.buttonAnlegen = new System.Windows.Forms.Button();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.SuspendLayout();

            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new Point(12, 12);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(163, 21);
            this.comboBox1.TabIndex = 0;

            this.buttonAnlegen.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonAnlegen.Location = new Point(199, 12);
            this.buttonAnlegen.Name = "buttonAnlegen";
            this.buttonAnlegen.Size = new Size(75, 23);
            this.buttonAnlegen.TabIndex = 1;
            this.buttonAnlegen.Text = "Anlegen";
            this.buttonAnlegen.UseVisualStyleBackColor = true;
            this.buttonAnlegen.Click += new System.EventHandler(this.buttonAnlegen_Click);

            this.superTooltip1.DefaultFont = new System.Drawing.Font("Tahoma", 8.25f);
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.superTooltip1.MinimumTooltipSize = new Size(150, 50);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new Size(284, 64);
            this.Controls.Add(this.buttonAnlegen);
            this.Controls.Add(this.comboBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormArtAbfrage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Auswahl  Art der Abfrage";
            this.MaximumSize = new Size(290, 90);
            this.MinimumSize = new Size(290, 90);
            this.ResumeLayout(false);
        }
    }
}
