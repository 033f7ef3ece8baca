using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TransClient.UI
{
    partial class FormFileEvent
    {
        private global::System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBoxVerzeichnis;
        private System.Windows.Forms.Label labelVerzeichnis;
        private System.Windows.Forms.Button buttonDel;
        private System.Windows.Forms.Button buttonSave;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox textBoxDatei;
        private System.Windows.Forms.Label labelDatei;
        private FolderBrowserDialog folderBrowserDialog1;
        private DevComponents.DotNetBar.SuperTooltip superTooltip2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBoxVerzeichnis = new System.Windows.Forms.TextBox();
            this.labelVerzeichnis = new System.Windows.Forms.Label();
            this.buttonDel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.textBoxDatei = new System.Windows.Forms.TextBox();
            this.labelDatei = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.superTooltip2 = new DevComponents.DotNetBar.SuperTooltip();
            this.SuspendLayout();

            this.textBoxVerzeichnis.Location = new Point(89, 23);
            this.textBoxVerzeichnis.Name = "textBoxVerzeichnis";
            this.textBoxVerzeichnis.Size = new Size(177, 20);
            this.textBoxVerzeichnis.TabIndex = 0;
            this.textBoxVerzeichnis.DoubleClick += new System.EventHandler(this.textBoxVerzeichnis_DoubleClick);

            this.labelVerzeichnis.AutoSize = true;
            this.labelVerzeichnis.Location = new Point(23, 30);
            this.labelVerzeichnis.Name = "labelVerzeichnis";
            this.labelVerzeichnis.Size = new Size(61, 13);
            this.labelVerzeichnis.TabIndex = 1;
            this.labelVerzeichnis.Text = "Verzeichnis";

            this.buttonDel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonDel.Location = new Point(89, 97);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new Size(75, 23);
            this.buttonDel.TabIndex = 2;
            this.buttonDel.Text = "löschen";
            this.buttonDel.UseVisualStyleBackColor = true;
            this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);

            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSave.Location = new Point(191, 97);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(75, 23);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "speichern";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);

            this.superTooltip1.DefaultFont = new System.Drawing.Font("Tahoma", 8.25f);
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.superTooltip1.MinimumTooltipSize = new Size(150, 50);

            this.openFileDialog1.FileName = "openFileDialog1";

            this.textBoxDatei.Location = new Point(89, 59);
            this.textBoxDatei.Name = "textBoxDatei";
            this.textBoxDatei.Size = new Size(177, 20);
            this.textBoxDatei.TabIndex = 4;
            this.textBoxDatei.DoubleClick += new System.EventHandler(this.textBoxDatei_DoubleClick);

            this.labelDatei.AutoSize = true;
            this.labelDatei.Location = new Point(23, 66);
            this.labelDatei.Name = "labelDatei";
            this.labelDatei.Size = new Size(32, 13);
            this.labelDatei.TabIndex = 5;
            this.labelDatei.Text = "Datei";

            this.superTooltip2.DefaultFont = new System.Drawing.Font("Tahoma", 8.25f);
            this.superTooltip2.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.superTooltip2.MinimumTooltipSize = new Size(150, 50);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new Size(294, 134);
            this.Controls.Add(this.labelDatei);
            this.Controls.Add(this.textBoxDatei);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonDel);
            this.Controls.Add(this.labelVerzeichnis);
            this.Controls.Add(this.textBoxVerzeichnis);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFileEvent";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "zu übererwachende Datei";
            this.MaximumSize = new Size(300, 166);
            this.MinimumSize = new Size(300, 166);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
