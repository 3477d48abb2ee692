using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace welroNor
{
    partial class CoincidenceTable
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent( )
        {
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle( );
            this .dataGridView1 = new DataGridView( );
            this .MainColumn = new DataGridViewColoredCheckBoxColumn( );
            this .dataGridViewButtonColumn1 = new DataGridViewButtonColumn( );
            ( (System .ComponentModel .ISupportInitialize )( this .dataGridView1 ) ).BeginInit( );
            this .SuspendLayout( );
            // 
            // dataGridView1
            // 
            this .dataGridView1 .AllowUserToAddRows = false;
            this .dataGridView1 .AllowUserToDeleteRows = false;
            this .dataGridView1 .BorderStyle = BorderStyle .None;
            this .dataGridView1 .ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle .Single;
            this .dataGridView1 .ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode .DisableResizing;
            this .dataGridView1 .ColumnHeadersVisible = false;
            this .dataGridView1 .Columns .AddRange( new DataGridViewColumn[ ] {
            this .MainColumn} );
            dataGridViewCellStyle .Alignment = DataGridViewContentAlignment .MiddleCenter;
            dataGridViewCellStyle .BackColor = SystemColors .Window;
            dataGridViewCellStyle .Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle .Regular, GraphicsUnit .Point, ((byte )( 0 )) );
            dataGridViewCellStyle .ForeColor = SystemColors .ControlText;
            dataGridViewCellStyle .SelectionBackColor = SystemColors .Highlight;
            dataGridViewCellStyle .SelectionForeColor = SystemColors .HighlightText;
            dataGridViewCellStyle .WrapMode = DataGridViewTriState .False;
            this .dataGridView1 .DefaultCellStyle = dataGridViewCellStyle;
            this .dataGridView1 .Dock = DockStyle .Fill;
            this .dataGridView1 .GridColor = Color .Black;
            this .dataGridView1 .Location = new Point( 0, 0 );
            this .dataGridView1 .MultiSelect = false;
            this .dataGridView1 .Name = "dataGridView1";
            this .dataGridView1 .ReadOnly = true;
            this .dataGridView1 .RowHeadersVisible = false;
            this .dataGridView1 .RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode .DisableResizing;
            this .dataGridView1 .RowTemplate .ReadOnly = true;
            this .dataGridView1 .RowTemplate .Resizable = DataGridViewTriState .False;
            this .dataGridView1 .Size = new Size( 361, 322 );
            this .dataGridView1 .TabIndex = 0;
            this .dataGridView1 .CellClick += new DataGridViewCellEventHandler( this .dataGridView1_CellClick );
            // 
            // MainColumn
            // 
            this .MainColumn .AutoSizeMode = DataGridViewAutoSizeColumnMode .None;
            this .MainColumn .HeaderText = "Main Column";
            this .MainColumn .Name = "MainColumn";
            this .MainColumn .ReadOnly = true;
            this .MainColumn .Resizable = DataGridViewTriState .False;
            // 
            // dataGridViewButtonColumn1
            // 
            this .dataGridViewButtonColumn1 .FlatStyle = FlatStyle .Flat;
            this .dataGridViewButtonColumn1 .HeaderText = "Main Column";
            this .dataGridViewButtonColumn1 .Name = "dataGridViewButtonColumn1";
            this .dataGridViewButtonColumn1 .Resizable = DataGridViewTriState .True;
            this .dataGridViewButtonColumn1 .SortMode = DataGridViewColumnSortMode .Automatic;
            // 
            // CoincidenceTable
            // 
            this .AutoScaleDimensions = new SizeF( 6F, 13F );
            this .AutoScaleMode = AutoScaleMode .Font;
            this .Controls .Add( this .dataGridView1 );
            this .Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle .Regular, GraphicsUnit .Point, ((byte )( 0 )) );
            this .Name = "CoincidenceTable";
            this .Size = new Size( 361, 322 );
            this .Load += new EventHandler( this .CoincidenceTable_Load );
            ( (System .ComponentModel .ISupportInitialize )( this .dataGridView1 ) ).EndInit( );
            this .ResumeLayout( false );

        }

        #endregion

        private DataGridView dataGridView1;
        private DataGridViewButtonColumn dataGridViewButtonColumn1;
        private DataGridViewColoredCheckBoxColumn MainColumn;
    }
}
