using System;
using System.Drawing;
using System.Windows.Forms;

namespace DigitalClock
{
    /// <summary>
    /// The floating box that shows the date of the displayed time zone beside the cursor.
    /// </summary>
    class ToolTip : Label
    {
        public ToolTip()
        {
            AutoSize = true;
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = SystemColors.Info;
            ForeColor = SystemColors.InfoText;
        }

        public void setString(DateTime date)
        {
            Text = date.ToShortDateString();
        }
    }
}
