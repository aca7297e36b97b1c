using System;
using System.Drawing;
using System.Windows.Forms;
using DigitalClock;

namespace Example
{
    /// <summary>
    /// Shows one Clock on a form, set up as a form's designer code would do it.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form();
            form.Text = "Digital Clock";
            form.ClientSize = new Size(495, 139);

            Clock clock = new Clock();
            clock.Location = new Point(12, 12);
            clock.Size = new Size(471, 115);
            clock.TimeMode = Mode.American;
            clock.ShowAMPM = true;
            clock.Colon1Blinking = true;
            form.Controls.Add(clock);

            Application.Run(form);
        }
    }
}
