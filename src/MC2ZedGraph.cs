using System.Windows.Forms;
using ZedGraph;

namespace welroNor
{
    /// <summary>
    /// ZedGraph control that can hold back its redraws while a caller updates many curves at once.
    /// </summary>
    public class MC2ZedGraph : ZedGraphControl
    {
        /// <summary>
        /// While true the control does not repaint; the next paint after it is cleared shows the result.
        /// </summary>
        public bool PreventRefresh { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!PreventRefresh)
                base.OnPaint(e);
        }

        public override void Refresh()
        {
            if (!PreventRefresh)
                base.Refresh();
        }
    }
}
