using System; using System.Linq; using System.Threading; using System.Diagnostics; using welroNor.Util; using Xunit; using Xunit.Abstractions;
namespace welroNor.Tests {
public class Diag { ITestOutputHelper o; public Diag(ITestOutputHelper o){this.o=o;}
 [Fact] public void Shot() { var ui = Ui.Instance; ui.Clear(); ui.Open(Files.N42());
  var pane = Ui.Field<ZedGraph.GraphPane>(typeof(Histogram), "gpane");
  ui.Run(() => { foreach (var c in pane.CurveList) o.WriteLine(c.GetType().Name + " " + c.Points.Count + " " + c.IsVisible); var h = welroNorMain.MainF; o.WriteLine("H vis " + h.Visible + " bounds " + h.Bounds + " parent " + (h.Parent==null?"null":h.Parent.GetType().Name + " " + h.Parent.Bounds + " " + h.Parent.Visible) + " ds " + h.DockState + " hidden " + h.IsHidden + " toplevel " + h.TopLevel + " mdiparent " + (h.MdiParent!=null)); foreach (System.Windows.Forms.Control c in h.Controls) o.WriteLine(" child " + c.GetType().Name + " " + c.Bounds + " " + c.Visible); o.WriteLine("vis " + Mc2Settings.ActiveSpectrum.visible + " prevent " + ui.Main.GetZedGraphPreventRefresh() + " " + Histogram.spectrumObjects.Count); });
  Thread.Sleep(3000); Process.Start("import", "-window root /tmp/shot2.png").WaitForExit(); } } }
