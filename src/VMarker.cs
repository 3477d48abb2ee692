using System;
using System.Linq;
using ZedGraph;
using System.ComponentModel;
using System.Drawing.Design;


namespace welroNor

{
	/// <summary>
	/// A vertical marker line drawn on a graph.
	/// </summary>
	public class VMarker
	{
		/// <summary>
		/// Private fields that store the lower and upper Y extent of this <see cref="VMarker"/>.
		/// Use the public properties <see cref="Min"/> and <see cref="Max"/> to access these values.
		/// </summary>
		private double m_min;
		/// <summary>
		/// The upper Y extent starts at 1 while the lower starts at 0, so a new marker spans Y from
		/// 0 to 1 at X = 0 until its properties are set.
		/// </summary>
		private double m_max=1;
		/// <summary>
		/// Private field that stores the X value for this <see cref="VMarker"/>.
		/// Use the public property <see cref="Value"/> to access this value.
		/// </summary>
		private double m_value;
		/// <summary>
		/// Private field that determines whether or not to show the connecting symbol.
		/// Use the public property <see cref="ShowMarker"/> to access this value.
		/// </summary>
		private bool m_showMarker;
		/// <summary>
		/// Private field that stores the <see cref="Symbol"/> drawn
		/// at the middle of the line.
		/// Use the public property <see cref="Symbol"/> to access this value.
		/// </summary>
		private Symbol m_symbol= new Symbol();
		/// <summary>
		/// Holds the line end points at indexes 0 and 1, plus the midpoint symbol at index 2 only
		/// while ShowMarker is true.
		/// </summary>
		private LineItem m_line;

		/// <summary>
		/// Get/Set the minimum value of the line.
		/// </summary>
		public double Min
		{
			get { return m_min; }
			set
			{
				if ( m_min != value )
				{
					m_min = value;
					this.UpdateLine();
				}
			}
		}

		public double Max
		{
			get { return m_max; }
			set
			{
				if (m_max != value)
				{
					m_max = value;
					this.UpdateLine();
				}
			}
		}

		/// <summary>
		/// Get/Set the value of the line.
		/// </summary>
		public double Value
		{
			get { return m_value; }
			set
			{
				if ( m_value != value )
				{
					m_value = value;
					this.UpdateLine();
				}
			}
		}

		
		/// <summary>
		/// Gets or sets the property that determines whether or not a
		/// symbol is shown at the middle of the line.
		/// </summary>
		/// <seealso cref="Symbol"/>
		[Bindable( true ), DefaultValue( false ), Category( "Appearance" ),
		Description( "Determines whether or not a symbol is drawn where the marker crosses the axis" )]
		public bool ShowMarker
		{
			get { return m_showMarker; }
			set
			{
				if ( m_showMarker != value )
				{
					m_showMarker = value;
					this.UpdateLine();
				}
			}
		}


		/// <summary>
		/// Gets or sets the <see cref="Symbol"/> for the marker.
		/// </summary>
		[Bindable( true ), DefaultValue( null ), Category( "Appearance" ),
		Description( "The Symbol drawn at the point where the line crosses the marker" )]
		public Symbol Symbol
		{
			get { return m_symbol; }
			set
			{
				if ( m_symbol != value )
				{
					m_symbol = value;
					this.UpdateLine();
				}
			}
		}

		public VMarker() 
		{
			// Creates the line at once so that Line is never null after construction.
			UpdateLine();
		}

		/// <summary>
		/// Update the <see cref="LineItem"/> to reflect the current <see cref="VMarker"/> settings
		/// </summary>
		public void UpdateLine()
		{  
			// Every property setter calls this, so the line must be created lazily before any
			// point is written.
			if(m_line==null)
				CreateLine();

			m_line.Points[0].X=m_value;
			m_line.Points[1].X=m_value;

			m_line.Points[0].Y=m_min;
			m_line.Points[1].Y=m_max;

			if ( m_showMarker )
			{
				// Midpoint of the vertical extent, for example Min 2 and Max 6 put the symbol at Y
				// = 4.
				double midMarker=(m_max+m_min)/2;
				// Adds the third point the first time the symbol is shown and reuses it
				// afterwards, so toggling never stacks extra points.
				if(m_line.Points.Count <= 2)
					m_line.AddPoint( m_value, midMarker );
				else
				{
					m_line.Points[2].X = m_value;
					m_line.Points[2].Y = midMarker;
				}
				// The line shares the same Symbol instance held by this marker, so later changes
				// to that instance show on the line.
				m_line.Symbol = m_symbol;
			}
			else
			{
				// Removing point 2 restores the two-point line and keeps Points.Count at two while
				// the symbol is hidden.
				if(m_line.Points.Count > 2)
					m_line.RemovePoint( 2 );
				// The line gets its own Symbol before the type is blanked, so the marker's own
				// Symbol instance keeps its type.
				m_line.Symbol = new Symbol();
				m_line.Symbol.Type = SymbolType.None;
			}
		}

		private void CreateLine()
		{
			if(m_line==null)
			{
				// An empty label is used here.
				m_line=new LineItem("");
				// Point order matters: index 0 is the lower end and index 1 the upper end, as
				// UpdateLine expects.
				m_line.AddPoint(m_value,m_min);
				m_line.AddPoint(m_value,m_max);
			}
		}

		public LineItem Line
		{
			get { return m_line; }
		}
	}
}
