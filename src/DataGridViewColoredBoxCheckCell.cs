/*
 * Makes a DataGridView column whose text cells act as colored toggle boxes. The column builds a
 * cell template whose color has alpha 125, and the grid clones that template into each cell. On
 * every paint, a cell sets its text to the marker or to empty. It then fills a tinted rectangle
 * over the cell when it is checked or disabled. A cell can't be checked while it is disabled.
 */
using System.Drawing;
using System.Windows.Forms;

namespace welroNor
{
	///////////////////////////////////////////////////////////////////////////////////////////
	// COLUMN //
	/////////////////////////////////////////////////////////////////////////////////////////
	public class DataGridViewColoredCheckBoxColumn : DataGridViewTextBoxColumn
	{

		public Color CheckedColor = Color.Orange;

		private void CommonConstructor(Color C)
		{
			CheckedColor = C;
			DataGridViewColoredCheckBoxCell D = new DataGridViewColoredCheckBoxCell();
			// Alpha 125 of 255 keeps the fill drawn over the cell text in Paint partly
			// see-through.
			D.Color = Color.FromArgb(125, CheckedColor);
			Resizable = DataGridViewTriState.False;
			CellTemplate = D;
		}


		public DataGridViewColoredCheckBoxColumn() : base()
		{ 
			CommonConstructor(CheckedColor);
		}


		public DataGridViewColoredCheckBoxColumn(Color C) : base()
		{
			CommonConstructor(C);
		}


	}


	///////////////////////////////////////////////////////////////////////////////////////////
	// CELL //
	/////////////////////////////////////////////////////////////////////////////////////////
	public class DataGridViewColoredCheckBoxCell : DataGridViewTextBoxCell
	{

		public bool m_Enabled = true;
		public bool Enabled
		{
			get => m_Enabled;
			set
			{
				if (m_Enabled != value)
				{
					m_Enabled = value;
					// Disabling clears Checked, and re-enabling leaves it false.
					Checked = (Checked & Enabled);
					DataGridView.InvalidateCell(this);
				}
			}
		}



		readonly private Color DefaultDisabledColor = Color.FromArgb(125, Color.LightGray);


		public bool AlwaysShowMarker
		{
			get;
			set;
		}

		public char Marker
		{
			get;
			set;
		}

		public const char DefaultMarker = 'X';


		bool m_Checked;
		public bool Checked
		{
			get => m_Checked;
			set
			{
				// Anding with Enabled blocks checking a disabled cell; the redraw runs only once
				// both indices are non-negative, so the cell belongs to a grid.
				m_Checked = value & Enabled;
				if ((ColumnIndex >= 0) & (RowIndex >= 0))
					DataGridView.InvalidateCell(ColumnIndex, RowIndex);
			}
		}


		Color m_Color;
		public Color Color
		{
			get => m_Color;
			set => m_Color = value;
		}


		Color m_DisabledColor; 
		public Color DisabledColor
		{
			get => m_DisabledColor;
			set => m_DisabledColor = value;
		}


		Padding internalBorder = new Padding(0);
		public Padding ColorPadding
		{
			get => internalBorder;
			set => internalBorder = value;
		}


		private void UpdateValue()
		{
			string V;
			// Row 0 and column 0 always show the marker; elsewhere, an unchecked cell with
			// AlwaysShowMarker false shows empty text.
			if (AlwaysShowMarker | (RowIndex == 0) | (ColumnIndex == 0) | Checked)
				V = Marker.ToString();
			else
				V = "";
			Value = V;
		}

		private void CommonCostructor(Color col)
		{
			Color = col;
			DisabledColor = Color.LightGray;
			Checked = false;
			Marker = DefaultMarker;
			AlwaysShowMarker = false;
		}


		public DataGridViewColoredCheckBoxCell() :
			base()
		{
			// With Color.Empty, Paint draws no fill while the cell is enabled.
			CommonCostructor(Color.Empty);
		}


		public DataGridViewColoredCheckBoxCell(Color col) :
			base()
		{
			CommonCostructor(col);
		}


		public override object Clone()
		{
			DataGridViewColoredCheckBoxCell C = (DataGridViewColoredCheckBoxCell)base.Clone();
			C.Color = Color;
			// The copy gets the translucent light gray default, not this cell's DisabledColor.
			C.DisabledColor = DefaultDisabledColor;
			C.ColorPadding = ColorPadding;
			return C;
		}



		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{


			// Value is recomputed on each paint, so the stored text follows Checked and the marker
			// settings.
			UpdateValue();
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);


			Color col = Enabled ? m_Color : m_DisabledColor;


			if (col != Color.Empty)
			{
				// Disabled cells get filled even when unchecked.
				if ((Checked) || (!Enabled))
				{

					// If the padding pushes the start past the right edge, the fill starts at the
					// cell's left edge.
					int x = cellBounds.Left + OwningColumn.DefaultCellStyle.Padding.Left + internalBorder.Left;
					if (x > cellBounds.Right)
						x = cellBounds.Left;

					int y = cellBounds.Top + OwningColumn.DefaultCellStyle.Padding.Top + internalBorder.Top;
					if (y > cellBounds.Bottom)
						y = cellBounds.Top;

					// For example, a 40-pixel cell with right padding 2 and internal borders 1 and
					// 1 gives 40-4-1-1-1 = 33; negative results are clamped to 0.
					int width = cellBounds.Width - 2 * OwningColumn.DefaultCellStyle.Padding.Right -
								internalBorder.Left - internalBorder.Right - 1;

					if (width < 0)
						width = 0;
					int height = cellBounds.Height - 2 * OwningColumn.DefaultCellStyle.Padding.Bottom -
								internalBorder.Top - internalBorder.Bottom - 1;
					if (height < 0)
						height = 0;
					Brush B = new SolidBrush(col);
					graphics.FillRectangle(B, x, y, width, height);

				}
			}





		}
	}
}
