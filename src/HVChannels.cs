/*
 * Shows one row control per high-voltage channel, stacked in a scrolling panel below a fixed row
 * of header labels, as a dockable window. The constructor adds rows for each board that has an lcd
 * entry and supports HV. AddHVChannel and RemoveHVChannels keep the row list and the panel's
 * children in step and place each row by its list index. HVChannelList returns the channels behind
 * the rows. Closing the form tells the parent to clear its reference to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace welroNor
{
    public class HVChannels : DockContent
    {
        #region Members

        /// <summary>
        /// Owning main window, used to show help and to clear its reference when this form closes.
        /// </summary>
        welroNorMain m_parent;

        public List<HVChannelControl> HVChannelControlList
        {
            get { return m_HVChannelControlList; }
        }
        /// <summary>
        /// Row controls in display order; a row's index here decides its vertical position in the
        /// panel.
        /// </summary>
        List<HVChannelControl> m_HVChannelControlList = new List<HVChannelControl>();
        #endregion

        #region Properties

        public List<HVChannel> HVChannelList
        {
            get 
            {
                // A new list is built on every read, in row order, so changing it does not add or
                // remove rows.
                List<HVChannel> hvChannelList = new List<HVChannel>();
                foreach (HVChannelControl hvChannelControl in m_HVChannelControlList)
                {
                    hvChannelList.Add(hvChannelControl.HVChannel);
                }
                return hvChannelList;
            }
        }
        #endregion

        public HVChannels(welroNorMain pForm)
        {
            InitializeComponent();
            m_parent = pForm;            

            // Util.Mc2Settings.lcd is indexed with the same index as the board list, so it needs
            // at least as many entries as boardParameters.
            for (int i = 0; i < Histogram.boardParameters.Count; i++)
            {
                if (Util.Mc2Settings.lcd[i] != null && Histogram.boardParameters[i].SupportsHV)                    
                {
                    foreach (HVChannel hv in Histogram.boardParameters[i].HVChannels)
                    {
                        AddHVChannel(hv);
                    }
                }
            }
        }
        #region Event Handlers

        /// <summary>
        /// The help topic comes from the sender's Tag, which InitializeComponent sets on the form
        /// itself.
        /// </summary>
        private void HVChannels_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            m_parent.ShowHelpWindow((sender as Control).Tag.ToString());
            hlpevent.Handled = true;
        }

        void HVChannels_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Nulls the member in the parent
            m_parent.MakeHVChannelsFNull();
            // A form docked as a document is not disposed here; in any other dock state it is
            // disposed right after the parent drops its reference.
            if (this.DockState != DockState.Document)
            {
                this.Dispose(true);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Must run before the control is added to m_HVChannelControlList, because the current
        /// count is the index the new row will get. Rows sit 2 pixels apart below a 32-pixel header
        /// band; for a 25-pixel-high row at index 2, y = 32 + 2 * 27 = 86.
        /// </summary>
        private void SetupControl(HVChannelControl HVControl)
        {
            int Id = m_HVChannelControlList.Count;
            HVControl.Location = new Point(3, 32 + (Id * (HVControl.Size.Height + 2)));
        }

        public void AddHVChannel(HVChannel HV)
        {
            // Null channels are ignored, so no empty row is created.
            if (HV == null)
            {
                return;
            }

            HVChannelControl hvControl = new HVChannelControl(HV);
            SetupControl(hvControl);
            m_HVChannelControlList.Add(hvControl);
            pnlHVdynamicValues.Controls.Add(hvControl);
        }

        public void RemoveHVChannels(int boardId)
        {
            int itemsRemoved = 0;
            // Walks backwards so removing entry i does not shift the entries still to be checked.
            for (int i = m_HVChannelControlList.Count - 1; i >= 0; i--)
            {
                if (m_HVChannelControlList[i].HVChannel.Board.DPPLibBid == boardId)
                {
                    pnlHVdynamicValues.Controls.Remove(m_HVChannelControlList[i]);                    
                    m_HVChannelControlList.Remove(m_HVChannelControlList[i]);
                    itemsRemoved++;
                }
            }
            // After a removal, the remaining rows are placed again with the same formula as
            // SetupControl, closing the gaps. Nothing is moved if no row matched boardId.
            if (itemsRemoved>0)
            {
                for (int i= 0; i <m_HVChannelControlList.Count;i++)
                {
                    m_HVChannelControlList[i].Location = new Point(3, 32 + (i * (m_HVChannelControlList[i].Size.Height + 2)));
                }
                this.pnlHVdynamicValues.Refresh();
            }
        }
        #endregion

        private void lblHVDynamic_MouseHover(object sender, EventArgs e)
        {
            Label senderControl = sender as Label;
            ToolTip toolTip1 = new ToolTip();
            string text = senderControl.Text;
            // Compares the label text exactly, including case; text with no matching case sets no
            // tooltip.
            switch (text)
            {
                case "HV Channel":
                    {
                        toolTip1.SetToolTip(senderControl, "BOARDMODEL_S/N CH <N>");
                        break;
                    }

                case "PWR":
                    {
                        toolTip1.SetToolTip(senderControl, "Turn High Voltage ON/OFF");
                        break;
                    }

                case "VSET":
                    {
                        toolTip1.SetToolTip(senderControl, "Set the Voltage (V)");
                        break;
                    }

                case "ISET":
                    {
                        toolTip1.SetToolTip(senderControl, "Set the maximum allowed current (uA)");
                        break;
                    }

                case "VMAX":
                    {
                        toolTip1.SetToolTip(senderControl, "Change the maximum allowed Voltage (V)");
                        break;
                    }

                case "RUP":
                    {
                        toolTip1.SetToolTip(senderControl, "Set the Voltage Ramp Up speed (V/s)");
                        break;
                    }

                case "RDWN":
                    {
                        toolTip1.SetToolTip(senderControl, "Set the Voltage Ramp Down speed (V/s)");
                        break;
                    }

                case "VMON":
                    {
                        toolTip1.SetToolTip(senderControl, "Monitored Voltage (V)");
                        break;
                    }

                case "IMON":
                    {
                        toolTip1.SetToolTip(senderControl, "Monitored Current (uA)");
                        break;
                    }

                case "STATUS":
                    {
                        toolTip1.SetToolTip(senderControl, "Current Status");
                        break;
                    }

                case "POL.":
                    {
                        toolTip1.SetToolTip(senderControl, "Polarity");
                        break;
                    }

                case "ON/OFF":
                    {
                        toolTip1.SetToolTip(senderControl, "Polarity ON/OFF");
                        break;
                    }
            }
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private Panel pnlHVdynamicValues;
        private Label lblHdrHVChannel;
        private Label lblHdrVSET;
        private Label lblHdrLED;
        private Label lblHdrPwr;
        private Label lblHdrPol;
        private Label lblHdrStatus;
        private Label lblHdrIMON;
        private Label lblHdrVMON;
        private Label lblHdrRDWN;
        private Label lblHdrInhPol;
        private Label lblHdrRange;

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All headers share one row at y = 9 with height 20, ending above the 32-pixel offset
        /// where rows start. Layout is suspended while the controls are built.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlHVdynamicValues = new Panel();
            this.lblHdrStatus = new Label();
            this.lblHdrIMON = new Label();
            this.lblHdrVMON = new Label();
            this.lblHdrRDWN = new Label();
            this.lblHdrVSET = new Label();
            this.lblHdrLED = new Label();
            this.lblHdrPwr = new Label();
            this.lblHdrPol = new Label();
            this.lblHdrHVChannel = new Label();
            this.lblHdrRange = new Label();
            this.lblHdrInhPol = new Label();
            this.pnlHVdynamicValues.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHVdynamicValues
            // 
            this.pnlHVdynamicValues.AutoScroll = true;
            this.pnlHVdynamicValues.Controls.Add(this.lblHdrInhPol);
            this.pnlHVdynamicValues.Controls.Add(this.lblHdrRange);
            this.pnlHVdynamicValues.Controls.Add(this.lblHdrStatus);
            this.pnlHVdynamicValues.Controls.Add(this.lblHdrIMON);
            this.pnlHVdynamicValues.Controls.Add(this.lblHdrVMON);
            this.pnlHVdynamicValues.Controls.Add(this.lblHdrRDWN);
            this.pnlHVdynamicValues.Controls.Add(this.lblHdrVSET);
            this.pnlHVdynamicValues.Controls.Add(this.lblHdrLED);
            this.pnlHVdynamicValues.Controls.Add(this.lblHdrPwr);
            this.pnlHVdynamicValues.Controls.Add(this.lblHdrPol);
            this.pnlHVdynamicValues.Controls.Add(this.lblHdrHVChannel);
            this.pnlHVdynamicValues.Dock = DockStyle.Fill;
            this.pnlHVdynamicValues.Location = new Point(0, 0);
            this.pnlHVdynamicValues.Name = "pnlHVdynamicValues";
            this.pnlHVdynamicValues.Size = new Size(806, 129);
            this.pnlHVdynamicValues.TabIndex = 149;
            // 
            // lblHdrStatus
            // 
            this.lblHdrStatus.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHdrStatus.ForeColor = Color.SaddleBrown;
            this.lblHdrStatus.Location = new Point(679, 9);
            this.lblHdrStatus.Margin = new Padding(0);
            this.lblHdrStatus.Name = "lblHdrStatus";
            this.lblHdrStatus.Size = new Size(120, 20);
            this.lblHdrStatus.TabIndex = 24;
            this.lblHdrStatus.Text = "Status";
            this.lblHdrStatus.TextAlign = ContentAlignment.MiddleCenter;
            this.lblHdrStatus.MouseHover += new EventHandler(this.lblHVDynamic_MouseHover);
            // 
            // lblHdrIMON
            // 
            this.lblHdrIMON.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHdrIMON.ForeColor = Color.SaddleBrown;
            this.lblHdrIMON.Location = new Point(618, 9);
            this.lblHdrIMON.Margin = new Padding(0);
            this.lblHdrIMON.Name = "lblHdrIMON";
            this.lblHdrIMON.Size = new Size(61, 20);
            this.lblHdrIMON.TabIndex = 23;
            this.lblHdrIMON.Text = "IMon (uA)";
            this.lblHdrIMON.TextAlign = ContentAlignment.MiddleCenter;
            this.lblHdrIMON.MouseHover += new EventHandler(this.lblHVDynamic_MouseHover);
            // 
            // lblHdrVMON
            // 
            this.lblHdrVMON.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHdrVMON.ForeColor = Color.SaddleBrown;
            this.lblHdrVMON.Location = new Point(557, 9);
            this.lblHdrVMON.Margin = new Padding(0);
            this.lblHdrVMON.Name = "lblHdrVMON";
            this.lblHdrVMON.Size = new Size(61, 20);
            this.lblHdrVMON.TabIndex = 22;
            this.lblHdrVMON.Text = "VMon (V)";
            this.lblHdrVMON.TextAlign = ContentAlignment.MiddleCenter;
            this.lblHdrVMON.MouseHover += new EventHandler(this.lblHVDynamic_MouseHover);
            // 
            // lblHdrRDWN
            // 
            this.lblHdrRDWN.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHdrRDWN.ForeColor = Color.SaddleBrown;
            this.lblHdrRDWN.Location = new Point(482, 9);
            this.lblHdrRDWN.Margin = new Padding(0);
            this.lblHdrRDWN.Name = "lblHdrRDWN";
            this.lblHdrRDWN.Size = new Size(75, 20);
            this.lblHdrRDWN.TabIndex = 21;
            this.lblHdrRDWN.Text = "Ramp (V/s)";
            this.lblHdrRDWN.TextAlign = ContentAlignment.MiddleCenter;
            this.lblHdrRDWN.MouseHover += new EventHandler(this.lblHVDynamic_MouseHover);
            // 
            // lblHdrVSET
            // 
            this.lblHdrVSET.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHdrVSET.ForeColor = Color.SaddleBrown;
            this.lblHdrVSET.Location = new Point(428, 9);
            this.lblHdrVSET.Margin = new Padding(0);
            this.lblHdrVSET.Name = "lblHdrVSET";
            this.lblHdrVSET.Size = new Size(54, 20);
            this.lblHdrVSET.TabIndex = 17;
            this.lblHdrVSET.Text = "VSet (V)";
            this.lblHdrVSET.TextAlign = ContentAlignment.MiddleCenter;
            this.lblHdrVSET.MouseHover += new EventHandler(this.lblHVDynamic_MouseHover);
            // 
            // lblHdrLED
            // 
            this.lblHdrLED.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHdrLED.ForeColor = Color.SaddleBrown;
            this.lblHdrLED.Location = new Point(226, 9);
            this.lblHdrLED.Margin = new Padding(0);
            this.lblHdrLED.Name = "lblHdrLED";
            this.lblHdrLED.Size = new Size(23, 20);
            this.lblHdrLED.TabIndex = 16;
            this.lblHdrLED.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblHdrPwr
            // 
            this.lblHdrPwr.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHdrPwr.ForeColor = Color.SaddleBrown;
            this.lblHdrPwr.Location = new Point(165, 9);
            this.lblHdrPwr.Margin = new Padding(0);
            this.lblHdrPwr.Name = "lblHdrPwr";
            this.lblHdrPwr.Size = new Size(61, 20);
            this.lblHdrPwr.TabIndex = 15;
            this.lblHdrPwr.Text = "PWR";
            this.lblHdrPwr.TextAlign = ContentAlignment.MiddleCenter;
            this.lblHdrPwr.MouseHover += new EventHandler(this.lblHVDynamic_MouseHover);
            // 
            // lblHdrPol
            // 
            this.lblHdrPol.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHdrPol.ForeColor = Color.SaddleBrown;
            this.lblHdrPol.Location = new Point(124, 9);
            this.lblHdrPol.Margin = new Padding(0);
            this.lblHdrPol.Name = "lblHdrPol";
            this.lblHdrPol.Size = new Size(41, 20);
            this.lblHdrPol.TabIndex = 14;
            this.lblHdrPol.Text = "Pol.";
            this.lblHdrPol.TextAlign = ContentAlignment.MiddleCenter;
            this.lblHdrPol.MouseHover += new EventHandler(this.lblHVDynamic_MouseHover);
            // 
            // lblHdrHVChannel
            // 
            this.lblHdrHVChannel.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHdrHVChannel.ForeColor = Color.SaddleBrown;
            this.lblHdrHVChannel.Location = new Point(6, 9);
            this.lblHdrHVChannel.Margin = new Padding(0);
            this.lblHdrHVChannel.Name = "lblHdrHVChannel";
            this.lblHdrHVChannel.Size = new Size(118, 20);
            this.lblHdrHVChannel.TabIndex = 13;
            this.lblHdrHVChannel.Text = "HV Channel";
            this.lblHdrHVChannel.TextAlign = ContentAlignment.MiddleCenter;
            this.lblHdrHVChannel.MouseHover += new EventHandler(this.lblHVDynamic_MouseHover);
            // 
            // lblHdrRange
            // 
            this.lblHdrRange.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHdrRange.ForeColor = Color.SaddleBrown;
            this.lblHdrRange.Location = new Point(249, 9);
            this.lblHdrRange.Margin = new Padding(0);
            this.lblHdrRange.Name = "lblHdrRange";
            this.lblHdrRange.Size = new Size(108, 20);
            this.lblHdrRange.TabIndex = 25;
            this.lblHdrRange.Text = "HV Range";
            this.lblHdrRange.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblHdrInhPol
            // 
            this.lblHdrInhPol.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHdrInhPol.ForeColor = Color.SaddleBrown;
            this.lblHdrInhPol.Location = new Point(357, 9);
            this.lblHdrInhPol.Margin = new Padding(0);
            this.lblHdrInhPol.Name = "lblHdrInhPol";
            this.lblHdrInhPol.Size = new Size(71, 20);
            this.lblHdrInhPol.TabIndex = 26;
            this.lblHdrInhPol.Text = "Inh. Pol.";
            this.lblHdrInhPol.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // HVChannels
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(806, 129);
            this.Controls.Add(this.pnlHVdynamicValues);
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "HVChannels";
            this.Tag = "HV Channels.htm";
            this.Text = "HV Channels";
            this.FormClosing += new FormClosingEventHandler(this.HVChannels_FormClosing);
            this.HelpRequested += new HelpEventHandler(this.HVChannels_HelpRequested);
            this.pnlHVdynamicValues.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
