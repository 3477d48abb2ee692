/*
 * Base control for connection-setting panels. Subclasses override the connection type, the
 * validity flag and GetConnectionParameters, and call OnParameterChanged to raise ParameterChanged
 * for listeners.
 */
using System;
using System.Windows.Forms;

namespace welroNor
{
    public class IConnectionPanel : UserControl
    {
        public virtual CAENDPP_ConnectionType ConnectionType { get; set; }

        public virtual bool ConnectionParametersValid { get; }

        public virtual CAENDPP_ConnectionParams_t GetConnectionParameters()
        {
            // Base version returns a default-initialized parameter struct.
            return new CAENDPP_ConnectionParams_t();
        }

        public event EventHandler ParameterChanged;
        protected void OnParameterChanged()
        {
            if (ParameterChanged != null)
            {
                ParameterChanged(this, new EventArgs());
            }
        }
    }
}
