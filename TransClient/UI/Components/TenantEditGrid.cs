/*
 * Hosts interchangeable content in three regions: a split container whose left side is a
 * one-column table of two stacked panels, and whose right side is the container's second panel.
 * Callers fill each region through its setter, which empties the target through InvokeIfRequired,
 * adds the given control and then pumps pending messages. The setters share no state and can be
 * called in any order.
 */
using System.Linq;
using System.Windows.Forms;

using TransClient.Extensions;

namespace TransClient.UI.Components
{
    public class TenantEditGrid : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer mainVerticalSplitContainer;
        private System.Windows.Forms.TableLayoutPanel verticalSplitTlp;
        private System.Windows.Forms.Panel upperLeftPanel;
        private System.Windows.Forms.Panel lowerLeftPanel;

        public TenantEditGrid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the control of the top portion of the left panel resulting from
        /// a vertical split.
        /// </summary>
        /// <param name="control">A control container customized to address
        /// the tenant's needs concering the data to be modified.</param>
        public void SetUpperLeftPanel(Control control)
        {
            // Clearing first leaves the given control as the only child; Clear removes the old
            // controls without disposing them, so whoever created them must dispose them.
            upperLeftPanel.InvokeIfRequired(ulp => ulp.Controls.Clear());
            upperLeftPanel.InvokeIfRequired(ulp => ulp.Controls.Add(control));

            // DoEvents handles the queued window messages, so the swapped control is laid out and
            // painted before the method returns.
            Application.DoEvents();
        }

        /// <summary>
        /// Sets the control of the lower portion of the left panel 
        /// resulting from a vertical split.
        /// </summary>
        /// <param name="control">A control container customized to address
        /// the tenant's needs concering the data to be modified.</param>
        public void SetLowerLeftPanel(Control control)
        {
            lowerLeftPanel.InvokeIfRequired(lfp => lfp.Controls.Clear());
            lowerLeftPanel.InvokeIfRequired(lfp => lfp.Controls.Add(control));

            Application.DoEvents();
        }

        public void SetRightPanel(Control control)
        {
            // Panel2 is the right side of the split; its contents are replaced the same way as the
            // left panels.
            mainVerticalSplitContainer.InvokeIfRequired(mvsc => mvsc.Panel2.Controls.Clear());
            mainVerticalSplitContainer.InvokeIfRequired(mvsc => mvsc.Panel2.Controls.Add(control));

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
        /// The two table rows each take 50 percent, so a height of 413 splits into 206 for the
        /// upper panel and 207 for the lower.
        /// </summary>
        private void InitializeComponent()
        {
            mainVerticalSplitContainer = new System.Windows.Forms.SplitContainer();
            verticalSplitTlp = new System.Windows.Forms.TableLayoutPanel();
            upperLeftPanel = new System.Windows.Forms.Panel();
            lowerLeftPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(mainVerticalSplitContainer)).BeginInit();
            mainVerticalSplitContainer.Panel1.SuspendLayout();
            mainVerticalSplitContainer.SuspendLayout();
            verticalSplitTlp.SuspendLayout();
            SuspendLayout();
            mainVerticalSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            mainVerticalSplitContainer.Location = new System.Drawing.Point(0, 0);
            mainVerticalSplitContainer.Margin = new System.Windows.Forms.Padding(0);
            mainVerticalSplitContainer.Name = "mainVerticalSplitContainer";
            mainVerticalSplitContainer.Panel1.Controls.Add(verticalSplitTlp);
            mainVerticalSplitContainer.Size = new System.Drawing.Size(860, 413);
            mainVerticalSplitContainer.SplitterDistance = 425;
            mainVerticalSplitContainer.TabIndex = 0;
            verticalSplitTlp.ColumnCount = 1;
            verticalSplitTlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            verticalSplitTlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            verticalSplitTlp.Controls.Add(upperLeftPanel, 0, 0);
            verticalSplitTlp.Controls.Add(lowerLeftPanel, 0, 1);
            verticalSplitTlp.Dock = System.Windows.Forms.DockStyle.Fill;
            verticalSplitTlp.Location = new System.Drawing.Point(0, 0);
            verticalSplitTlp.Margin = new System.Windows.Forms.Padding(0);
            verticalSplitTlp.Name = "verticalSplitTlp";
            verticalSplitTlp.RowCount = 2;
            verticalSplitTlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            verticalSplitTlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            verticalSplitTlp.Size = new System.Drawing.Size(425, 413);
            verticalSplitTlp.TabIndex = 0;
            upperLeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            upperLeftPanel.Location = new System.Drawing.Point(0, 0);
            upperLeftPanel.Margin = new System.Windows.Forms.Padding(0);
            upperLeftPanel.Name = "upperLeftPanel";
            upperLeftPanel.Size = new System.Drawing.Size(425, 206);
            upperLeftPanel.TabIndex = 0;
            lowerLeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            lowerLeftPanel.Location = new System.Drawing.Point(0, 206);
            lowerLeftPanel.Margin = new System.Windows.Forms.Padding(0);
            lowerLeftPanel.Name = "lowerLeftPanel";
            lowerLeftPanel.Size = new System.Drawing.Size(425, 207);
            lowerLeftPanel.TabIndex = 1;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(mainVerticalSplitContainer);
            Name = "TenantEditControl";
            Size = new System.Drawing.Size(860, 413);
            mainVerticalSplitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(mainVerticalSplitContainer)).EndInit();
            mainVerticalSplitContainer.ResumeLayout(false);
            verticalSplitTlp.ResumeLayout(false);
            ResumeLayout(false);

        }
    }
}
