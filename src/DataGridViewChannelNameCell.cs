using System.Windows.Forms;

namespace welroNor
{
    public class DataGridViewChannelNameCell : DataGridViewTextBoxCell
    {
        // the normal Value is a string. However the field to be displayed should be a channel object.
        Channel channel;
        /// <summary>
        /// This hides the base Value, so code that reads it through a DataGridViewCell reference
        /// gets the display string, not the channel.
        /// </summary>
        public new object Value
        {
            get
            {
                return channel;
            }
            set
            {
                // The cast throws for any non-Channel value; null clears the text.
                channel = (Channel)value;
                if (channel != null)
                    base.Value = "Channel " + channel.boardChNum;
                else
                    base.Value = "";
            }
        }

        public DataGridViewChannelNameCell()
            :base()
        {
           
        }
    }
}
