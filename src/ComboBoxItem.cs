/*
 * Pairs shown text with any value; ToString returns Text for display.
 */
using System.Windows.Forms;

namespace welroNor
{
    public class ComboboxItem
    {
        public string Text { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
