using System.Windows.Forms;

using TransClient.Extensions;

namespace TransClient.UI.Components
{
    /// <summary>
    /// Two stacked rows that fill the parent: an upper row fixed at 150 px and a lower row below
    /// it, each holding one swappable control.
    /// </summary>
    public class MainSectionControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel mainTableLayout;
        private System.Windows.Forms.Panel upperRowPanel;
        private System.Windows.Forms.Panel lowerRowPanel;

        public MainSectionControl()
        {
            InitializeComponent();
            // Set after InitializeComponent so it overrides the designer's fixed 860x412 size.
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Sets the control for the upper panel that resides directly below the grid
        /// that contains the Left and Right panels in all three views.
        /// </summary>
        /// <param name="control">A custom control containing controls specific
        /// to the tenant's needs,</param>
        public void SetUpperRowControl(Control control)
        {
            // Clearing first keeps a single child in the row. The removed control is not disposed
            // here.
            upperRowPanel.InvokeIfRequired(urp => urp.Controls.Clear());
            upperRowPanel.InvokeIfRequired(urp => urp.Controls.Add(control));

            Application.DoEvents();
        }

        /// <summary>
        /// Sets the control for the lower panel that resides directly below the 
        /// upper panel that resides below the grid that contains 
        /// the Left and Right panels in all three views.
        /// </summary>
        /// <param name="control">A custom control containing controls specific
        /// to the tenant's needs,</param>
        public void SetLowerRowControl(Control control)
        {
            lowerRowPanel.InvokeIfRequired(lrp => lrp.Controls.Clear());
            lowerRowPanel.InvokeIfRequired(lrp => lrp.Controls.Add(control));

            Application.DoEvents();
        }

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
        /// The upper row is fixed at 150 px. At the 412 px default height, that leaves 262 px for
        /// the lower row.
        /// </summary>
        private void InitializeComponent()
        {
            mainTableLayout = new System.Windows.Forms.TableLayoutPanel();
            upperRowPanel = new System.Windows.Forms.Panel();
            lowerRowPanel = new System.Windows.Forms.Panel();
            mainTableLayout.SuspendLayout();
            SuspendLayout();
            mainTableLayout.ColumnCount = 1;
            mainTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            mainTableLayout.Controls.Add(upperRowPanel, 0, 0);
            mainTableLayout.Controls.Add(lowerRowPanel, 0, 1);
            mainTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            mainTableLayout.Location = new System.Drawing.Point(0, 0);
            mainTableLayout.Margin = new System.Windows.Forms.Padding(0);
            mainTableLayout.Name = "mainTableLayout";
            mainTableLayout.RowCount = 2;
            mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            mainTableLayout.Size = new System.Drawing.Size(860, 412);
            mainTableLayout.TabIndex = 0;
            upperRowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            upperRowPanel.Location = new System.Drawing.Point(0, 0);
            upperRowPanel.Margin = new System.Windows.Forms.Padding(0);
            upperRowPanel.Name = "upperRowPanel";
            upperRowPanel.Size = new System.Drawing.Size(860, 150);
            upperRowPanel.TabIndex = 0;
            lowerRowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            lowerRowPanel.Location = new System.Drawing.Point(0, 150);
            lowerRowPanel.Margin = new System.Windows.Forms.Padding(0);
            lowerRowPanel.Name = "lowerRowPanel";
            lowerRowPanel.Size = new System.Drawing.Size(860, 262);
            lowerRowPanel.TabIndex = 1;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(mainTableLayout);
            Name = "MainSectionControl";
            Size = new System.Drawing.Size(860, 412);
            mainTableLayout.ResumeLayout(false);
            ResumeLayout(false);

        }
    }
}
