namespace TransClient.UI.Components
{
    partial class TenantSelectionComponent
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
            this.tenantSelectionDgv = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.tenantSelectionDgv)).BeginInit();
            // 
            // tenantSelectionDgv
            // 
            this.tenantSelectionDgv.AllowUserToAddRows = false;
            this.tenantSelectionDgv.AllowUserToDeleteRows = false;
            this.tenantSelectionDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tenantSelectionDgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tenantSelectionDgv.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.tenantSelectionDgv.Location = new System.Drawing.Point(0, 0);
            this.tenantSelectionDgv.Name = "tenantSelectionDgv";
            this.tenantSelectionDgv.Size = new System.Drawing.Size(240, 150);
            this.tenantSelectionDgv.TabIndex = 0;
            this.tenantSelectionDgv.CurrentCellChanged += new System.EventHandler(this.tenantDgv_CurrentCellChanged);
            ((System.ComponentModel.ISupportInitialize)(this.tenantSelectionDgv)).EndInit();
        }

        #endregion

        private System.Windows.Forms.DataGridView tenantSelectionDgv;
    }
}
