/*
 * Two Windows Forms message filters. MessageFilter returns false, so every message goes through.
 * MyFilter, once added to the message loop, shows a box on each left-button press and swallows
 * that message.
 */
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace WindowsAssitant
{
    public class MessageFilter : IMessageFilter
    {
        public bool PreFilterMessage(ref Message m)
        {
            return false;
        }
    }

    class MyFilter : IMessageFilter
    {
        public bool PreFilterMessage(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == 0x0201) //WM_LBUTTONDOWN = 0x0201,
            {
                MessageBox.Show("LEFT MOUSE DOWN!!!!");
                return true;//returning true here actually stops the message from being dispatched.
            }
            else
                return false;
        }
    }

}
