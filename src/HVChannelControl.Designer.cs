namespace welroNor
{
  using System.ComponentModel;

  partial class HVChannelControl : System.Windows.Forms.UserControl
  {
    private IContainer components = null;

    /// <summary>
    /// Pulire le risorse in uso.
    /// </summary>
    /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Codice generato da Progettazione componenti

    /// <summary>
    /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
    /// il contenuto del metodo con l'editor di codice.
    /// </summary>
    private void InitializeComponent()
    {
      this.lblSTATUS = new System.Windows.Forms.Label();
      this.lblIMON = new System.Windows.Forms.Label();
      this.lblVMON = new System.Windows.Forms.Label();
      this.nudRamp = new System.Windows.Forms.NumericUpDown();
      this.nudVSET = new System.Windows.Forms.NumericUpDown();
      this.btnCHN = new BarionControls.BarionButton();
      this.lblPOLARITY = new System.Windows.Forms.Label();
      this.lblCHN = new System.Windows.Forms.Label();
      this.pibPWR = new System.Windows.Forms.PictureBox();
      this.cmbChannelRange = new System.Windows.Forms.ComboBox();
      this.cmbInhibitPolarity = new System.Windows.Forms.ComboBox();
      ((System.ComponentModel.ISupportInitialize)(this.nudRamp)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudVSET)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pibPWR)).BeginInit();
      this.SuspendLayout();
      // 
      // lblSTATUS
      // 
      this.lblSTATUS.Location = new System.Drawing.Point(673, 3);
      this.lblSTATUS.Name = "lblSTATUS";
      this.lblSTATUS.Size = new System.Drawing.Size(114, 20);
      this.lblSTATUS.TabIndex = 23;
      this.lblSTATUS.Text = "MaxV Protection";
      this.lblSTATUS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblIMON
      // 
      this.lblIMON.Location = new System.Drawing.Point(621, 3);
      this.lblIMON.Name = "lblIMON";
      this.lblIMON.Size = new System.Drawing.Size(55, 20);
      this.lblIMON.TabIndex = 22;
      this.lblIMON.Text = "000.00";
      this.lblIMON.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblVMON
      // 
      this.lblVMON.Location = new System.Drawing.Point(560, 3);
      this.lblVMON.Name = "lblVMON";
      this.lblVMON.Size = new System.Drawing.Size(55, 20);
      this.lblVMON.TabIndex = 21;
      this.lblVMON.Text = "0000.0";
      this.lblVMON.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // nudRamp
      // 
      this.nudRamp.Location = new System.Drawing.Point(485, 3);
      this.nudRamp.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
      this.nudRamp.Name = "nudRamp";
      this.nudRamp.Size = new System.Drawing.Size(69, 20);
      this.nudRamp.TabIndex = 20;
      // 
      // nudVSET
      // 
      this.nudVSET.DecimalPlaces = 1;
      this.nudVSET.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
      this.nudVSET.Location = new System.Drawing.Point(425, 3);
      this.nudVSET.Maximum = new decimal(new int[] {
            5100,
            0,
            0,
            0});
      this.nudVSET.Name = "nudVSET";
      this.nudVSET.Size = new System.Drawing.Size(54, 20);
      this.nudVSET.TabIndex = 16;
      // 
      // btnCHN
      // 
      this.btnCHN.barionColor1 = System.Drawing.Color.Transparent;
      this.btnCHN.barionColor2 = System.Drawing.Color.Transparent;
      this.btnCHN.barionTransparent1 = 50;
      this.btnCHN.barionTransparent2 = 50;
      this.btnCHN.Font = new System.Drawing.Font("Arial", 7F);
      this.btnCHN.Location = new System.Drawing.Point(168, 3);
      this.btnCHN.Name = "btnCHN";
      this.btnCHN.Size = new System.Drawing.Size(49, 20);
      this.btnCHN.TabIndex = 14;
      this.btnCHN.Text = "OFF";
      this.btnCHN.UseVisualStyleBackColor = true;
      // 
      // lblPOLARITY
      // 
      this.lblPOLARITY.Location = new System.Drawing.Point(127, 3);
      this.lblPOLARITY.Name = "lblPOLARITY";
      this.lblPOLARITY.Size = new System.Drawing.Size(35, 20);
      this.lblPOLARITY.TabIndex = 13;
      this.lblPOLARITY.Text = "POL";
      this.lblPOLARITY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblCHN
      // 
      this.lblCHN.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblCHN.ForeColor = System.Drawing.Color.SaddleBrown;
      this.lblCHN.Location = new System.Drawing.Point(3, 3);
      this.lblCHN.Name = "lblCHN";
      this.lblCHN.Size = new System.Drawing.Size(118, 20);
      this.lblCHN.TabIndex = 12;
      this.lblCHN.Text = "DT57XX_XXX HVN";
      this.lblCHN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // pibPWR
      // 
      this.pibPWR.BackColor = System.Drawing.Color.Transparent;
      this.pibPWR.Image = global::welroNor.Properties.Resources.HV_LED_OFF;
      this.pibPWR.Location = new System.Drawing.Point(223, 3);
      this.pibPWR.Name = "pibPWR";
      this.pibPWR.Size = new System.Drawing.Size(20, 20);
      this.pibPWR.TabIndex = 15;
      this.pibPWR.TabStop = false;
      // 
      // cmbChannelRange
      // 
      this.cmbChannelRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbChannelRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.cmbChannelRange.FormattingEnabled = true;
      this.cmbChannelRange.Location = new System.Drawing.Point(249, 3);
      this.cmbChannelRange.Name = "cmbChannelRange";
      this.cmbChannelRange.Size = new System.Drawing.Size(98, 21);
      this.cmbChannelRange.TabIndex = 24;
      // 
      // cmbInhibitPolarity
      // 
      this.cmbInhibitPolarity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbInhibitPolarity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.cmbInhibitPolarity.FormattingEnabled = true;
      this.cmbInhibitPolarity.Location = new System.Drawing.Point(353, 3);
      this.cmbInhibitPolarity.Name = "cmbInhibitPolarity";
      this.cmbInhibitPolarity.Size = new System.Drawing.Size(66, 21);
      this.cmbInhibitPolarity.TabIndex = 25;
      // 
      // HVChannelControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cmbInhibitPolarity);
      this.Controls.Add(this.cmbChannelRange);
      this.Controls.Add(this.lblSTATUS);
      this.Controls.Add(this.lblIMON);
      this.Controls.Add(this.lblVMON);
      this.Controls.Add(this.nudRamp);
      this.Controls.Add(this.nudVSET);
      this.Controls.Add(this.pibPWR);
      this.Controls.Add(this.btnCHN);
      this.Controls.Add(this.lblPOLARITY);
      this.Controls.Add(this.lblCHN);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "HVChannelControl";
      this.Size = new System.Drawing.Size(792, 28);
      ((System.ComponentModel.ISupportInitialize)(this.nudRamp)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudVSET)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pibPWR)).EndInit();
      this.ResumeLayout(false);

    }
    System.Windows.Forms.Label lblSTATUS;
    System.Windows.Forms.Label lblIMON;
    System.Windows.Forms.Label lblVMON;
    System.Windows.Forms.NumericUpDown nudRamp;
    System.Windows.Forms.NumericUpDown nudVSET;
    System.Windows.Forms.PictureBox pibPWR;
    BarionControls.BarionButton btnCHN;
    System.Windows.Forms.Label lblPOLARITY;
    System.Windows.Forms.Label lblCHN;
    System.Windows.Forms.ComboBox cmbChannelRange;
    System.Windows.Forms.ComboBox cmbInhibitPolarity;


    #endregion
  }
}
