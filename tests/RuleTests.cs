/*
 * These tests check the clock's rules without showing a form: Time's carries, the segments each
 * indicator lights, the offset limits and the DST date range. Private state such as the segment
 * status, the stored offset, the date to display and the remote-time method is reached through
 * reflection. ClockTests.Get is reused to read fields.
 */
using System;
using System.Drawing;
using System.Reflection;
using DigitalClock.Indicator;
using Xunit;

namespace DigitalClock.Tests
{
    /// <summary>
    /// The rules the clock's jobs rest on: Time's carries, the indicator's segments, the offset
    /// range checks and the DST date range.
    /// </summary>
    public class RuleTests
    {
        private static string Text(Time t)
        {
            // Parts are joined without padding, and the day offset comes last, e.g. "0:11:10 1".
            return t.Hours + ":" + t.Minutes + ":" + t.Seconds + " " + t.DateOffset;
        }

        [Fact]
        public void TimeSumsAndDifferencesCarryIntoHoursAndDays()
        {
            // For 23:50:40 + 0:20:30, 70 seconds carry one minute, 71 minutes carry one hour, and
            // hour 24 wraps to 0 on the next day.
            Assert.Equal("0:11:10 1", Text(new Time(23, 50, 40) + new Time(0, 20, 30)));
            // 10:00 + 20:30 gives 30:30, which is 6:30 one day ahead. The -1 day offset cancels
            // that day.
            Assert.Equal("6:30:0 0", Text(new Time(10, 0) + new Time(20, 30, 0, -1)));
            // -3:-30 is -210 minutes. 1440 - 210 = 1230 minutes, which is 20:30 on the day before.
            Assert.Equal("20:30:0 -1", Text(new Time(-3, -30) - new Time(0, 0)));
            // 10 s - 40 s = -30 s, which borrows back into 23:59:30 on the day before.
            Assert.Equal("23:59:30 -1", Text(new Time(0, 0, 10) - new Time(0, 0, 40)));
            Assert.Equal("1:0:0 0", Text(new Time(1, 0, 0, 1) - new Time(0, 0, 0, 1)));
        }

