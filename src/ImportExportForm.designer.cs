using BarionControls;
namespace welroNor
{
    partial class ImportExport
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
            this.pnlExportChannel = new System.Windows.Forms.Panel();
            this.btnChannelSave = new BarionControls.BarionButton();
            this.cmbChannelSave = new System.Windows.Forms.ComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this.pnlImportChannels = new System.Windows.Forms.Panel();
            this.btnChannelLoad = new BarionControls.BarionButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkChannel = new System.Windows.Forms.CheckBox();
            this.clbChannelLoad = new System.Windows.Forms.CheckedListBox();
            this.pnlExportBoard = new System.Windows.Forms.Panel();
            this.btnBoardSave = new BarionControls.BarionButton();
            this.cmbBoardSave = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlImportBoards = new System.Windows.Forms.Panel();
            this.btnBoardLoad = new BarionControls.BarionButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkBoard = new System.Windows.Forms.CheckBox();
            this.clbBoardLoad = new System.Windows.Forms.CheckedListBox();
            this.pnlExportChannel.SuspendLayout();
            this.pnlImportChannels.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlExportBoard.SuspendLayout();
            this.pnlImportBoards.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlExportChannel
            // 
            this.pnlExportChannel.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlExportChannel.Controls.Add(this.btnChannelSave);
            this.pnlExportChannel.Controls.Add(this.cmbChannelSave);
            this.pnlExportChannel.Controls.Add(this.label47);
            this.pnlExportChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExportChannel.Enabled = false;
            this.pnlExportChannel.Location = new System.Drawing.Point(0, 0);
            this.pnlExportChannel.Name = "pnlExportChannel";
            this.pnlExportChannel.Size = new System.Drawing.Size(428, 230);
            this.pnlExportChannel.TabIndex = 36;
            this.pnlExportChannel.Visible = false;
            // 
            // btnChannelSave
            // 
            this.btnChannelSave.barionColor1 = System.Drawing.Color.SkyBlue;
            this.btnChannelSave.barionColor2 = System.Drawing.Color.MidnightBlue;
            this.btnChannelSave.barionTransparent1 = 50;
            this.btnChannelSave.barionTransparent2 = 50;
            this.btnChannelSave.Location = new System.Drawing.Point(128, 60);
            this.btnChannelSave.Name = "btnChannelSave";
            this.btnChannelSave.Size = new System.Drawing.Size(75, 21);
            this.btnChannelSave.TabIndex = 34;
            this.btnChannelSave.Text = "Save";
            this.btnChannelSave.UseVisualStyleBackColor = true;
            this.btnChannelSave.Click += new System.EventHandler(this.btnChannelSave_Click);
            // 
            // cmbChannelSave
            // 
            this.cmbChannelSave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbChannelSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbChannelSave.FormattingEnabled = true;
            this.cmbChannelSave.Location = new System.Drawing.Point(141, 17);
            this.cmbChannelSave.Name = "cmbChannelSave";
            this.cmbChannelSave.Size = new System.Drawing.Size(178, 22);
            this.cmbChannelSave.TabIndex = 33;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label47.Location = new System.Drawing.Point(11, 18);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(109, 16);
            this.label47.TabIndex = 32;
            this.label47.Text = "Select a channel:";
            // 
            // pnlImportChannels
            // 
            this.pnlImportChannels.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlImportChannels.Controls.Add(this.btnChannelLoad);
            this.pnlImportChannels.Controls.Add(this.groupBox2);
            this.pnlImportChannels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImportChannels.Enabled = false;
            this.pnlImportChannels.Location = new System.Drawing.Point(0, 0);
            this.pnlImportChannels.Name = "pnlImportChannels";
            this.pnlImportChannels.Size = new System.Drawing.Size(428, 230);
            this.pnlImportChannels.TabIndex = 35;
            this.pnlImportChannels.Visible = false;
            // 
            // btnChannelLoad
            // 
            this.btnChannelLoad.barionColor1 = System.Drawing.Color.SkyBlue;
            this.btnChannelLoad.barionColor2 = System.Drawing.Color.MidnightBlue;
            this.btnChannelLoad.barionTransparent1 = 50;
            this.btnChannelLoad.barionTransparent2 = 50;
            this.btnChannelLoad.Location = new System.Drawing.Point(185, 194);
            this.btnChannelLoad.Name = "btnChannelLoad";
            this.btnChannelLoad.Size = new System.Drawing.Size(58, 23);
            this.btnChannelLoad.TabIndex = 38;
            this.btnChannelLoad.Text = "Load";
            this.btnChannelLoad.UseVisualStyleBackColor = true;
            this.btnChannelLoad.Click += new System.EventHandler(this.btnChannelLoad_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkChannel);
            this.groupBox2.Controls.Add(this.clbChannelLoad);
            this.groupBox2.Location = new System.Drawing.Point(5, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(409, 175);
            this.groupBox2.TabIndex = 34;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Select required Channels";
            // 
            // chkChannel
            // 
            this.chkChannel.AutoSize = true;
            this.chkChannel.Location = new System.Drawing.Point(14, 24);
            this.chkChannel.Name = "chkChannel";
            this.chkChannel.Size = new System.Drawing.Size(37, 17);
            this.chkChannel.TabIndex = 37;
            this.chkChannel.Text = "All";
            this.chkChannel.UseVisualStyleBackColor = true;
            this.chkChannel.CheckedChanged += new System.EventHandler(this.chkChannel_CheckedChanged);
            // 
            // clbChannelLoad
            // 
            this.clbChannelLoad.CheckOnClick = true;
            this.clbChannelLoad.FormattingEnabled = true;
            this.clbChannelLoad.Location = new System.Drawing.Point(14, 47);
            this.clbChannelLoad.Name = "clbChannelLoad";
            this.clbChannelLoad.Size = new System.Drawing.Size(381, 109);
            this.clbChannelLoad.TabIndex = 36;
            this.clbChannelLoad.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbChannelLoad_ItemCheck);
            // 
            // pnlExportBoard
            // 
            this.pnlExportBoard.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlExportBoard.Controls.Add(this.btnBoardSave);
            this.pnlExportBoard.Controls.Add(this.cmbBoardSave);
            this.pnlExportBoard.Controls.Add(this.label2);
            this.pnlExportBoard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExportBoard.Enabled = false;
            this.pnlExportBoard.Location = new System.Drawing.Point(0, 0);
            this.pnlExportBoard.Name = "pnlExportBoard";
            this.pnlExportBoard.Size = new System.Drawing.Size(428, 230);
            this.pnlExportBoard.TabIndex = 37;
            this.pnlExportBoard.Visible = false;
            // 
            // btnBoardSave
            // 
            this.btnBoardSave.barionColor1 = System.Drawing.Color.SkyBlue;
            this.btnBoardSave.barionColor2 = System.Drawing.Color.MidnightBlue;
            this.btnBoardSave.barionTransparent1 = 50;
            this.btnBoardSave.barionTransparent2 = 50;
            this.btnBoardSave.Location = new System.Drawing.Point(128, 60);
            this.btnBoardSave.Name = "btnBoardSave";
            this.btnBoardSave.Size = new System.Drawing.Size(75, 21);
            this.btnBoardSave.TabIndex = 34;
            this.btnBoardSave.Text = "Save";
            this.btnBoardSave.UseVisualStyleBackColor = true;
            this.btnBoardSave.Click += new System.EventHandler(this.btnBoardSave_Click);
            // 
            // cmbBoardSave
            // 
            this.cmbBoardSave.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoardSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBoardSave.FormattingEnabled = true;
            this.cmbBoardSave.Location = new System.Drawing.Point(141, 17);
            this.cmbBoardSave.Name = "cmbBoardSave";
            this.cmbBoardSave.Size = new System.Drawing.Size(178, 22);
            this.cmbBoardSave.TabIndex = 33;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(11, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 16);
            this.label2.TabIndex = 32;
            this.label2.Text = "Select a Board:";
            // 
            // pnlImportBoards
            // 
            this.pnlImportBoards.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlImportBoards.Controls.Add(this.btnBoardLoad);
            this.pnlImportBoards.Controls.Add(this.groupBox4);
            this.pnlImportBoards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImportBoards.Enabled = false;
            this.pnlImportBoards.Location = new System.Drawing.Point(0, 0);
            this.pnlImportBoards.Name = "pnlImportBoards";
            this.pnlImportBoards.Size = new System.Drawing.Size(428, 230);
            this.pnlImportBoards.TabIndex = 39;
            this.pnlImportBoards.Visible = false;
            // 
            // btnBoardLoad
            // 
            this.btnBoardLoad.barionColor1 = System.Drawing.Color.SkyBlue;
            this.btnBoardLoad.barionColor2 = System.Drawing.Color.MidnightBlue;
            this.btnBoardLoad.barionTransparent1 = 50;
            this.btnBoardLoad.barionTransparent2 = 50;
            this.btnBoardLoad.Location = new System.Drawing.Point(185, 194);
            this.btnBoardLoad.Name = "btnBoardLoad";
            this.btnBoardLoad.Size = new System.Drawing.Size(58, 23);
            this.btnBoardLoad.TabIndex = 38;
            this.btnBoardLoad.Text = "Load";
            this.btnBoardLoad.UseVisualStyleBackColor = true;
            this.btnBoardLoad.Click += new System.EventHandler(this.btnBoardLoad_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkBoard);
            this.groupBox4.Controls.Add(this.clbBoardLoad);
            this.groupBox4.Location = new System.Drawing.Point(5, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(409, 175);
            this.groupBox4.TabIndex = 34;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Select required Boards";
            // 
            // chkBoard
            // 
            this.chkBoard.AutoSize = true;
            this.chkBoard.Location = new System.Drawing.Point(14, 24);
            this.chkBoard.Name = "chkBoard";
            this.chkBoard.Size = new System.Drawing.Size(37, 17);
            this.chkBoard.TabIndex = 37;
            this.chkBoard.Text = "All";
            this.chkBoard.UseVisualStyleBackColor = true;
            this.chkBoard.CheckedChanged += new System.EventHandler(this.chkBoard_CheckedChanged);
            // 
            // clbBoardLoad
            // 
            this.clbBoardLoad.CheckOnClick = true;
            this.clbBoardLoad.FormattingEnabled = true;
            this.clbBoardLoad.Location = new System.Drawing.Point(14, 47);
            this.clbBoardLoad.Name = "clbBoardLoad";
            this.clbBoardLoad.Size = new System.Drawing.Size(381, 109);
            this.clbBoardLoad.TabIndex = 36;
            this.clbBoardLoad.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbBoardLoad_ItemCheck);
            // 
            // ImportExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(428, 230);
            this.Controls.Add(this.pnlExportBoard);
            this.Controls.Add(this.pnlImportBoards);
            this.Controls.Add(this.pnlImportChannels);
            this.Controls.Add(this.pnlExportChannel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportExport";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ImportExport";
            this.Load += new System.EventHandler(this.ImportExport_Load);
            this.pnlExportChannel.ResumeLayout(false);
            this.pnlExportChannel.PerformLayout();
            this.pnlImportChannels.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.pnlExportBoard.ResumeLayout(false);
            this.pnlExportBoard.PerformLayout();
            this.pnlImportBoards.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Fields 

        private System.Windows.Forms.Panel pnlExportChannel;
        private BarionButton btnChannelSave;
        private System.Windows.Forms.ComboBox cmbChannelSave;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Panel pnlImportChannels;
        private System.Windows.Forms.GroupBox groupBox2;
        private BarionButton btnChannelLoad;
        private System.Windows.Forms.CheckBox chkChannel;
        private System.Windows.Forms.CheckedListBox clbChannelLoad;
        private System.Windows.Forms.Panel pnlExportBoard;
        private BarionButton btnBoardSave;
        private System.Windows.Forms.ComboBox cmbBoardSave;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlImportBoards;
        private BarionButton btnBoardLoad;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chkBoard;
        private System.Windows.Forms.CheckedListBox clbBoardLoad;
        #endregion

    }
}
