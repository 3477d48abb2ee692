/*
 * Draws a crosshair cursor on a ZedGraph pane. The item itself is a vertical line at the cursor's
 * x, a second line item is a horizontal line at its y, and a third holds one symbol where they
 * cross. Setting a position rebuilds all three point lists and raises PositionChanged. Each Draw
 * first stretches both lines across the pane's current axis ranges, then draws the vertical line,
 * the horizontal line and the marker, in that order.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ZedGraph;
using System.Runtime.Serialization;
using System;
namespace welroNor {
    [Serializable]
    public class SignalInspectorCursor : ZedGraph.LineItem, ICloneable, ISerializable{
        public event System.EventHandler PositionChanged;
        protected ZedGraph.LineItem _hline;
        protected ZedGraph.LineItem _marker;
        protected ZedGraph.PointPair _position;
        public SignalInspectorCursor(string label) : base(label) {
            _hline = new ZedGraph.LineItem("h_"+label);
            _marker = new ZedGraph.LineItem("m_" + label);
        }
        /// <summary>
        /// Rebuilds only when the coordinates differ or a point list lacks its expected count (2,
        /// 2, 1). So calling SetPosition(2, 5) twice raises PositionChanged once.
        /// </summary>
        void _setPosition(double x, double y) {
            if (_position == null) {
                _position = new ZedGraph.PointPair();
            }
            if (_position.X != x || _position.Y != y || _points.Count != 2 || _hline.Points.Count != 2 || _marker.Points.Count != 1) {
                _position.X = x;
                _position.Y = y;
                Clear();
                // The 0 and 1 ends are placeholders: Draw overwrites them with the Y axis range,
                // as it does the X ends of the horizontal line.
                base.AddPoint(x, 0);
                base.AddPoint(x, 1);
                _hline.Clear();
                _hline.AddPoint(0, y);
                _hline.AddPoint(1, y);
                _marker.Clear();
                _marker.AddPoint(x, y);
                if(PositionChanged != null)
                    PositionChanged(this, new EventArgs()); 
            }
        }
        public SignalInspectorCursor(string label, double x, double y, Color color, SymbolType symbolType, float lineWidth, float simbolSize) : 
            base(label, null, color, SymbolType.None, lineWidth) {
            _hline = new ZedGraph.LineItem("h_" + label, null, color, SymbolType.None, lineWidth);
            // The line is transparent with zero width, so only the filled symbol of the marker
            // shows.
            _marker = new ZedGraph.LineItem("m_" + label, null, Color.Transparent, symbolType, 0.0f);
            _marker.Symbol.Fill = new ZedGraph.Fill(color);
            _marker.Symbol.Size = simbolSize;
            _setPosition(x, y);
        }
        public SignalInspectorCursor(string label, double x, double y, Color color, SymbolType symbolType) :this(label, x, y, color, symbolType, 1, 3) { }
        /// <summary>
        /// The copy gets its own position object rather than sharing the source's.
        /// </summary>
        public SignalInspectorCursor(SignalInspectorCursor rhs) : base(rhs) {
            _hline = new ZedGraph.LineItem(rhs._hline);
            _marker = new ZedGraph.LineItem(rhs._marker);
            if (rhs._position != null)
                _setPosition(rhs._position.X, rhs._position.Y);
        }

        public override void Draw(Graphics g, GraphPane pane, int pos, float scaleFactor) {
            if (_isVisible) {
                _points[0].Y = pane.YAxis.Scale.Min;
                _points[1].Y = pane.YAxis.Scale.Max;
                _hline.Points[0].X = pane.XAxis.Scale.Min;
                _hline.Points[1].X = pane.XAxis.Scale.Max;

                base.Draw(g, pane, pos, scaleFactor);
                _hline.Draw(g, pane, pos, scaleFactor);
                _marker.Draw(g, pane, pos, scaleFactor);
            }
        }
        /// <summary>
        /// Dash and style settings go to both lines; the marker keeps its own.
        /// </summary>
        public new float DashOn { get { return base.Line.DashOn; } set { base.Line.DashOn = value; _hline.Line.DashOn = value; } }
        public new float DashOff { get { return base.Line.DashOff; } set { base.Line.DashOff = value; _hline.Line.DashOff = value; ; } }
        public new DashStyle Style { get { return base.Line.Style; } set { base.Line.Style = value; _hline.Line.Style = value; } }
        /// <summary>
        /// Hides the base AddPoint with an empty body, so callers cannot add points. Only
        /// _setPosition adds them, through base.AddPoint.
        /// </summary>
        new public void AddPoint(double x, double y) {

        }
        public double GetPositionX() {
            return _position.X;
        }
        public double GetPositionY() {
            return _position.Y;
        }
        public void SetPosition(double x, double y) {
            _setPosition(x, y);
        }
    }
}
