using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace welroNor
{
    partial class ConfigureBackGround
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
                components .Dispose( );
            base .Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent( )
        {
            this .label1 = new Label( );
            this .nudLLD = new NumericUpDown( );
            this .nudULD = new NumericUpDown( );
            this .label2 = new Label( );
            this .nudniters = new NumericUpDown( );
            this .label3 = new Label( );
            this .btnApply = new Button( );
            this .btnCancel = new Button( );
            this .btnOk = new Button( );
            ( (System .ComponentModel .ISupportInitialize )( this .nudLLD ) ).BeginInit( );
            ( (System .ComponentModel .ISupportInitialize )( this .nudULD ) ).BeginInit( );
            ( (System .ComponentModel .ISupportInitialize )( this .nudniters ) ).BeginInit( );
            this .SuspendLayout( );
            // 
            // label1
            // 
            this .label1 .AutoSize = true;
            this .label1 .Location = new Point( 12, 16 );
            this .label1 .Name = "label1";
            this .label1 .Size = new Size( 27, 13 );
            this .label1 .TabIndex = 0;
            this .label1 .Text = "LLD";
            // 
            // nudLLD
            // 
            this .nudLLD .Location = new Point( 45, 14 );
            this .nudLLD .Maximum = new decimal( new int[ ] {
            16383,
            0,
            0,
            0} );
            this .nudLLD .Minimum = new decimal( new int[ ] {
            1,
            0,
            0,
            0} );
            this .nudLLD .Name = "nudLLD";
            this .nudLLD .Size = new Size( 61, 20 );
            this .nudLLD .TabIndex = 1;
            this .nudLLD .Value = new decimal( new int[ ] {
            1638,
            0,
            0,
            0} );
            this .nudLLD .ValueChanged += new EventHandler( this .nudGeneral_ValueChanged );
            // 
            // nudULD
            // 
            this .nudULD .Location = new Point( 158, 14 );
            this .nudULD .Maximum = new decimal( new int[ ] {
            16383,
            0,
            0,
            0} );
            this .nudULD .Name = "nudULD";
            this .nudULD .Size = new Size( 61, 20 );
            this .nudULD .TabIndex = 3;
            this .nudULD .Value = new decimal( new int[ ] {
            14745,
            0,
            0,
            0} );
            this .nudULD .ValueChanged += new EventHandler( this .nudGeneral_ValueChanged );
            // 
            // label2
            // 
            this .label2 .AutoSize = true;
            this .label2 .Location = new Point( 125, 16 );
            this .label2 .Name = "label2";
            this .label2 .Size = new Size( 29, 13 );
            this .label2 .TabIndex = 2;
            this .label2 .Text = "ULD";
            // 
            // nudniters
            // 
            this .nudniters .Location = new Point( 267, 14 );
            this .nudniters .Maximum = new decimal( new int[ ] {
            1000,
            0,
            0,
            0} );
            this .nudniters .Minimum = new decimal( new int[ ] {
            1,
            0,
            0,
            0} );
            this .nudniters .Name = "nudniters";
            this .nudniters .Size = new Size( 61, 20 );
            this .nudniters .TabIndex = 5;
            this .nudniters .Value = new decimal( new int[ ] {
            1,
            0,
            0,
            0} );
            this .nudniters .ValueChanged += new EventHandler( this .nudGeneral_ValueChanged );
            // 
            // label3
            // 
            this .label3 .AutoSize = true;
            this .label3 .Location = new Point( 234, 16 );
            this .label3 .Name = "label3";
            this .label3 .Size = new Size( 32, 13 );
            this .label3 .TabIndex = 4;
            this .label3 .Text = "niters";
            // 
            // btnApply
            // 
            this .btnApply .Location = new Point( 147, 43 );
            this .btnApply .Name = "btnApply";
            this .btnApply .Size = new Size( 63, 23 );
            this .btnApply .TabIndex = 6;
            this .btnApply .Text = "Apply";
            this .btnApply .UseVisualStyleBackColor = true;
            this .btnApply .Click += new EventHandler( this .btnApply_Click );
            // 
            // btnCancel
            // 
            this .btnCancel .Location = new Point( 243, 43 );
            this .btnCancel .Name = "btnCancel";
            this .btnCancel .Size = new Size( 63, 23 );
            this .btnCancel .TabIndex = 7;
            this .btnCancel .Text = "Cancel";
            this .btnCancel .UseVisualStyleBackColor = true;
            this .btnCancel .Click += new EventHandler( this .btnCancel_Click );
            // 
            // btnOk
            // 
            this .btnOk .Location = new Point( 51, 43 );
            this .btnOk .Name = "btnOk";
            this .btnOk .Size = new Size( 63, 23 );
            this .btnOk .TabIndex = 8;
            this .btnOk .Text = "Ok";
            this .btnOk .UseVisualStyleBackColor = true;
            this .btnOk .Click += new EventHandler( this .btnOk_Click );
            // 
            // ConfigureBackGround
            // 
            this .AutoScaleDimensions = new SizeF( 6F, 13F );
            this .AutoScaleMode = AutoScaleMode .Font;
            this .BackColor = Color .WhiteSmoke;
            this .ClientSize = new Size( 356, 72 );
            this .Controls .Add( this .btnOk );
            this .Controls .Add( this .btnCancel );
            this .Controls .Add( this .btnApply );
            this .Controls .Add( this .nudniters );
            this .Controls .Add( this .label3 );
            this .Controls .Add( this .nudULD );
            this .Controls .Add( this .label2 );
            this .Controls .Add( this .nudLLD );
            this .Controls .Add( this .label1 );
            this .Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle .Regular, GraphicsUnit .Point, ((byte )( 0 )) );
            this .FormBorderStyle = FormBorderStyle .FixedSingle;
            this .MaximizeBox = false;
            this .Name = "ConfigureBackGround";
            this .Text = "Configure BackGround";
            this .FormClosing += new FormClosingEventHandler( this .ConfigureBackGround_FormClosing );
            this .Load += new EventHandler( this .ConfigureBackGround_Load );
            ( (System .ComponentModel .ISupportInitialize )( this .nudLLD ) ).EndInit( );
            ( (System .ComponentModel .ISupportInitialize )( this .nudULD ) ).EndInit( );
            ( (System .ComponentModel .ISupportInitialize )( this .nudniters ) ).EndInit( );
            this .ResumeLayout( false );
            this .PerformLayout( );

        }

        #endregion

        private Label label1;
        private NumericUpDown nudLLD;
        private NumericUpDown nudULD;
        private Label label2;
        private NumericUpDown nudniters;
        private Label label3;
        private Button btnApply;
        private Button btnCancel;
        private Button btnOk;
    }
}
