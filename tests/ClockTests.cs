/*
 * Each test builds a Clock on a real, shown form and pumps the message loop so the clock's timer
 * ticks and paints happen on the test thread. It then reads private indicator fields through
 * reflection and compares them with strings built from the system clock. Readings that can
 * straddle a second, minute or hour go through a retry helper. The other zone's hour is set with
 * an offset computed from the current UTC hour. Tests move the real cursor and copy pixels from
 * the screen, so the assembly attribute makes them run one at a time.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DigitalClock.Indicator;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DigitalClock.Tests
{
    /// <summary>
    /// Each test puts a Clock on a shown form, as a program does, and reads what its indicators
    /// show. The other zone's hour is driven through HoursOffset, so no test waits for the clock.
    /// </summary>
    public class ClockTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so each test gets a fresh form,
        /// which Dispose closes afterwards.
        /// </summary>
        private readonly Form form = new Form { ClientSize = new Size(495, 139) };

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// setUp runs before the clock is added and shown, so properties are set before the control
        /// is on screen, as designer code does. The 100 ms pump then lets the clock handle its
        /// first messages before anything is read.
        /// </summary>
        private Clock Show(Action<Clock> setUp)
        {
            Clock clock = new Clock();
            clock.Location = new Point(12, 12);
            clock.Size = new Size(471, 115);
            setUp(clock);
            form.Controls.Add(clock);
            form.Show();
            Pump(100);
            return clock;
        }

        /// <summary>
        /// Application.DoEvents handles queued window messages, including Windows Forms timer
        /// ticks. Without it, nothing would tick or repaint while a test waits on this thread.
        /// </summary>
        private static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        internal static T Get<T>(object owner, string field)
        {
            // Only private instance fields declared on the object's own runtime type are found. A
            // wrong name makes GetField return null, and the call then fails with a
            // NullReferenceException.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static Element E(Clock clock, string name)
        {
            return Get<Element>(clock, name);
        }

        /// <summary>The hour digits and the A/P sign when it is shown, e.g. " 1P".</summary>
        private static string Hour(Clock clock)
        {
            // With element1 ' ', element2 '1' and a visible sign 'P', the result is " 1P". In
            // European mode the sign is hidden and only two characters come back.
            string s = "" + E(clock, "element1").Sign + E(clock, "element2").Sign;
            return E(clock, "elementAP").Visible ? s + E(clock, "elementAP").Sign : s;
        }

        /// <summary>All that the clock shows, e.g. " 9:05:07 A".</summary>
        private static string Shown(Clock clock)
        {
            string s = "" + E(clock, "element1").Sign + E(clock, "element2").Sign + ":" +
                E(clock, "element3").Sign + E(clock, "element4").Sign;
            // The seconds pair appears only while element5 is visible, so the string follows
            // ShowSeconds.
            if (E(clock, "element5").Visible)
                s += ":" + E(clock, "element5").Sign + E(clock, "element6").Sign;
            return E(clock, "elementAP").Visible ? s + " " + E(clock, "elementAP").Sign : s;
        }

        /// <summary>
        /// Runs act between two readings of expected and retries until both agree, so a second,
        /// minute or hour turning over in between cannot make the test fail.
        /// </summary>
        private static void AssertStable(Func<string> expected, Func<string> act)
        {
            // If before equals after, act ran inside one unchanged reading and the comparison is
            // fair. After the sixth try (i == 5), the assertion runs anyway, so the loop always
            // ends.
            for (int i = 0; ; i++)
            {
                string before = expected();
                string actual = act();
                string after = expected();
                if (before == after || i == 5)
                {
                    Assert.Equal(after, actual);
                    return;
                }
            }
        }

        /// <summary>The HoursOffset that makes the other zone's hour equal hour, in -14 to 12.</summary>
        private static int OffsetFor(int hour)
        {
            // C#'s % keeps the dividend's sign, so 24 is added before the second %. For hour 0 at
            // 13 UTC: (0 - 13) % 24 = -13, then +24 gives 11, and 11 is the offset. For hour 23 at
            // 2 UTC, d is 21, and that becomes -3.
            int d = ((hour - DateTime.UtcNow.Hour) % 24 + 24) % 24;
            return d > 12 ? d - 24 : d;
        }

        /// <summary>Sets the other zone's hour, again if the UTC hour turned over meanwhile.</summary>
        private static string ShowZoneHour(Clock clock, int hour)
        {
            // If the UTC hour turns over between computing the offset and setting it, the loop
            // sets it again.
            int offset;
            do
            {
                offset = OffsetFor(hour);
                clock.HoursOffset = offset;
            } while (offset != OffsetFor(hour));
            // The hour is read right after the setter with no pumping, so the test relies on the
            // setter redrawing the digits at once.
            return Hour(clock);
        }

        private static string Format(DateTime t, bool american)
        {
            // In American mode, hours 0 and 12 become 12, and 13 becomes 1. In European mode the
            // hour stays 0 to 23.
            int h = american && t.Hour % 12 == 0 ? 12 : american ? t.Hour % 12 : t.Hour;
            // Hours under 10 get a leading space, matching a blank first indicator: 9:05:07
            // becomes " 9:05:07".
            string s = (h < 10 ? " " + h : "" + h) + t.ToString(":mm:ss");
            return american ? s + (t.Hour < 12 ? " A" : " P") : s;
        }

        [Fact]
        public void ShowsTheCurrentLocalTime()
        {
            Clock clock = Show(c => { });
            // No properties are set, so the test expects a new clock to show local time in
            // American mode with seconds and the sign.
            AssertStable(() => Format(DateTime.Now, true), () => { Pump(50); return Shown(clock); });
        }

        [Fact]
        public void AmericanModeShowsTwelveHoursWithSignAndEuropeanTwentyFour()
        {
            // MinutesOffset 0 keeps the zone on whole hours, so only the hour digits depend on
            // HoursOffset.
            Clock clock = Show(c => { c.LocalTime = false; c.MinutesOffset = 0; });
            Assert.Equal("12A", ShowZoneHour(clock, 0));
            Assert.Equal(" 1P", ShowZoneHour(clock, 13));

            clock.TimeMode = Mode.European;
            Assert.Equal(" 0", ShowZoneHour(clock, 0));
            Assert.Equal("23", ShowZoneHour(clock, 23));
        }

        [Fact]
        public void NoonShowsTwelveP()
        {
            // These cases check both sides of noon: hour 11 is still A, and hour 12 shows 12 with
            // P.
            Clock clock = Show(c => { c.LocalTime = false; c.MinutesOffset = 0; });
            Assert.Equal("11A", ShowZoneHour(clock, 11));
            Assert.Equal("12P", ShowZoneHour(clock, 12));
        }


        [Fact]
        public void ZoneHourIsRedrawnWhenTheMinutesChange()
        {
            Clock clock = Show(c => { c.TimeMode = Mode.European; c.LocalTime = false; c.HoursOffset = 0; c.MinutesOffset = 0; });
            AssertStable(() => Format(DateTime.UtcNow, false), () =>
            {
                // The hour digits are overwritten with '8', and prev_minute is set to -1, a minute
                // no reading has. The next tick therefore sees a changed minute. The shown hour
                // must then match UTC again, which shows that a minute change also redraws the
                // hour.
                E(clock, "element1").Sign = '8';
                E(clock, "element2").Sign = '8';
                typeof(Clock).GetField("prev_minute", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(clock, -1);
                Pump(50);
                return Shown(clock);
            });
        }

        [Fact]
        public void ShowSecondsHidesTheSecondsAndMovesTheSign()
        {
            Clock clock = Show(c => c.ShowSeconds = false);
            Assert.False(E(clock, "element5").Visible || E(clock, "element6").Visible);
            Assert.False(Get<PictureBox>(clock, "dot3").Visible);
            // The sign sits 3 pixels right of the last visible digit: element4 with seconds
            // hidden, element6 with them shown.
            Assert.Equal(E(clock, "element4").Right + 3, E(clock, "elementAP").Left);

            clock.ShowSeconds = true;
            Assert.True(E(clock, "element5").Visible && E(clock, "element6").Visible);
            Assert.True(Get<PictureBox>(clock, "dot3").Visible);
            Assert.Equal(E(clock, "element6").Right + 3, E(clock, "elementAP").Left);
        }

        [Fact]
        public void AlignmentAndSizeLayTheIndicatorsOut()
        {
            Clock clock = Show(c => { c.ShowSeconds = false; c.Aligment = Align.Left; });
            // Left alignment puts the first indicator 3 pixels from the clock's left edge.
            Assert.Equal(3, E(clock, "element1").Left);
            int width = E(clock, "element1").Width;

            clock.Aligment = Align.Center;
            int left = E(clock, "element1").Left, right = clock.Width - E(clock, "elementAP").Right;
            // Centring keeps the indicator width and leaves the two side margins within 8 pixels
            // of each other.
            Assert.InRange(left - right, -8, 8);
            Assert.Equal(width, E(clock, "element1").Width);

            clock.Aligment = Align.Stretch;
            // Stretch widens the indicators until the sign ends within 8 pixels of the right edge.
            Assert.True(E(clock, "element1").Width > width);
            Assert.InRange(clock.Width - E(clock, "elementAP").Right, 0, 8);

            clock.Size = new Size(120, 30);
            // At 120×30 the indicator is small enough to draw through its bitmap, and the test
            // expects a height of 27.
            Assert.True(Get<bool>(E(clock, "element1"), "bitmap"));
            Assert.Equal(27, E(clock, "element1").Height);
        }

        private static int Count(Bitmap bitmap, Color color)
        {
            // Pixels are compared by ARGB value, so only exact colour matches count.
            int n = 0;
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb()) n++;
            return n;
        }

        [Fact]
        public void ColoursReachTheSegmentsDotsSignAndPanel()
        {
            Clock clock = Show(c =>
            {
                c.ActiveColor = Color.Red;
                c.InactiveColor = Color.Blue;
                c.AMPMActiveColor = Color.Magenta;
                c.AMPMInactiveColor = Color.Cyan;
                c.DotsActiveColor = Color.Yellow;
                c.BackgroundColor = Color.Green;
            });
            using (Bitmap bitmap = new Bitmap(clock.Width, clock.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.CopyFromScreen(clock.PointToScreen(Point.Empty), Point.Empty, clock.Size);
                foreach (Color color in new[] { Color.Red, Color.Blue, Color.Magenta, Color.Cyan, Color.Yellow, Color.Green })
                    Assert.True(Count(bitmap, color) > 20, color.Name);
            }
        }

        [Fact]
        public void ColonsBlinkEachSecondAndStayActiveWhenBlinkingStops()
        {
            Clock clock = Show(c =>
            {
                c.DotsActiveColor = Color.Yellow;
                c.DotsInactiveColor = Color.White;
                c.Colon1Blinking = true;
                c.Colon2Blinking = true;
            });
            PictureBox dot1 = Get<PictureBox>(clock, "dot1"), dot3 = Get<PictureBox>(clock, "dot3");
            bool active = false, inactive = false;
            // The loop pumps in 20 ms steps for up to 3 seconds and stops early once dot1 has been
            // seen both active and inactive. At every step, dot1 and dot3 must share a colour.
            for (DateTime end = DateTime.Now.AddSeconds(3); DateTime.Now < end && !(active && inactive); Pump(20))
            {
                Assert.Equal(dot1.BackColor, dot3.BackColor);
                active |= dot1.BackColor == Color.Yellow;
                inactive |= dot1.BackColor == Color.White;
            }
            Assert.True(active && inactive);

            clock.Colon1Blinking = false;
            clock.Colon2Blinking = false;
            // 1100 ms covers more than one second, so at least one tick runs after blinking stops
            // and sets both dots to the active colour.
            Pump(1100);
            Assert.Equal(Color.Yellow, dot1.BackColor);
            Assert.Equal(Color.Yellow, dot3.BackColor);
        }

        [Fact]
        public void AnotherZoneShowsItsTimeAndDateWithDstUntilLocalTimeReturns()
        {
            Clock clock = Show(c =>
            {
                c.TimeMode = Mode.European;
                c.LocalTime = false;
                c.HoursOffset = -3;
                c.MinutesOffset = 30;
            });
            // MinutesOffset takes the hours' sign inside the clock, but the getter still reports
            // 30. The zone is therefore 3×60 + 30 = 210 minutes behind UTC.
            Assert.Equal(-3, clock.HoursOffset);
            Assert.Equal(30, clock.MinutesOffset);
            AssertStable(() => Format(DateTime.UtcNow.AddMinutes(-210), false),
                () => { Pump(50); return Shown(clock); });

            // The zone may be on the day before or after; two days either side hold all three, so
            // the DST hour is added.
            clock.ToDST = DateTime.Today.AddDays(-2);
            clock.FromDST = DateTime.Today.AddDays(2);
            // With today inside the DST range, one hour is added back: -210 + 60 = -150 minutes.
            AssertStable(() => Format(DateTime.UtcNow.AddMinutes(-150), false),
                () => { Pump(50); return Shown(clock); });
            // Equal start and end dates turn DST off again.
            clock.FromDST = clock.ToDST;

            // -14 hours before 14:00 UTC, or +12 from then on, crosses into another day.
            ToolTip toolTip = Get<ToolTip>(clock, "toolTip");
            // Zeroing the minutes keeps the offset to whole hours, so the cases in the next
            // comment cross the day boundary exactly.
            clock.MinutesOffset = 0;
            AssertStable(() => DateTime.UtcNow.AddHours(DateTime.UtcNow.Hour < 14 ? -14 : 12).ToShortDateString(),
                () => { clock.HoursOffset = DateTime.UtcNow.Hour < 14 ? -14 : 12; return toolTip.Text; });
            Assert.NotEqual(DateTime.Today.ToShortDateString(), toolTip.Text);

            clock.MinutesOffset = 30;
            // Switching back to local time must bring back today's date in the tooltip. The
            // 30-minute offset set just before has no effect, and the clock stays in European
            // mode.
            AssertStable(() => DateTime.Today.ToShortDateString(), () => { clock.LocalTime = true; return toolTip.Text; });
            AssertStable(() => Format(DateTime.Now, false), () => { Pump(50); return Shown(clock); });
        }

        [Fact]
        public void DateToolTipShowsBesideTheCursorOnlyWhenOn()
        {
            Clock clock = Show(c => { });
            ToolTip toolTip = Get<ToolTip>(clock, "toolTip");
            Cursor.Position = clock.PointToScreen(new Point(300, 60));
            Pump(200);
            // With the cursor over the clock, the tooltip appears with its right edge 3 pixels
            // left of the cursor.
            Assert.True(toolTip.Visible);
            Assert.Equal(300 - 3, toolTip.Right);

            // A new hour past midnight brings the new date.
            AssertStable(() => DateTime.Today.ToShortDateString(), () =>
            {
                // The tooltip gets yesterday's date, and prev_hour is set to -1, so the next tick
                // counts as a new hour and rewrites the date.
                toolTip.setString(DateTime.Today.AddDays(-1));
                typeof(Clock).GetField("prev_hour", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(clock, -1);
                Pump(50);
                return toolTip.Text;
            });

            // The clock is 115 pixels high, so y = 200 is below it and the tooltip must hide.
            Cursor.Position = clock.PointToScreen(new Point(300, 200));
            Pump(200);
            Assert.False(toolTip.Visible);

            clock.ShowToolTip = false;
            // With ShowToolTip off, hovering over the clock must not show the tooltip.
            Cursor.Position = clock.PointToScreen(new Point(300, 60));
            Pump(200);
            Assert.False(toolTip.Visible);

            // Closed with the cursor over it, the clock ticks no more.
            clock.ShowToolTip = true;
            form.Dispose();
            // If a tick after the form is disposed threw an error, this pump would make the test
            // fail.
            Pump(100);
        }
    }
}
