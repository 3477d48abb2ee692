using System.Collections;
using ZedGraph;

namespace welroNor
{
    /// <summary>
    /// Holds the regrouped spectrum; a new instance starts with factor 1, which reads as not
    /// rebinned, and empty lists.
    /// </summary>
    public class Rebin
    {
        public Hashtable histogramRebinnedEnergies { get; set; } //key: contador inicial del grupo; valor: energia de ese contador (en realidad la posicion del grupo pero no tiene valor fisico)
        public int rebinFactor { get; set; } //multiplicidad de la reagrupacion
        /// <summary>
        /// Only a factor of exactly 1 counts as not rebinned.
        /// </summary>
        public bool isRebinned { get { return rebinFactor == 1 ? false : true; } }
        public PointPairList spectrumRebin { get; set; }

        private void Rebin_common()
        {
            histogramRebinnedEnergies = new Hashtable();
            spectrumRebin = new PointPairList();
            rebinFactor = 1;
        }
        public Rebin()
        {
            Rebin_common();
        }
    }
}
