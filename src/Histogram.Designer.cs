using System;
using System.Drawing;
using System.Windows.Forms;
using BarionControls;
using ZedGraph;
using System.Drawing.Drawing2D;
using WeifenLuo.WinFormsUI.Docking;

namespace welroNor
{
	partial class Histogram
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

                #region Windows Form Designer generated code

                /// <summary>
                /// Required method for Designer support - do not modify
                /// the contents of this method with the code editor.
                /// </summary>
                private void InitializeComponent()
                {
            this.pnlZedgraphControl = new System.Windows.Forms.Panel();
            this.zg = new welroNor.MC2ZedGraph();
            this.pnlZedgraphControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlZedgraphControl
            // 
            this.pnlZedgraphControl.AutoScroll = true;
            this.pnlZedgraphControl.Controls.Add(this.zg);
            this.pnlZedgraphControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlZedgraphControl.Location = new System.Drawing.Point(0, 0);
            this.pnlZedgraphControl.Name = "pnlZedgraphControl";
            this.pnlZedgraphControl.Size = new System.Drawing.Size(1016, 672);
            this.pnlZedgraphControl.TabIndex = 7;
            // 
            // zg
            // 
            this.zg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.zg.BackColor = System.Drawing.Color.DarkSlateGray;
            this.zg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zg.EditButtons = System.Windows.Forms.MouseButtons.Left;
            this.zg.IsSynchronizeXAxes = true;
            this.zg.IsSynchronizeYAxes = true;
            this.zg.IsZoomOnMouseCenter = true;
            this.zg.Location = new System.Drawing.Point(0, 0);
            this.zg.Name = "zg";
            this.zg.PanButtons = System.Windows.Forms.MouseButtons.None;
            this.zg.PanButtons2 = System.Windows.Forms.MouseButtons.None;
            this.zg.PanModifierKeys = System.Windows.Forms.Keys.None;
            this.zg.ScrollGrace = 0;
            this.zg.ScrollMaxX = 0;
            this.zg.ScrollMaxY = 0;
            this.zg.ScrollMaxY2 = 0;
            this.zg.ScrollMinX = 0;
            this.zg.ScrollMinY = 0;
            this.zg.ScrollMinY2 = 0;
            this.zg.SelectModifierKeys = System.Windows.Forms.Keys.None;
            this.zg.Size = new System.Drawing.Size(1016, 672);
            this.zg.TabIndex = 3;
            this.zg.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(this.zg_ContextMenuBuilder);
            this.zg.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.zg_ZoomEvent);
            this.zg.MouseDownEvent += new ZedGraph.ZedGraphControl.ZedMouseEventHandler(this.zg_MouseDownEvent);
            this.zg.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.zg_PreviewKeyDown);
            // 
            // Histogram
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DarkSlateGray;
            this.ClientSize = new System.Drawing.Size(1016, 672);
            this.Controls.Add(this.pnlZedgraphControl);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Histogram";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "Main Spectrum.htm";
            this.Text = "Histogram";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Histogram_FormClosing);
            this.Load += new System.EventHandler(this.Histogram_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Histogram_HelpRequested);
            this.Resize += new System.EventHandler(this.Histogram_Resize);
            this.pnlZedgraphControl.ResumeLayout(false);
            this.ResumeLayout(false);

                }

                #endregion

                private System.Windows.Forms.Panel pnlZedgraphControl;
        private MC2ZedGraph zg;
    }
}
