namespace TransClient.UI.Components
{
    partial class RecoveryTabControls
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.recoveryToolStrip = new System.Windows.Forms.ToolStrip();
            this.showRecoverableDataBtn = new System.Windows.Forms.ToolStripButton();
            this.recoverTenantXmlBtn = new System.Windows.Forms.ToolStripButton();
            this.goBackBtn = new System.Windows.Forms.ToolStripButton();
            this.importTenantXmlBtn = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.recoveryListView = new System.Windows.Forms.ListView();
            this.recoveryToolStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // recoveryToolStrip
            // 
            this.recoveryToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.recoveryToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showRecoverableDataBtn,
            this.recoverTenantXmlBtn,
            this.goBackBtn,
            this.importTenantXmlBtn});
            this.recoveryToolStrip.Location = new System.Drawing.Point(0, 0);
            this.recoveryToolStrip.Name = "recoveryToolStrip";
            this.recoveryToolStrip.Size = new System.Drawing.Size(443, 54);
            this.recoveryToolStrip.TabIndex = 7;
            this.recoveryToolStrip.Text = "toolStrip2";
            // 
            // showRecoverableDataBtn
            // 
            this.showRecoverableDataBtn.AutoSize = false;
            this.showRecoverableDataBtn.Image = global::TransClient.Properties.Resources.Recovery_ShowData;
            this.showRecoverableDataBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.showRecoverableDataBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.showRecoverableDataBtn.Name = "showRecoverableDataBtn";
            this.showRecoverableDataBtn.Size = new System.Drawing.Size(100, 51);
            this.showRecoverableDataBtn.Text = "Daten anzeigen";
            this.showRecoverableDataBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // recoverTenantXmlBtn
            // 
            this.recoverTenantXmlBtn.AutoSize = false;
            this.recoverTenantXmlBtn.Image = global::TransClient.Properties.Resources.Recovery_Restore;
            this.recoverTenantXmlBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.recoverTenantXmlBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.recoverTenantXmlBtn.Name = "recoverTenantXmlBtn";
            this.recoverTenantXmlBtn.Size = new System.Drawing.Size(100, 51);
            this.recoverTenantXmlBtn.Text = "Wiederherstellen";
            this.recoverTenantXmlBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // goBackBtn
            // 
            this.goBackBtn.AutoSize = false;
            this.goBackBtn.Image = global::TransClient.Properties.Resources.Recovery_Back;
            this.goBackBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.goBackBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.goBackBtn.Name = "goBackBtn";
            this.goBackBtn.Size = new System.Drawing.Size(100, 51);
            this.goBackBtn.Text = "Zurück";
            this.goBackBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // importTenantXmlBtn
            // 
            this.importTenantXmlBtn.AutoSize = false;
            this.importTenantXmlBtn.Image = global::TransClient.Properties.Resources.Recovery_Import;
            this.importTenantXmlBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.importTenantXmlBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.importTenantXmlBtn.Name = "importTenantXmlBtn";
            this.importTenantXmlBtn.Size = new System.Drawing.Size(100, 51);
            this.importTenantXmlBtn.Text = "Impotieren";
            this.importTenantXmlBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.importTenantXmlBtn.ToolTipText = "Vorhandene Mandanten.xml impotieren";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.recoveryListView);
            this.panel1.Location = new System.Drawing.Point(3, 106);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(854, 316);
            this.panel1.TabIndex = 8;
            // 
            // recoveryListView
            // 
            this.recoveryListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recoveryListView.FullRowSelect = true;
            this.recoveryListView.HideSelection = false;
            this.recoveryListView.Location = new System.Drawing.Point(0, 0);
            this.recoveryListView.MultiSelect = false;
            this.recoveryListView.Name = "recoveryListView";
            this.recoveryListView.Size = new System.Drawing.Size(854, 316);
            this.recoveryListView.TabIndex = 4;
            this.recoveryListView.UseCompatibleStateImageBehavior = false;
            this.recoveryListView.View = System.Windows.Forms.View.Details;
            this.recoveryListView.SelectedIndexChanged += new System.EventHandler(this.recoveryListView_SelectedIndexChanged);
            // 
            // RecoveryTabControls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.recoveryToolStrip);
            this.Name = "RecoveryTabControls";
            this.Size = new System.Drawing.Size(860, 425);
            this.recoveryToolStrip.ResumeLayout(false);
            this.recoveryToolStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip recoveryToolStrip;
        private System.Windows.Forms.ToolStripButton showRecoverableDataBtn;
        private System.Windows.Forms.ToolStripButton recoverTenantXmlBtn;
        private System.Windows.Forms.ToolStripButton goBackBtn;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView recoveryListView;
        private System.Windows.Forms.ToolStripButton importTenantXmlBtn;
    }
}
