/*
 * Swallows every mouse-wheel message before it is dispatched and lets all other messages through.
 */
using System;
using System.Windows.Forms;

namespace welroNor
{
    public class SpectroscopyMessageFilter : IMessageFilter
    {

        public bool PreFilterMessage(ref Message m)
        {
            const Int32 WM_MOUSEWHEEL = 0x020A;

            if (m.Msg == WM_MOUSEWHEEL)
            {
                // Returning true tells Windows Forms the message is handled, so no control
                // receives the wheel event.
                return true;
            }
            return false;
        }
    }
}
