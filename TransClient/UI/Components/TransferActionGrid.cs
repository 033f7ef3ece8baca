using System;
using System.Linq;
using System.Windows.Forms;

using TransClient.Extensions;

namespace TransClient.UI.Components
{
    /// <summary>
    /// Represents a reusable user control that makes up the first three rows
    /// of both the Transfer and Action views, a 
    /// <see cref="TableLayoutPanel"/> containing a left 
    /// <see cref="Panel"/> and a right Panel. The left panel is intended 
    /// to contain a single user control that will display different bits
    /// of information based on what is currently going on. The right panel
    /// is intended to contain a background, checkbox list of columns to display.
    /// Additionally, the user control contains a method for adding custom 
    /// controls to the right panel such as a "PROCESS" button.
    /// </summary>
    public class TransferActionGrid : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelRight;

        public TransferActionGrid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets a reference to the main 
        /// <see cref="TableLayoutPanel"/> that
        /// contains the left and right panels.
        /// </summary>
        public TableLayoutPanel Panel => tableLayoutPanel;

        /// <summary>
        /// Sets the control to be displayed on the left side.
        /// </summary>
        /// <param name="control">A control that typically
        /// consists of a site button and a current 
        /// calling status indicator.</param>
        public void SetLeftPanel(Control control)
        {
            // Clear runs before Add so the new control ends up as the panel's only child. Clear
            // removes the previous control but does not dispose it, so whoever created it still
            // owns it.
            panelLeft.InvokeIfRequired(pl => pl.Controls.Clear());
            panelLeft.InvokeIfRequired(pl => pl.Controls.Add(control));

            // Pumps pending window messages so the swap is laid out and painted before the caller
            // continues. Other queued event handlers can also run at this point.
            Application.DoEvents();
        }

        /// <summary>
        /// Adds another layer on top of the existing children without removing any. Use
        /// ShowLeftPanelLayer to choose which layer is visible.
        /// </summary>
        public void AddLeftPanelLayer(Control control)
        {
            panelLeft.InvokeIfRequired(pl => pl.Controls.Add(control));
            Application.DoEvents();
        }

        /// <summary>
        /// Shows ctrl and hides every other child of the left panel. A null ctrl throws before
        /// anything is hidden. If ctrl is not a child of the left panel, all layers end up hidden.
        /// </summary>
        public void ShowLeftPanelLayer(Control ctrl)
        {
            ctrl.InvokeIfRequired(c => c.Visible = true);

            foreach (var control in panelLeft.Controls
                .Cast<Control>()
                .Where(c => c != ctrl))
            {
                control.InvokeIfRequired(c => c.Visible = false);
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Sets the panel of controls to be displayed on the right.
        /// </summary>
        /// <param name="control">
        /// A <see cref="Panel"/> of custom controls that is tailored 
        /// to each of the tenant's needs.</param>
        public void SetRightPanel(Panel control)
        {
            panelRight.InvokeIfRequired(pr => pr.Controls.Clear());
            panelRight.InvokeIfRequired(pr => pr.Controls.Add(control));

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
        /// Column 0 takes whatever width remains and column 1 is fixed at 170 px. At the 860 px
        /// minimum that gives a left panel 684 wide (860 - 170 - 3 - 3 margins) and a right panel
        /// 164 wide.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            panelLeft = new System.Windows.Forms.Panel();
            panelRight = new System.Windows.Forms.Panel();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            tableLayoutPanel.ColumnCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            tableLayoutPanel.Controls.Add(panelLeft, 0, 0);
            tableLayoutPanel.Controls.Add(panelRight, 1, 0);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 1;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel.Size = new System.Drawing.Size(860, 260);
            tableLayoutPanel.TabIndex = 0;
            panelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            panelLeft.Location = new System.Drawing.Point(3, 3);
            panelLeft.Name = "panelLeft";
            panelLeft.Size = new System.Drawing.Size(684, 254);
            panelLeft.TabIndex = 0;
            panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            panelRight.Location = new System.Drawing.Point(693, 3);
            panelRight.Name = "panelRight";
            panelRight.Size = new System.Drawing.Size(164, 254);
            panelRight.TabIndex = 1;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(tableLayoutPanel);
            MinimumSize = new System.Drawing.Size(860, 260);
            Name = "TransferActionGrid";
            Size = new System.Drawing.Size(860, 260);
            tableLayoutPanel.ResumeLayout(false);
            ResumeLayout(false);

        }
    }
}