        private static string Lit(Element element)
        {
            // The private status object holds one public bool per segment, a to g. Lit lists the
            // lit ones in that order.
            object status = typeof(Element).GetField("status", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(element);
            string lit = "";
            foreach (string segment in new[] { "a", "b", "c", "d", "e", "f", "g" })
                if ((bool)status.GetType().GetField(segment).GetValue(status)) lit += segment;
            return lit;
        }

        [Fact]
        public void ElementLightsTheSegmentsOfEachSignAndConvertsDigits()
        {
            // a and b are the right bars, d and e the left ones; f, g and c the top, middle and
            // bottom bars.
            string[] patterns = { "abcdef", "ab", "acdfg", "abcfg", "abeg", "bcefg", "bcdefg", "abf", "abcdefg", "abcefg" };
            // The indicator is built with a null argument and never shown. These checks only read
            // its segment state.
            Element element = new Element(null);
            for (int digit = 0; digit <= 9; digit++)
            {
                // setDigit and getDigit must round-trip each digit from 0 to 9.
                element.setDigit(digit);
                Assert.Equal(patterns[digit], Lit(element));
                Assert.Equal(digit, element.getDigit());
            }
            element.Sign = 'A';
            Assert.Equal("abdefg", Lit(element));
            element.Sign = 'P';
            Assert.Equal("adefg", Lit(element));
            // An unknown sign such as 'x' lights the same segments as 'P'.
            element.Sign = 'x';
            Assert.Equal("adefg", Lit(element));
            element.Sign = ' ';
            Assert.Equal("", Lit(element));
            // A blank indicator has no digit to return, and 12 is not a single digit, so both
            // calls throw FormatException.
            Assert.Throws<FormatException>(() => element.getDigit());
            Assert.Throws<FormatException>(() => element.setDigit(12));
        }

        [Fact]
        public void ElementDrawsThroughItsBitmapAtOrBelowTwentyByForty()
        {
            Element element = new Element(null);
            FieldInfo bitmap = typeof(Element).GetField("bitmap", BindingFlags.NonPublic | BindingFlags.Instance);
            // At 21×41 no bitmap is used. Width 20 alone, or height 40 alone, is enough to switch
            // it on.
            element.Size = new Size(21, 41);
            Assert.False((bool)bitmap.GetValue(element));
            element.Size = new Size(20, 100);
            Assert.True((bool)bitmap.GetValue(element));
            element.Size = new Size(100, 40);
            Assert.True((bool)bitmap.GetValue(element));
        }

        [Fact]
        public void OffsetsOutOfRangeAreIgnoredAndMinutesTakeTheHoursSign()
        {
            Clock clock = new Clock();
            clock.LocalTime = false;
            clock.HoursOffset = -3;
            clock.MinutesOffset = 30;
            Time offset = ClockTests.Get<Time>(clock, "Offset");
            // Hours -3 with minutes 30 are stored as -30 minutes, so the whole offset is negative.
            Assert.Equal(-30, offset.Minutes);

            // Each of these values is outside -14 to 12 hours or 0 to 59 minutes, so each is
            // ignored and the earlier values stay.
            clock.HoursOffset = 13;
            clock.HoursOffset = -15;
            clock.MinutesOffset = 60;
            clock.MinutesOffset = -1;
            Assert.Equal(-3, clock.HoursOffset);
            Assert.Equal(30, clock.MinutesOffset);

            // Both limits are accepted, and the stored minutes flip sign with the hours: +30 at
            // 12, then -30 at -14.
            clock.HoursOffset = 12;
            Assert.Equal(12, clock.HoursOffset);
            Assert.Equal(30, offset.Minutes);
            clock.HoursOffset = -14;
            Assert.Equal(-14, clock.HoursOffset);
            Assert.Equal(-30, offset.Minutes);
        }

        /// <summary>The DST hours (0 or 1) that the clock adds on the given date.</summary>
        private static int DstHours(Clock clock, DateTime date)
        {
            // dateToDisp is set directly to the test date, and getRemoteTime is run. Its result is
            // compared with the local clock in minutes, with 1440 added to keep the value
            // non-negative. Rounding to hours absorbs the seconds between the two readings: a
            // 15:42 result at 14:42 gives 60 minutes, so the DST hour is 1.
            typeof(Clock).GetField("dateToDisp", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(clock, date);
            Time t = (Time)typeof(Clock).GetMethod("getRemoteTime", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(clock, null);
            DateTime now = DateTime.Now;
            int minutes = (t.Hours * 60 + t.Minutes - now.Hour * 60 - now.Minute + 1440) % 1440;
            return (int)Math.Round(minutes / 60.0) % 24;
        }

        [Fact]
        public void DstHourIsAddedInsideTheDateRangeOnly()
        {
            Clock clock = new Clock();
            clock.ToDST = new DateTime(2026, 3, 29);
            clock.FromDST = new DateTime(2026, 10, 25);
            // The start date counts as DST and the end date does not, so the day before the end
            // still adds the hour.
            Assert.Equal(1, DstHours(clock, new DateTime(2026, 6, 15)));
            Assert.Equal(1, DstHours(clock, new DateTime(2026, 3, 29)));
            Assert.Equal(1, DstHours(clock, new DateTime(2026, 10, 24)));
            Assert.Equal(0, DstHours(clock, new DateTime(2026, 10, 25)));
            Assert.Equal(0, DstHours(clock, new DateTime(2026, 12, 1)));

            // A range that crosses the new year, as in the southern hemisphere.
            clock.ToDST = new DateTime(2026, 10, 4);
            clock.FromDST = new DateTime(2026, 4, 5);
            // When the range crosses the new year, days after the start or before the end count,
            // and the months between the end and the start do not.
            Assert.Equal(1, DstHours(clock, new DateTime(2026, 12, 15)));
            Assert.Equal(1, DstHours(clock, new DateTime(2026, 4, 4)));
            Assert.Equal(0, DstHours(clock, new DateTime(2026, 4, 6)));
            Assert.Equal(0, DstHours(clock, new DateTime(2026, 6, 15)));

            clock.FromDST = clock.ToDST;
            // Equal dates make an empty range, so no date gets the DST hour.
            Assert.Equal(0, DstHours(clock, new DateTime(2026, 10, 15)));
        }
    }
}
