using System.ComponentModel;

namespace TransClient.UI.Components
{
    partial class TenantTabControls
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tenantToolStrip = new System.Windows.Forms.ToolStrip();
            this.queryDeviceBtn = new System.Windows.Forms.ToolStripButton();
            this.newTenantBtn = new System.Windows.Forms.ToolStripButton();
            this.deleteTenantBtn = new System.Windows.Forms.ToolStripButton();
            this.saveTenantXmlFileBtn = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tenantInformationGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxPW = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxSendePfad = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxAE = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxBetriebsnummer = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labelBezeichnung = new System.Windows.Forms.Label();
            this.textBoxBezeichnung = new System.Windows.Forms.TextBox();
            this.tenantEditSelectionDgv = new System.Windows.Forms.DataGridView();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.fileTypesDgv = new TransClient.UI.Components.CustomDataGridViewComponent(this.components);
            this.tenantToolStrip.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tenantInformationGroupBox.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tenantEditSelectionDgv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTypesDgv)).BeginInit();
            this.SuspendLayout();
            // 
            // tenantToolStrip
            // 
            this.tenantToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.tenantToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.queryDeviceBtn,
            this.newTenantBtn,
            this.deleteTenantBtn,
            this.saveTenantXmlFileBtn});
            this.tenantToolStrip.Location = new System.Drawing.Point(3, 3);
            this.tenantToolStrip.Margin = new System.Windows.Forms.Padding(3);
            this.tenantToolStrip.Name = "tenantToolStrip";
            this.tenantToolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.tenantToolStrip.Size = new System.Drawing.Size(411, 54);
            this.tenantToolStrip.TabIndex = 5;
            this.tenantToolStrip.Text = "toolStrip2";
            // 
            // queryDeviceBtn
            // 
            this.queryDeviceBtn.AutoSize = false;
            this.queryDeviceBtn.Image = global::TransClient.Properties.Resources.TenantEditing_Query;
            this.queryDeviceBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.queryDeviceBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.queryDeviceBtn.Name = "queryDeviceBtn";
            this.queryDeviceBtn.Size = new System.Drawing.Size(100, 51);
            this.queryDeviceBtn.Text = "Abfragen";
            this.queryDeviceBtn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.queryDeviceBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.queryDeviceBtn.ToolTipText = "Melktechnisches Gerät abfragen";
            this.queryDeviceBtn.Click += new System.EventHandler(this.queryDeviceBtn_Click);
            // 
            // newTenantBtn
            // 
            this.newTenantBtn.AutoSize = false;
            this.newTenantBtn.Image = global::TransClient.Properties.Resources.TenantEditing_New;
            this.newTenantBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.newTenantBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newTenantBtn.Name = "newTenantBtn";
            this.newTenantBtn.Size = new System.Drawing.Size(100, 51);
            this.newTenantBtn.Text = "Neu";
            this.newTenantBtn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.newTenantBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.newTenantBtn.ToolTipText = "Neuen Mandant anlegen";
            this.newTenantBtn.Click += new System.EventHandler(this.newTenantBtn_Click);
            // 
            // deleteTenantBtn
            // 
            this.deleteTenantBtn.AutoSize = false;
            this.deleteTenantBtn.Image = global::TransClient.Properties.Resources.TenantEditing_Delete;
            this.deleteTenantBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.deleteTenantBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteTenantBtn.Name = "deleteTenantBtn";
            this.deleteTenantBtn.Size = new System.Drawing.Size(100, 51);
            this.deleteTenantBtn.Text = "Löschen";
            this.deleteTenantBtn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.deleteTenantBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.deleteTenantBtn.ToolTipText = "Mandant löschen";
            this.deleteTenantBtn.Click += new System.EventHandler(this.deleteTenantBtn_Click);
            // 
            // saveTenantXmlFileBtn
            // 
            this.saveTenantXmlFileBtn.AutoSize = false;
            this.saveTenantXmlFileBtn.Image = global::TransClient.Properties.Resources.TenantEditing_Save;
            this.saveTenantXmlFileBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.saveTenantXmlFileBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveTenantXmlFileBtn.Name = "saveTenantXmlFileBtn";
            this.saveTenantXmlFileBtn.Size = new System.Drawing.Size(100, 51);
            this.saveTenantXmlFileBtn.Text = "Speichern";
            this.saveTenantXmlFileBtn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.saveTenantXmlFileBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.saveTenantXmlFileBtn.ToolTipText = "Speichern der Mandanten XML";
            this.saveTenantXmlFileBtn.Click += new System.EventHandler(this.saveTenantXmlFileBtn_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Controls.Add(this.tenantInformationGroupBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tenantEditSelectionDgv, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.fileTypesDgv, 2, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 81);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 341F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(854, 341);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // tenantInformationGroupBox
            // 
            this.tenantInformationGroupBox.Controls.Add(this.tableLayoutPanel5);
            this.tenantInformationGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tenantInformationGroupBox.Location = new System.Drawing.Point(287, 3);
            this.tenantInformationGroupBox.Name = "tenantInformationGroupBox";
            this.tenantInformationGroupBox.Size = new System.Drawing.Size(278, 335);
            this.tenantInformationGroupBox.TabIndex = 3;
            this.tenantInformationGroupBox.TabStop = false;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Controls.Add(this.textBoxPW, 1, 5);
            this.tableLayoutPanel5.Controls.Add(this.label6, 0, 5);
            this.tableLayoutPanel5.Controls.Add(this.textBoxUser, 1, 4);
            this.tableLayoutPanel5.Controls.Add(this.label5, 0, 4);
            this.tableLayoutPanel5.Controls.Add(this.textBoxSendePfad, 1, 3);
            this.tableLayoutPanel5.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.textBoxAE, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.textBoxBetriebsnummer, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.labelBezeichnung, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.textBoxBezeichnung, 1, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 6;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(272, 316);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // textBoxPW
            // 
            this.textBoxPW.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPW.Location = new System.Drawing.Point(139, 278);
            this.textBoxPW.Name = "textBoxPW";
            this.textBoxPW.Size = new System.Drawing.Size(130, 20);
            this.textBoxPW.TabIndex = 11;
            this.textBoxPW.UseSystemPasswordChar = true;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 281);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(130, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Passwort";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUser.Location = new System.Drawing.Point(139, 224);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(130, 20);
            this.textBoxUser.TabIndex = 9;
            this.textBoxUser.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxUser_Validating);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 227);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(130, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Benutzername";
            // 
            // textBoxSendePfad
            // 
            this.textBoxSendePfad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSendePfad.Location = new System.Drawing.Point(139, 172);
            this.textBoxSendePfad.Name = "textBoxSendePfad";
            this.textBoxSendePfad.Size = new System.Drawing.Size(130, 20);
            this.textBoxSendePfad.TabIndex = 7;
            this.textBoxSendePfad.DoubleClick += new System.EventHandler(this.textBoxSendePfad_DoubleClick);
            this.textBoxSendePfad.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxSendePfad_Validating);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 175);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(130, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "SendePfad";
            // 
            // textBoxAE
            // 
            this.textBoxAE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAE.Location = new System.Drawing.Point(139, 120);
            this.textBoxAE.Name = "textBoxAE";
            this.textBoxAE.Size = new System.Drawing.Size(130, 20);
            this.textBoxAE.TabIndex = 5;
            this.textBoxAE.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxAE_Validating);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 123);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "AE";
            // 
            // textBoxBetriebsnummer
            // 
            this.textBoxBetriebsnummer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxBetriebsnummer.Location = new System.Drawing.Point(139, 68);
            this.textBoxBetriebsnummer.Name = "textBoxBetriebsnummer";
            this.textBoxBetriebsnummer.Size = new System.Drawing.Size(130, 20);
            this.textBoxBetriebsnummer.TabIndex = 3;
            this.textBoxBetriebsnummer.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxBetriebsnummer_Validating);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(130, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Betriebsnummer";
            // 
            // labelBezeichnung
            // 
            this.labelBezeichnung.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelBezeichnung.AutoSize = true;
            this.labelBezeichnung.Location = new System.Drawing.Point(3, 19);
            this.labelBezeichnung.Name = "labelBezeichnung";
            this.labelBezeichnung.Size = new System.Drawing.Size(130, 13);
            this.labelBezeichnung.TabIndex = 0;
            this.labelBezeichnung.Text = "Bezeichnung";
            // 
            // textBoxBezeichnung
            // 
            this.textBoxBezeichnung.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxBezeichnung.Location = new System.Drawing.Point(139, 16);
            this.textBoxBezeichnung.Name = "textBoxBezeichnung";
            this.textBoxBezeichnung.Size = new System.Drawing.Size(130, 20);
            this.textBoxBezeichnung.TabIndex = 1;
            this.textBoxBezeichnung.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxBezeichnung_Validating);
            // 
            // tenantEditSelectionDgv
            // 
            this.tenantEditSelectionDgv.AllowUserToAddRows = false;
            this.tenantEditSelectionDgv.AllowUserToDeleteRows = false;
            this.tenantEditSelectionDgv.AllowUserToResizeColumns = false;
            this.tenantEditSelectionDgv.AllowUserToResizeRows = false;
            this.tenantEditSelectionDgv.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.tenantEditSelectionDgv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tenantEditSelectionDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tenantEditSelectionDgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tenantEditSelectionDgv.Location = new System.Drawing.Point(0, 0);
            this.tenantEditSelectionDgv.Margin = new System.Windows.Forms.Padding(0);
            this.tenantEditSelectionDgv.MultiSelect = false;
            this.tenantEditSelectionDgv.Name = "tenantEditSelectionDgv";
            this.tenantEditSelectionDgv.ReadOnly = true;
            this.tenantEditSelectionDgv.ShowEditingIcon = false;
            this.tenantEditSelectionDgv.Size = new System.Drawing.Size(284, 341);
            this.tenantEditSelectionDgv.TabIndex = 2;
            // 
            // fileTypesDgv
            // 
            this.fileTypesDgv.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.fileTypesDgv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fileTypesDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.fileTypesDgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileTypesDgv.Location = new System.Drawing.Point(571, 3);
            this.fileTypesDgv.Name = "fileTypesDgv";
            this.fileTypesDgv.Size = new System.Drawing.Size(280, 335);
            this.fileTypesDgv.TabIndex = 4;
            this.fileTypesDgv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.fileTypesDgv_CellDoubleClick);
            this.fileTypesDgv.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.fileTypesDgv_RowEnter);
            this.fileTypesDgv.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.fileTypesDgv_RowLeave);
            // 
            // TenantTabControls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tenantToolStrip);
            this.Name = "TenantTabControls";
            this.Size = new System.Drawing.Size(860, 425);
            this.tenantToolStrip.ResumeLayout(false);
            this.tenantToolStrip.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tenantInformationGroupBox.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tenantEditSelectionDgv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileTypesDgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip tenantToolStrip;
        private System.Windows.Forms.ToolStripButton queryDeviceBtn;
        private System.Windows.Forms.ToolStripButton newTenantBtn;
        private System.Windows.Forms.ToolStripButton deleteTenantBtn;
        private System.Windows.Forms.ToolStripButton saveTenantXmlFileBtn;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.DataGridView tenantEditSelectionDgv;
        private System.Windows.Forms.GroupBox tenantInformationGroupBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TextBox textBoxPW;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxUser;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxSendePfad;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxAE;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxBetriebsnummer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelBezeichnung;
        private System.Windows.Forms.TextBox textBoxBezeichnung;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private CustomDataGridViewComponent fileTypesDgv;
    }
}
