using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TransClient.UI
{
    partial class FormProtokoll
    {
        private global::System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Button buttonIndex;
        private Button buttonDrucken;
        private WebBrowser webBrowser1;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private Label labelPrint;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormProtokoll));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelPrint = new System.Windows.Forms.Label();
            this.buttonIndex = new System.Windows.Forms.Button();
            this.buttonDrucken = new System.Windows.Forms.Button();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.webBrowser1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.Size = new Size(715, 444);
            this.tableLayoutPanel1.TabIndex = 0;

            this.panel1.Controls.Add(this.labelPrint);
            this.panel1.Controls.Add(this.buttonIndex);
            this.panel1.Controls.Add(this.buttonDrucken);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(715, 40);
            this.panel1.TabIndex = 0;

            this.labelPrint.AutoSize = true;
            this.labelPrint.Location = new Point(198, 17);
            this.labelPrint.Name = "labelPrint";
            this.labelPrint.Size = new Size(199, 13);
            this.labelPrint.TabIndex = 2;
            this.labelPrint.Text = "Bitte Querformat beim Druck verwenden.";

            this.buttonIndex.Location = new Point(12, 12);
            this.buttonIndex.Name = "buttonIndex";
            this.buttonIndex.Size = new Size(75, 23);
            this.buttonIndex.TabIndex = 1;
            this.buttonIndex.Text = "Überblick";
            this.buttonIndex.UseVisualStyleBackColor = true;
            this.buttonIndex.Click += new System.EventHandler(this.buttonIndex_Click);

            this.buttonDrucken.Location = new Point(103, 12);
            this.buttonDrucken.Name = "buttonDrucken";
            this.buttonDrucken.Size = new Size(75, 23);
            this.buttonDrucken.TabIndex = 0;
            this.buttonDrucken.Text = "Drucken";
            this.buttonDrucken.UseVisualStyleBackColor = true;
            this.buttonDrucken.Click += new System.EventHandler(this.buttonDrucken_Click);

            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new Point(3, 43);
            this.webBrowser1.MinimumSize = new Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new Size(709, 398);
            this.webBrowser1.TabIndex = 1;

            this.superTooltip1.DefaultFont = new System.Drawing.Font("Tahoma", 8.25F);
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.superTooltip1.MinimumTooltipSize = new Size(150, 50);
            this.superTooltip1.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo(string.Empty, string.Empty, string.Empty, null, null, DevComponents.DotNetBar.eTooltipColor.System);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new Size(715, 444);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormProtokoll";
            this.Text = "Protokolle trans.eltevo.net";
            this.Load += new System.EventHandler(this.FormProtokoll_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
