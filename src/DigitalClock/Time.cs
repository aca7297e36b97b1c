/*
 * Holds a time of day as separate hour, minute and second fields plus a whole-day offset. Adding
 * or subtracting two such times pushes the carry or borrow from seconds to minutes to hours, and
 * finally into the day offset. Constructors that omit a part set it to zero, and the properties
 * read and write each field with no range check. UpdateToCurrent refreshes only the clock fields
 * from the system time.
 */
using System;

namespace DigitalClock
{
    class Time
    {
        private int hh, mm, ss;
        private int DO;               //Date Offset;

        public Time(int HH, int MM, int SS, int dayOffset)
        {
            hh = HH; mm = MM; ss = SS; DO = dayOffset;
        }

        public Time(int HH, int MM, int SS)
        {
            hh = HH; mm = MM; ss = SS; DO = 0;
        }

        public Time(int HH, int MM)
        {
            hh = HH; mm = MM; ss = 0; DO = 0;
        }

        public Time()
        {
            hh = 0; mm = 0; ss = 0; DO = 0;
        }

        /* Methods */
        public void UpdateToCurrent()
        {
            // Reads the clock once, so the three fields agree. The day offset is left unchanged.
            DateTime now = DateTime.Now;
            hh = now.Hour;
            mm = now.Minute;
            ss = now.Second;
        }

        /* Properties */
        public int Hours
        {
            set
            {
                hh = value;
            }
            get
            {
                return hh;
            }
        }

        public int Minutes
        {
            set
            {
                mm = value;
            }
            get
            {
                return mm;
            }
        }

        public int Seconds
        {
            set
            {
                ss = value;
            }
            get
            {
                return ss;
            }
        }

        public int DateOffset
        {
            set
            {
                DO = value;
            }
            get
            {
                return DO;
            }
        }

        /* Operators */
        public static Time operator +(Time t1, Time t2)
        {
            // Each field is corrected by at most one carry, so the result is in range only when
            // both operands are. Example: 23:50:40 + 00:20:30 gives ss 70 → 10 and mm 71 → 11,
            // then hh 24 → 0 with DO 1, which is 00:11:10 one day later.
            int hh = t1.Hours + t2.Hours;
            int mm = t1.Minutes + t2.Minutes;
            int ss = t1.Seconds + t2.Seconds;
            int DO = 0;

            if (ss >= 60) { ss -= 60; mm += 1; }

            // Minutes go below zero here only if an operand's Minutes was set negative, because
            // the seconds step can only add to mm.
            if (mm < 0)
            {
                mm += 60;
                hh -= 1;
            }
            else
                if (mm >= 60) { mm -= 60; hh += 1; }

            if (hh < 0)
            {
                hh += 24;
                DO += -1;
            }
            else
                if (hh >= 24) { hh -= 24; DO += 1; }

            // The operands' own offsets are added after the hour wrap, so a midnight carry and the
            // operands' offsets add up.
            DO += t1.DateOffset + t2.DateOffset;

            return new Time(hh, mm, ss, DO);
        }

        public static Time operator -(Time t1, Time t2)
        {
            // Example: 01:05:10 - 02:10:20 gives ss -10 → 50 with mm -6 → 54, then hh -2 → 22 with
            // DO -1, which is 22:54:50 on the previous day.
            int hh = t1.Hours - t2.Hours;
            int mm = t1.Minutes - t2.Minutes;
            int ss = t1.Seconds - t2.Seconds;
            int DO = 0;

             if (ss <  0) {ss +=60; mm -=1;}
 
             if (mm < 0) {
                 mm += 60;
                 hh -= 1;
             }
             else
             if (mm >= 60) {mm -= 60; hh += 1;}
 
             if (hh < 0) {
                 hh += 24;
                 DO += -1;
             }
             else
             if (hh >= 24) {hh -= 24; DO += 1;}
 
             // The first offset is added and the second subtracted.
             DO += t1.DateOffset - t2.DateOffset;

             return new Time(hh,mm,ss,DO);
        }
    }
}
