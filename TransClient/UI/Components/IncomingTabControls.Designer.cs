namespace TransClient.UI.Components
{
    partial class IncomingTabControls
    {


        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IncomingTabControls));
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainerIncoming = new System.Windows.Forms.SplitContainer();
            this.incomingFilesListView = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.iconDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pathDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lastWriteDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fileDownloadBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.showFileBtn = new System.Windows.Forms.Button();
            this.filetypeCategoryFilterCb = new System.Windows.Forms.ComboBox();
            this.copyFilesToBtn = new System.Windows.Forms.Button();
            this.deleteFilesBtn = new System.Windows.Forms.Button();
            this.fileIconsList = new System.Windows.Forms.ImageList(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerIncoming)).BeginInit();
            this.splitContainerIncoming.Panel1.SuspendLayout();
            this.splitContainerIncoming.Panel2.SuspendLayout();
            this.splitContainerIncoming.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.incomingFilesListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileDownloadBindingSource)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitContainerIncoming);
            this.panel1.Location = new System.Drawing.Point(3, 104);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(854, 318);
            this.panel1.TabIndex = 6;
            // 
            // splitContainerIncoming
            // 
            this.splitContainerIncoming.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerIncoming.Location = new System.Drawing.Point(0, 0);
            this.splitContainerIncoming.Name = "splitContainerIncoming";
            // 
            // splitContainerIncoming.Panel1
            // 
            this.splitContainerIncoming.Panel1.Controls.Add(this.incomingFilesListView);
            // 
            // splitContainerIncoming.Panel2
            // 
            this.splitContainerIncoming.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainerIncoming.Size = new System.Drawing.Size(854, 318);
            this.splitContainerIncoming.SplitterDistance = 703;
            this.splitContainerIncoming.TabIndex = 9;
            // 
            // incomingFilesListView
            // 
            this.incomingFilesListView.AllowUserToAddRows = false;
            this.incomingFilesListView.AllowUserToDeleteRows = false;
            this.incomingFilesListView.AllowUserToOrderColumns = true;
            this.incomingFilesListView.AutoGenerateColumns = false;
            this.incomingFilesListView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.incomingFilesListView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.incomingFilesListView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.iconDataGridViewTextBoxColumn,
            this.nameDataGridViewTextBoxColumn,
            this.pathDataGridViewTextBoxColumn,
            this.lastWriteDateDataGridViewTextBoxColumn,
            this.groupDataGridViewTextBoxColumn});
            this.incomingFilesListView.DataSource = this.fileDownloadBindingSource;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.incomingFilesListView.DefaultCellStyle = dataGridViewCellStyle1;
            this.incomingFilesListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.incomingFilesListView.EnableHeadersVisualStyles = false;
            this.incomingFilesListView.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.incomingFilesListView.HighlightSelectedColumnHeaders = false;
            this.incomingFilesListView.Location = new System.Drawing.Point(0, 0);
            this.incomingFilesListView.Name = "incomingFilesListView";
            this.incomingFilesListView.PaintEnhancedSelection = false;
            this.incomingFilesListView.ReadOnly = true;
            this.incomingFilesListView.RowHeadersVisible = false;
            this.incomingFilesListView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.incomingFilesListView.Size = new System.Drawing.Size(703, 318);
            this.incomingFilesListView.TabIndex = 0;
            // 
            // iconDataGridViewTextBoxColumn
            // 
            this.iconDataGridViewTextBoxColumn.DataPropertyName = "Icon";
            this.iconDataGridViewTextBoxColumn.FillWeight = 15F;
            this.iconDataGridViewTextBoxColumn.HeaderText = "";
            this.iconDataGridViewTextBoxColumn.Name = "iconDataGridViewTextBoxColumn";
            this.iconDataGridViewTextBoxColumn.ReadOnly = true;
            this.iconDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.iconDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            this.nameDataGridViewTextBoxColumn.HeaderText = "Name";
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            this.nameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // pathDataGridViewTextBoxColumn
            // 
            this.pathDataGridViewTextBoxColumn.DataPropertyName = "Path";
            this.pathDataGridViewTextBoxColumn.HeaderText = "Pfad";
            this.pathDataGridViewTextBoxColumn.Name = "pathDataGridViewTextBoxColumn";
            this.pathDataGridViewTextBoxColumn.ReadOnly = true;
            this.pathDataGridViewTextBoxColumn.Visible = false;
            // 
            // lastWriteDateDataGridViewTextBoxColumn
            // 
            this.lastWriteDateDataGridViewTextBoxColumn.DataPropertyName = "LastWriteDate";
            this.lastWriteDateDataGridViewTextBoxColumn.FillWeight = 40F;
            this.lastWriteDateDataGridViewTextBoxColumn.HeaderText = "Datum";
            this.lastWriteDateDataGridViewTextBoxColumn.Name = "lastWriteDateDataGridViewTextBoxColumn";
            this.lastWriteDateDataGridViewTextBoxColumn.ReadOnly = true;
            this.lastWriteDateDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // groupDataGridViewTextBoxColumn
            // 
            this.groupDataGridViewTextBoxColumn.DataPropertyName = "Group";
            this.groupDataGridViewTextBoxColumn.FillWeight = 25F;
            this.groupDataGridViewTextBoxColumn.HeaderText = "Kategorie";
            this.groupDataGridViewTextBoxColumn.Name = "groupDataGridViewTextBoxColumn";
            this.groupDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // fileDownloadBindingSource
            // 
            this.fileDownloadBindingSource.DataSource = typeof(TransClient.Domain.FileDownload);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.showFileBtn, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.filetypeCategoryFilterCb, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.copyFilesToBtn, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.deleteFilesBtn, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(147, 318);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // showFileBtn
            // 
            this.showFileBtn.Dock = System.Windows.Forms.DockStyle.Top;
            this.showFileBtn.Location = new System.Drawing.Point(3, 118);
            this.showFileBtn.Name = "showFileBtn";
            this.showFileBtn.Size = new System.Drawing.Size(141, 39);
            this.showFileBtn.TabIndex = 10;
            this.showFileBtn.Text = "Anzeigen";
            this.showFileBtn.UseVisualStyleBackColor = true;
            this.showFileBtn.Click += new System.EventHandler(this.showFileBtn_Click);
            // 
            // filetypeCategoryFilterCb
            // 
            this.filetypeCategoryFilterCb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filetypeCategoryFilterCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filetypeCategoryFilterCb.FormattingEnabled = true;
            this.filetypeCategoryFilterCb.Location = new System.Drawing.Point(3, 3);
            this.filetypeCategoryFilterCb.Name = "filetypeCategoryFilterCb";
            this.filetypeCategoryFilterCb.Size = new System.Drawing.Size(141, 21);
            this.filetypeCategoryFilterCb.TabIndex = 7;
            this.filetypeCategoryFilterCb.SelectedIndexChanged += new System.EventHandler(this.filetypeCategoryFilterComboBox_SelectedIndexChanged);
            // 
            // copyFilesToBtn
            // 
            this.copyFilesToBtn.Dock = System.Windows.Forms.DockStyle.Top;
            this.copyFilesToBtn.Location = new System.Drawing.Point(3, 28);
            this.copyFilesToBtn.Name = "copyFilesToBtn";
            this.copyFilesToBtn.Size = new System.Drawing.Size(141, 39);
            this.copyFilesToBtn.TabIndex = 5;
            this.copyFilesToBtn.Text = "Kopieren nach";
            this.copyFilesToBtn.UseVisualStyleBackColor = true;
            this.copyFilesToBtn.Click += new System.EventHandler(this.copyFilesToBtn_Click);
            // 
            // deleteFilesBtn
            // 
            this.deleteFilesBtn.Dock = System.Windows.Forms.DockStyle.Top;
            this.deleteFilesBtn.Location = new System.Drawing.Point(3, 73);
            this.deleteFilesBtn.Name = "deleteFilesBtn";
            this.deleteFilesBtn.Size = new System.Drawing.Size(141, 39);
            this.deleteFilesBtn.TabIndex = 6;
            this.deleteFilesBtn.Text = "Löschen";
            this.deleteFilesBtn.UseVisualStyleBackColor = true;
            this.deleteFilesBtn.Click += new System.EventHandler(this.deleteFilesBtn_Click);
            // 
            // fileIconsList
            // 
            this.fileIconsList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("fileIconsList.ImageStream")));
            this.fileIconsList.TransparentColor = System.Drawing.Color.Transparent;
            this.fileIconsList.Images.SetKeyName(0, "_blank.png");
            this.fileIconsList.Images.SetKeyName(1, "ads.png");
            this.fileIconsList.Images.SetKeyName(2, "pdf.png");
            this.fileIconsList.Images.SetKeyName(3, "txt.png");
            this.fileIconsList.Images.SetKeyName(4, "xml.png");
            // 
            // IncomingTabControls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "IncomingTabControls";
            this.Size = new System.Drawing.Size(860, 425);
            this.panel1.ResumeLayout(false);
            this.splitContainerIncoming.Panel1.ResumeLayout(false);
            this.splitContainerIncoming.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerIncoming)).EndInit();
            this.splitContainerIncoming.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.incomingFilesListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileDownloadBindingSource)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainerIncoming;
        private System.Windows.Forms.ImageList fileIconsList;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button deleteFilesBtn;
        private System.Windows.Forms.ComboBox filetypeCategoryFilterCb;
        private System.Windows.Forms.Button showFileBtn;
        private DevComponents.DotNetBar.Controls.DataGridViewX incomingFilesListView;
        private System.Windows.Forms.BindingSource fileDownloadBindingSource;
        private System.Windows.Forms.DataGridViewImageColumn iconDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn pathDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn lastWriteDateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn groupDataGridViewTextBoxColumn;
        private System.Windows.Forms.Button copyFilesToBtn;
    }
}
