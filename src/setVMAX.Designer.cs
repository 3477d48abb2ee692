namespace welroNor
{
    partial class SetVMax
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnCancel = new BarionControls.BarionButton();
            this.btnOk = new BarionControls.BarionButton();
            this.nudVMax = new System.Windows.Forms.NumericUpDown();
            this.lblChannel = new System.Windows.Forms.Label();
            this.lblHVRange = new System.Windows.Forms.Label();
            this.cmbHVRange = new System.Windows.Forms.ComboBox();
            this.cmbInhibitPolarity = new System.Windows.Forms.ComboBox();
            this.lblInhibitPolarity = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudVMax)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.barionColor1 = System.Drawing.Color.LightBlue;
            this.btnCancel.barionColor2 = System.Drawing.Color.DarkBlue;
            this.btnCancel.barionTransparent1 = 50;
            this.btnCancel.barionTransparent2 = 50;
            this.btnCancel.Location = new System.Drawing.Point(144, 102);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 13, 3, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.barionColor1 = System.Drawing.Color.LightBlue;
            this.btnOk.barionColor2 = System.Drawing.Color.DarkBlue;
            this.btnOk.barionTransparent1 = 50;
            this.btnOk.barionTransparent2 = 50;
            this.btnOk.Location = new System.Drawing.Point(12, 102);
            this.btnOk.Margin = new System.Windows.Forms.Padding(3, 13, 3, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 20;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // nudVMax
            // 
            this.nudVMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudVMax.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudVMax.Location = new System.Drawing.Point(90, 39);
            this.nudVMax.Maximum = new decimal(new int[] { 5100, 0, 0, 0 });
            this.nudVMax.Name = "nudVMax";
            this.nudVMax.Size = new System.Drawing.Size(129, 20);
            this.nudVMax.TabIndex = 22;
            this.nudVMax.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblChannel
            // 
            this.lblChannel.AutoSize = true;
            this.lblChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChannel.Location = new System.Drawing.Point(34, 41);
            this.lblChannel.Name = "lblChannel";
            this.lblChannel.Size = new System.Drawing.Size(50, 13);
            this.lblChannel.TabIndex = 23;
            this.lblChannel.Text = "VMax (V)";
            // 
            // lblHVRange
            // 
            this.lblHVRange.AutoSize = true;
            this.lblHVRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHVRange.Location = new System.Drawing.Point(45, 15);
            this.lblHVRange.Name = "lblHVRange";
            this.lblHVRange.Size = new System.Drawing.Size(39, 13);
            this.lblHVRange.TabIndex = 24;
            this.lblHVRange.Text = "Range";
            // 
            // cmbHVRange
            // 
            this.cmbHVRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHVRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbHVRange.FormattingEnabled = true;
            this.cmbHVRange.Location = new System.Drawing.Point(90, 12);
            this.cmbHVRange.Name = "cmbHVRange";
            this.cmbHVRange.Size = new System.Drawing.Size(129, 21);
            this.cmbHVRange.TabIndex = 25;
            this.cmbHVRange.SelectedIndexChanged += new System.EventHandler(this.cmbHVRange_SelectedIndexChanged);
            // 
            // cmbInhibitPolarity
            // 
            this.cmbInhibitPolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInhibitPolarity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbInhibitPolarity.FormattingEnabled = true;
            this.cmbInhibitPolarity.Location = new System.Drawing.Point(90, 65);
            this.cmbInhibitPolarity.Name = "cmbInhibitPolarity";
            this.cmbInhibitPolarity.Size = new System.Drawing.Size(129, 21);
            this.cmbInhibitPolarity.TabIndex = 27;
            // 
            // lblInhibitPolarity
            // 
            this.lblInhibitPolarity.AutoSize = true;
            this.lblInhibitPolarity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInhibitPolarity.Location = new System.Drawing.Point(12, 68);
            this.lblInhibitPolarity.Name = "lblInhibitPolarity";
            this.lblInhibitPolarity.Size = new System.Drawing.Size(72, 13);
            this.lblInhibitPolarity.TabIndex = 26;
            this.lblInhibitPolarity.Text = "Inhibit Polarity";
            // 
            // SetVMax
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(231, 137);
            this.ControlBox = false;
            this.Controls.Add(this.cmbInhibitPolarity);
            this.Controls.Add(this.lblInhibitPolarity);
            this.Controls.Add(this.cmbHVRange);
            this.Controls.Add(this.lblHVRange);
            this.Controls.Add(this.lblChannel);
            this.Controls.Add(this.nudVMax);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximumSize = new System.Drawing.Size(247, 176);
            this.MinimumSize = new System.Drawing.Size(247, 176);
            this.Name = "SetVMax";
            this.Text = "Set VMax";
            ((System.ComponentModel.ISupportInitialize)(this.nudVMax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BarionControls.BarionButton btnCancel;
        private BarionControls.BarionButton btnOk;
        private System.Windows.Forms.NumericUpDown nudVMax;
        private System.Windows.Forms.Label lblChannel;
        private System.Windows.Forms.Label lblHVRange;
        private System.Windows.Forms.ComboBox cmbHVRange;
        private System.Windows.Forms.ComboBox cmbInhibitPolarity;
        private System.Windows.Forms.Label lblInhibitPolarity;
    }
}
