using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DigitalClock
{
    /// <summary>
    /// This is a control for UserForm applications, that provides you
    /// with digital Clock view.
    /// </summary>
    public partial class Clock : UserControl
    {
        #region Variables declaration
        private System.Windows.Forms.Timer timer;//Timer for the smooth appearance
        private int dotW;//width of dots separatiing the digits
        private int dotH;//height of dots
        private Int32 prev_second;//previous second
        private Int32 prev_minute;//previous minute
        private Int32 prev_hour;//previous hour
        private Mode mode;//Mode of the displayed time (American)=>12 hours or (European)=>24 hours
        private Color activeColor;//color for "active" segments
        private Color nonActiveColor;//color for "inactive" segments
        private Color dotsActiveColor;//color for "active" dots
        private Color dotsInactiveColor;//color for "inactive" dots
        /// <summary>
        /// Counts visible indicators: 4 digits, +2 with seconds, +1 with the A/P sign, so 4 to 7.
        /// Stretch and Center widths depend on it.
        /// </summary>
        private Int32 quantityOfElements;//quantity of indicators of the control (4 or 6 or 7)
        private Int32 quantityOfDotPairs;//quantity of pairs of blinking dots (0 or 1 or 2)
        private Boolean seconds;//is there seconds on the control?
        private Boolean AMPM;//is there "A" or "P" signs
        private Boolean dots1Blinking;//are the dots BETEWEEN hours and minutes blinking?
        private Boolean dots2Blinking;//are the dots BETEWEEN minutes and seconds blinking?
        private TimeSpan currentSpan;//used to switch to DailyLightSavingTime mode in accordance to MS system DST settings
        private ToolTip toolTip;//ToolTip indicator variable
        private Region controlReg;//Region for the ToolTip to appear
        private Boolean toolTipOn;//switcher of availability of ToolTip on the control
        /// <summary>
        /// Set when the mouse enters the panel or an element, and cleared by timer_Tick once the
        /// cursor leaves the panel.
        /// </summary>
        private Boolean mouseEntered;//has the mouse cursor entered the control?
        private Align align;//a variable to hold an aligment mode
        private Indicator.Element.del_MouseAction del_MouseEnter;//a delegate for Clock class to handle the MouseEnter event from indicators
        private Time Offset;//offset of the displayed time zone from GMT
        private Time currentOffset;//offset of the local time zone from GMT
        private DateTime remoteToDST;//date when the remote time zone begins to apply DST
        private DateTime remoteFromDST;//date when the remote time zone stops to apply DST
        private TimeZone localZone;//local time zone
        private DateTime dateToDisp;//date shown in the ToolTip
        private Boolean localTime;//is the local time shown?
        #endregion

        public Clock()
        {
            // The delegate must exist before InitializeComponent, because every indicator element
            // is constructed with this.del_MouseEnter; created afterwards, the elements would get
            // null.
            del_MouseEnter = new Indicator.Element.del_MouseAction(Clock_MouseEnter);
            
            InitializeComponent();
            dotH = 20;
            dotW = 10;
            mode = Mode.European;
            dot1.Height = dotH;
            dot1.Width = dotW;
            dot2.Height = dotH;
            dot2.Width = dotW;
            dot3.Height = dotH;
            dot3.Width = dotW;
            dot4.Height = dotH;
            dot4.Width = dotW;
            quantityOfElements = 6;
            quantityOfDotPairs = 2;
            seconds = true;
            AMPM = true;
            dots1Blinking = false;
            dots2Blinking = false;
            // Starting at -1 guarantees the first UpdateTime call sees every field as changed and
            // paints all digits.
            prev_second = -1;
            prev_minute = -1;
            prev_hour = -1;
            //toolTip intializing
            toolTip = new ToolTip();
            // The tooltip is a child of clockPanel, but its Location is computed in Clock
            // coordinates; these agree only while the panel sits at (0,0).
            clockPanel.Controls.Add(toolTip);
            toolTipOn = true;
            toolTip.Visible = false;
            //local time settings
            localZone = TimeZone.CurrentTimeZone;
            // The local offset is read once, at construction; a later DST change on this machine
            // is not picked up.
            currentSpan = localZone.GetUtcOffset(DateTime.Now);

            currentOffset = new Time(
                currentSpan.Hours,
                currentSpan.Minutes);

            
            Offset = new Time(
                currentSpan.Hours,
                currentSpan.Minutes);

            remoteToDST = new DateTime(DateTime.Now.Year, 1, 1);
            remoteFromDST = new DateTime(DateTime.Now.Year, 1, 1);
            dateToDisp = DateTime.Now.Date;
            localTime = true;

            this.ActiveColor = Color.Lime;
            this.AMPMActiveColor = Color.Green;
            this.AMPMInactiveColor = Color.Black;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackgroundColor = Color.Black;
            this.Colon1Blinking = false;
            this.Colon2Blinking = false;
            this.DotsActiveColor = Color.Lime;
            this.DotsInactiveColor = Color.Black;
            // HoursOffset is set before MinutesOffset because the minutes setter takes its sign
            // from the hours already stored.
            this.HoursOffset = currentOffset.Hours;
            this.MinutesOffset = currentOffset.Minutes;
            this.InactiveColor = Color.Black;
            this.LocalTime = true;
            this.Location = new Point(12, 12);
            this.FromDST = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0, 0);
            this.ToDST = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0, 0);
            // TimeMode must be American before ShowAMPM is set, since the ShowAMPM setter forces
            // false in European mode; swapping these two lines leaves the A/P sign hidden.
            this.TimeMode = Mode.American;
            this.align = Align.Center;
            this.ShowAMPM = true;
            this.ShowSeconds = true;
            this.ShowToolTip = true;
            // Setting Size raises Resize after all counts and flags are final, so the first layout
            // uses them.
            this.Size = new Size(471, 115);

            timer = new System.Windows.Forms.Timer();
            // Digits are redrawn only when the hour, minute or second actually changes, so the
            // short interval mostly costs comparisons.
            timer.Interval = 10;        // Timer<0.001s is not recommended for Mobile and PC OS
            timer.Tick += new System.EventHandler(timer_Tick);
            timer.Start();
        }

        #region Public attributes

        [Category("Digital Clock Settings"),
         Description("Gets ot sets alignment mode for horizintal position of indicators."),
         RefreshProperties(RefreshProperties.All)]
        public Align Aligment
        {
            get
            {
                return align;
            }
            set
            {
                align = value;
                // OnResize raises Resize, which runs Clock_Resize and lays the indicators out
                // again.
                OnResize(null);
            }
        }
        
        [RefreshProperties(RefreshProperties.All), 
        Category("Digital Clock Timezone Settings"), 
        Description("It provides you to choose GMT hours offset for Digital Clock Control.")]
        public Boolean LocalTime
        {
            //returns true/false
            get
            {
                return localTime;
            }
            //if true, switches to local time
            //if false, switches to timezone time
            set
            {
                localTime = value;
                if (value)
                {

                    // Returning to local time resets the offset and makes both DST dates equal,
                    // which turns the DST hour off.
                    Offset.Hours   = currentOffset.Hours;
                    Offset.Minutes = currentOffset.Minutes;

                    ToDST = new DateTime(DateTime.Now.Year, 1, 1);
                    FromDST = new DateTime(DateTime.Now.Year, 1, 1);
                    setMinutes(DateTime.Now.Minute);
                    toolTip.setString(DateTime.Now.Date);
                }
            }
        }
        
        /// <summary>
        /// It provides you to choose GMT hours offset for Digital Clock Control.
        /// </summary>
        [RefreshProperties(RefreshProperties.All),
        Category("Digital Clock Timezone Settings"), 
        Description("It provides you to choose GMT hours offset for Digital Clock Control.")]
        public Int32 HoursOffset
        {
            get
            {
                return Offset.Hours;
            }
            //sets the hour shift from GMT
            //can be as it plus, as it negative value in the range from 12 to -14
            set
            {
                // Values outside -14..12 are ignored, but the display and tooltip are still
                // refreshed below.
                if (value <= 12 && value >= -14)
                {
                    Offset.Hours = value;
                }
                // The minutes take the sign of the hours, as MinutesOffset stores them.
                if ((Offset.Hours < 0) != (Offset.Minutes < 0)) Offset.Minutes = -Offset.Minutes;
                // An hour offset changes only the hour digits; MinutesOffset redraws minutes too.
                setHour(DateTime.Now.Hour);
                dateToDisp.AddDays(getRemoteTime().DateOffset);
                toolTip.setString(dateToDisp);
            }
        }
        
        /// <summary>
        /// It provides you to choose GMT minutes offset for Digital Clock Control.
        /// </summary>
        [RefreshProperties(RefreshProperties.All),
        Category("Digital Clock Timezone Settings"), 
        Description("It provides you to choose GMT minutes offset for Digital Clock Control.")]
        public Int32 MinutesOffset
        {
            get
            {
                // The stored minutes may be negative; the property always reports the magnitude,
                // e.g. 30 for a -3:30 offset.
                return Math.Abs(Offset.Minutes);
            }
            //sets the minutes shift from GMT,
            //that is specified by HoursOffset property.
            //can be only positive value in the range from 0 to 59.
            set
            {
                if (value <= 59 && value >= 0)
                {
                    // Minutes are stored with the sign of the hours, so Offset arithmetic treats
                    // -3:30 as Hours=-3, Minutes=-30; HoursOffset turns the sign when the hours
                    // change sign.
                    if(Offset.Hours<0) Offset.Minutes = -value;
                    else Offset.Minutes = value;
                }
                setMinutes(DateTime.Now.Minute);
                setHour(DateTime.Now.Hour);
                dateToDisp.AddDays(getRemoteTime().DateOffset);
                toolTip.setString(dateToDisp);
            }
        }
        
        /// <summary>
        /// It provides you to choose when the time in remote 
        /// time zone becomes DST.
        /// </summary>
        [RefreshProperties(RefreshProperties.All),
        Category("Digital Clock Timezone Settings"), 
        Description("It provides you to choose when the time in remote time zone becomes DST.")]
        public DateTime ToDST
        {
            get
            {
                return remoteToDST;
            }
            //sets a date, when the time on the remote zone begins to apply DST
            set
            {
                remoteToDST = value;
                setHour(DateTime.Now.Hour);//refresh the time on the clock
            }
        }

        /// <summary>
        /// It provides you to choose the fixed last date
        /// in year, when the time in remote 
        /// time zone becomes maintained without DST.
        /// </summary>
        [RefreshProperties(RefreshProperties.All),
        Category("Digital Clock Timezone Settings"), 
        Description("It provides you to choose when the time in remote time zone becomes without DST offset.")]
        public DateTime FromDST
        {
            get
            {
                return remoteFromDST;
            }
            //sets a date, when the time on the remote zone stops to apply DST
            set
            {
                remoteFromDST = value;
                setHour(DateTime.Now.Hour);//refresh the time on the clock
            }
        }

        /// <summary>
        /// Show the floating ToolTip or hide it.
        /// </summary>
        [RefreshProperties(RefreshProperties.All),
        Category("Digital Clock Settings"), 
        Description("Gets or sets whether floating ToolTip is shown, or not.")]
        public Boolean ShowToolTip
        {
            get
            {
                return toolTipOn;
            }
            //if true, the floating Tool Tip appears when mouse cursor is
            //placed on the Digital Clock Control
            //if false, the floating Tool Tip is not shown when mouse cursor is
            //placed on the Digital Clock Control
            set
            {
                toolTipOn = value;
            }
        }

        /// <summary>
        /// It provides selection of clock mode - 12 or 24
        /// </summary>
        [RefreshProperties(RefreshProperties.All),
        Category("Digital Clock Settings"), 
        Description("Gets or sets current time mode for the clock.")]
        public Mode TimeMode
        {
            get
            {
               return mode; 
            }
            //if the Mode = European, then it deletes "A" or "P" signs 
            //from the control.
            //if the Mode = American, then it sets "A" or "P" sign 
            //to its default value (depends on time)
            //12 hour mode
            set
            {
                mode = value;
                setHour(DateTime.Now.Hour);//refresh the hours indication to the actual
                // Switching back to American does not show the sign again; ShowAMPM has to be set
                // to true afterwards.
                if (value == Mode.European) ShowAMPM = false;
            }
        }

        /// <summary>
        /// It provides selection of background color of the control.
        /// </summary>
        [RefreshProperties(RefreshProperties.All),
        Category("Digital Clock Settings"), 
        Description("Gets or sets the background color of Digital Clock Control.")]
        public Color BackgroundColor
        {
            get
            {
                return clockPanel.BackColor;
            }
            //works with the background color of control panel
            set
            {
                this.clockPanel.BackColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// It provides you to show seconds on the clock, 
        /// to the right from minutes.
        /// </summary>
        [RefreshProperties(RefreshProperties.All),
        Category("Digital Clock Settings"), 
        Description("Gets or sets whether the seconds are currently shown or not.")]
        public Boolean ShowSeconds
        {
            get
            {
                return seconds; 
            }
            //if true, the indication of seconds appears on the clock
            //if false, the seconds are not shown on the clock
            set
            {
                // Counts change only on a real transition, so setting the same value twice leaves
                // quantityOfElements unchanged.
                if (this.seconds == false && value != false)
                {
                    quantityOfElements += 2;
                    quantityOfDotPairs = 2;
                    element5.Visible = element6.Visible = true;
                    dot3.Visible = dot4.Visible = true;
                }
                else
                    if (value == false && this.seconds == true)
                    {
                        quantityOfElements -= 2;
                        quantityOfDotPairs = 1;
                        element5.Visible = element6.Visible = false;
                        dot3.Visible = dot4.Visible = false;
                    }
                this.seconds = value;
                OnResize(null);
            }
        }
        
        /// <summary>
        /// It provides you to show "A" or "P" sign to the right of Digital Clock Control.
        /// </summary>
        [RefreshProperties(RefreshProperties.All),
        Category("Digital Clock Settings"), 
        Description("Gets or sets whether the \"A\" or \"P\" sign are currently shown or not.")]
        public Boolean ShowAMPM
        {
            get
            {
                return AMPM;
            }
            //if true, the "A" or "P" sign appears on the clock
            //if false, the "A" or "P" sign are not shown on the clock
            set
            {
                if (this.mode == Mode.American) this.AMPM = value;
                else this.AMPM = false;

                // The test uses elementAP.Visible rather than the old value, so repeated sets
                // never count the A/P sign twice; the designer starts it hidden, which matches the
                // initial count of 6.
                if (AMPM && !elementAP.Visible)
                {
                    ++quantityOfElements;
                    elementAP.Visible = true;
                    OnResize(null);
                }
                else
                    if (!AMPM && elementAP.Visible)
                    {
                        --quantityOfElements;
                        elementAP.Visible = false;
                        OnResize(null);
                    }
            }
        }
        
        /// <summary>
        /// It provides you to blink dots between hours and minutes.
        /// </summary>
        [RefreshProperties(RefreshProperties.All),
        Category("Digital Clock Settings"), 
        Description("Gets or sets whether the dots between HOURS and MINUTES are blinking or not.")]
        public Boolean Colon1Blinking
        {
            get
            {
                return dots1Blinking;
            }
            //if true, the dots betewewn hours and minutes blinks
            //if false, the dots betwewn hours and minutes
            //have "active" color continuously
            set
            {
                dots1Blinking = value;
                // Turning blinking off forces the active color, so the dots are not left dark if
                // blinking stopped during an inactive second.
                if (!value)
                {
                    dot1.BackColor = dotsActiveColor;
                    dot2.BackColor = dotsActiveColor;
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// It provides you to blink dots between minutes and seconds
        /// </summary>
        [RefreshProperties(RefreshProperties.All),
        Category("Digital Clock Settings"), 
        Description("Gets or sets whether the dots between MINUTES and SECONDS are blinking or not.")]
        public Boolean Colon2Blinking
        {
            get
            {
                return dots2Blinking;
            }
            //if true, the dots betewewn minutes and seconds blinks
            //if false, the dots betwewn minutes and seconds
            //have "active" color continuously
            set
            {
                dots2Blinking = value;
                if (!value)
                {
                    dot3.BackColor = dotsActiveColor;
                    dot4.BackColor = dotsActiveColor;
                    this.Refresh();
                }
            }
        }

        private void timer_Tick(Object sender, EventArgs e)
        {
            //to save the consuming about CPU resources
            //we update the time only on changes indication
            UpdateTime();

            //if availability of ToolTip is true (ShowToolTip property is set to true)
            //and if the mouse cursor moved into the control
            if (mouseEntered && toolTipOn)
            {
                // The region is rebuilt on every tick in screen coordinates; Clock_Resize keeps
                // clockPanel at (0,0), so this is the panel's screen origin.
                controlReg = new Region(new Rectangle(clockPanel.PointToScreen(clockPanel.Location), clockPanel.Size));
                if (controlReg.IsVisible(Control.MousePosition))
                {
                    // The tooltip is placed up and to the left of the cursor with a 3 px gap.
                    toolTip.Location = 
                        this.PointToClient(new Point(Control.MousePosition.X - toolTip.Size.Width - 3, Control.MousePosition.Y - toolTip.Size.Height));
                    toolTip.Visible = true;
                    toolTip.BringToFront();
                }
                else
                {
                    // Leaving the panel clears the flag, so the tooltip stays hidden until the
                    // next MouseEnter.
                    mouseEntered = false;
                    toolTip.Visible = false;
                }
                controlReg.Dispose();
            }
        }

        /// <summary>
        /// It provides you to change color for "active" segments of "A" and "P" signs.
        /// </summary>
        [RefreshProperties(RefreshProperties.All),
        Category("Digital Clock Settings"), 
        Description("Gets or sets the color for \"active\" segments of  \"A\" and \"P\" signs.")]
        public Color AMPMActiveColor
        {
            get
            {
                return elementAP.ColorON;
            }
            set
            {
                elementAP.ColorON = value;
                Refresh();
            }
        }

        /// <summary>
        /// It provides you to change color for "inactive" segments
        /// of "A" and "P" signs.
        /// </summary>
        [RefreshProperties(RefreshProperties.All),
        Category("Digital Clock Settings"), 
        Description("Gets or sets the color for \"inactive\" segments of  \"A\" and \"P\" signs.")]
        public Color AMPMInactiveColor
        {
            get
            {
                return elementAP.ColorOFF;
            }
            set
            {
                elementAP.ColorOFF = value;
                Refresh();
            }
        }
        
        /// <summary>
        /// It provides you to set color for "active" segments of digits.
        /// </summary>
        [RefreshProperties(RefreshProperties.All),
        Category("Digital Clock Settings"), 
        Description("Gets or sets the color for \"active\" segments of digits.")]
        public Color ActiveColor
        {
            get
            {
                return activeColor;
            }
            //works with activeColor within the scope
            //of the Clock class - should be coordinated with Element.cs
            set
            {
                activeColor = value;
                element1.ColorON = activeColor;
                element2.ColorON = activeColor;
                element3.ColorON = activeColor;
                element4.ColorON = activeColor;
                element5.ColorON = activeColor;
                element6.ColorON = activeColor;
                this.Refresh();
            }
        }

        /// <summary>
        /// It provides you to set color for "inactive" segments of digits.
        /// </summary>
        [RefreshProperties(RefreshProperties.All),
        Category("Digital Clock Settings"), 
        Description("Gets or sets the color for \"inactive\" segments of digits.")]
        public Color InactiveColor
        {
            get
            {
                return nonActiveColor;
            }
            //works with nonActiveColor within the scope
            //of the Clock class - should be coordinated with Element.cs
            set
            {
                nonActiveColor = value;
                element1.ColorOFF = nonActiveColor;
                element2.ColorOFF = nonActiveColor;
                element3.ColorOFF = nonActiveColor;
                element4.ColorOFF = nonActiveColor;
                element5.ColorOFF = nonActiveColor;
                element6.ColorOFF = nonActiveColor;
                this.Refresh();
            }
        }

        /// <summary>
        /// It provides you to set the "active" color for the dots
        /// that are separating the digits.
        /// </summary>
        [RefreshProperties(RefreshProperties.All),
        Category("Digital Clock Settings"), 
        Description("Gets or sets the \"active\" color for dots, that are separating the digits.")]
        public Color DotsActiveColor
        {
            get
            {
                return dotsActiveColor;
            }
            set
            {
                dotsActiveColor = value;
                dot1.BackColor = dotsActiveColor;
                dot2.BackColor = dotsActiveColor;
                dot3.BackColor = dotsActiveColor;
                dot4.BackColor = dotsActiveColor;
                this.Refresh();
            }
        }

        /// <summary>
        /// It provides you to set the "inactive" color for the dots
        /// that are separating the digits.
        /// </summary>
        [RefreshProperties(RefreshProperties.All),
        Category("Digital Clock Settings"), 
        Description("Gets or sets the \"inactive\" color for dots, that are separating the digits.")]
        public Color DotsInactiveColor
        {
            get
            {
                return dotsInactiveColor;
            }
            //works with a color of dots
            //to simulate blinking
            set
            {
                dotsInactiveColor = value;
                this.Refresh();
            }
        }
        
        #endregion
 
        #region Private methods
           
        private void setHour(Int32 hh)
        {
            Time t;
            //switch to DST mode
            if (!localTime)
            {
                // In remote mode the hour passed in is discarded and taken from getRemoteTime
                // instead.
                t = getRemoteTime();
                hh = t.Hours;
                dateToDisp.AddDays(t.DateOffset);
                toolTip.setString(dateToDisp);
            }
            // Local time: the hour turning past midnight brings a new date.
            else toolTip.setString(DateTime.Now.Date);

            // Hours 0 to 11 take the A sign and 12 to 23 take P, with 12 subtracted from 13 on:
            // 0 shows 12 A, 12 shows 12 P, 13 shows 1 P. In European mode the sign is set but not
            // shown.
            if (mode == Mode.European || (mode == Mode.American && hh < 12))
            {
                if (mode == Mode.American && hh == 0) hh = 12;
                elementAP.Sign = 'A';
            }
            else { if (hh > 12) hh = hh - 12; elementAP.Sign = 'P'; }

            //BLANK OUR "0" FOR THE SINGLE DIGIT
            if (hh / 10 == 0) element1.Sign = ' ';
            else 
                this.element1.setDigit(hh / 10);

            // This is the units digit, e.g. 23 - 20 = 3; the tens digit above is blanked when
            // zero, so 7 shows as " 7".
            this.element2.setDigit(hh - (hh / 10) * 10);

        }

        private void setMinutes(Int32 mm)
        {
            Time t;
            //switch to DST mode
            if (!localTime)
            {
                t = getRemoteTime();
                mm = t.Minutes;
                dateToDisp.AddDays(t.DateOffset);
                toolTip.setString(dateToDisp);
            }

            this.element3.setDigit(mm / 10);
            this.element4.setDigit(mm - (mm / 10) * 10);
            
        }

        private void setSeconds(Int32 ss)
        {
            this.element5.setDigit(ss / 10);
            this.element6.setDigit(ss - (ss / 10) * 10);
        }

        private void UpdateTime()
        {
            //hours
            if (this.prev_hour != DateTime.Now.Hour)
            {
                // The assignment stores the new hour and passes it in one step, so the hour is
                // redrawn only once per change.
                setHour(this.prev_hour = DateTime.Now.Hour);
            }
            //minutes
            if (this.prev_minute != DateTime.Now.Minute)
            {
                setMinutes(this.prev_minute = DateTime.Now.Minute);
                // With a minutes offset another zone's hour changes at another local minute.
                if (!localTime) setHour(DateTime.Now.Hour);
            }
            //seconds + updating dots
            if (this.prev_second != DateTime.Now.Second)
            {
                if (this.dots1Blinking)
                    if ((this.prev_second % 2.0) == 0)
                    {
                        this.dot1.BackColor = this.dotsActiveColor;
                        this.dot2.BackColor = this.dotsActiveColor;
                    }
                    else
                    {
                        this.dot1.BackColor = this.dotsInactiveColor;
                        this.dot2.BackColor = this.dotsInactiveColor;
                    }

                // The second colon blinks only while seconds are shown, because dot3 and dot4 are
                // hidden otherwise.
                if (this.dots2Blinking && seconds)
                    if ((this.prev_second % 2.0) == 0)
                    {
                        this.dot3.BackColor = this.dotsActiveColor;
                        this.dot4.BackColor = this.dotsActiveColor;
                    }
                    else
                    {
                        this.dot3.BackColor = this.dotsInactiveColor;
                        this.dot4.BackColor = this.dotsInactiveColor;
                    }

                setSeconds(this.prev_second = DateTime.Now.Second);
            }
        }
     
        private void Clock_Resize(object sender, EventArgs e)
        {
            clockPanel.Location = new Point(0, 0);
            //--------------------
            clockPanel.Width = this.Width;
            clockPanel.Height = this.Height;

            element1.Height = clockPanel.Height - 3;
            element2.Height = clockPanel.Height - 3;
            element3.Height = clockPanel.Height - 3;
            element4.Height = clockPanel.Height - 3;
            element5.Height = clockPanel.Height - 3;
            element6.Height = clockPanel.Height - 3;
            // At 80% height with Top at 20%, the A/P sign's bottom lines up with the digits.
            elementAP.Height = (Int32)(clockPanel.Height * 0.8);
            
            Int32 XoffSet = 3;//3 pix differention between each indicator
            Int32 eWidth = 0;//width of indicator
            Int32 eLeftBorder = 0;

            //trying to make the dots resizing automatically
            this.dot1.Height = this.dot2.Height = this.dot3.Height = this.dot4.Height =
                this.clockPanel.Height/15;
            this.dot1.Width = this.dot2.Width = this.dot3.Width = this.dot4.Width =
                (Int32)(clockPanel.Width * 0.015);
            //-------------------
            if (this.dot1.Width < 2)
            {
                this.dot1.Width = this.dot2.Width = this.dot3.Width = this.dot4.Width = 1;
            }
            //-------------------
            if (this.dot1.Height < 2)
            {
                this.dot1.Height = this.dot2.Height = this.dot3.Height = this.dot4.Height = 1;
            }

            //POSITION SELECTION
            switch (align)
            {
                //align selection
                case (Align.Stretch):
                    //this means, that we should
                    //stretch our indicators to the panel width
                    eWidth = ((clockPanel.Width - quantityOfDotPairs * dot1.Width) -
                        (XoffSet + 1) * quantityOfElements) / quantityOfElements;
                    // Stretch divides the whole width among the visible indicators only, so digits
                    // grow when seconds or A/P are hidden.
                    eLeftBorder = 0;
                    break;
                case (Align.Center):
                    // The width always allows for 7 indicators and 2 dot pairs, so digits keep
                    // their size when seconds or A/P are toggled. For a 471-wide panel, dots are
                    // (int)(471*0.015)=7 wide and eWidth = (471-14-28)/7 = 61.
                    eWidth =
                        (Int32)((clockPanel.Width - 2 * dot1.Width - (XoffSet + 1) * 7.0) / 7.0);
                    //This means, that we need to center indicators
                    eLeftBorder =
                        (Int32)((clockPanel.Width - quantityOfDotPairs * dot1.Width -
                        (XoffSet + 1) * 7 - quantityOfElements * eWidth) / 2.0);
                    //center all the indicators:
                    //we set the width of element = (control panel width - all dots width)/7
                    //and then define the space between them
                    //and set it!
                    break;
                case (Align.Left):
                    // Left uses the same fixed 7-slot width as Center, with no margin.
                    eWidth =
                        (Int32)((clockPanel.Width - 2 * dot1.Width - (XoffSet + 1) * 7.0) / 7.0);
                    eLeftBorder = 0;
                    break;
            }

            element1.Width = eWidth;
            element2.Width = eWidth;
            element3.Width = eWidth;
            element4.Width = eWidth;
            element5.Width = eWidth;
            element6.Width = eWidth;
            elementAP.Width = eWidth;

            element1.Left = eLeftBorder + XoffSet;
            // Each Left depends on the previous element's right edge, so these lines must stay in
            // this order.
            element2.Left = XoffSet + element1.Bounds.Right;
            // A colon gap is two spacings plus one dot width, wider than the gap between digits.
            element3.Left = XoffSet * 2 + dot1.Width + element2.Bounds.Right;
            element4.Left = XoffSet + element3.Bounds.Right;
            element5.Left = XoffSet * 2 + dot1.Width + element4.Bounds.Right;
            element6.Left = XoffSet + element5.Bounds.Right;
            if (seconds) elementAP.Left = XoffSet + element6.Bounds.Right;
            else elementAP.Left = XoffSet + element4.Bounds.Right;
            elementAP.Top = (Int32)(clockPanel.Height * 0.2);
            elementAP.Refresh();

            // A dot starts 5 px after the digit and is dot1.Width wide, leaving 1 px before the
            // next digit inside the 6 px plus dot-width gap; dots sit at 30% and 70% of the
            // height.
            dot1.Location = new Point(5 + element2.Bounds.Right, (Int32)(clockPanel.Height * 0.3));
            dot2.Location = new Point(5 + element2.Bounds.Right, (Int32)(clockPanel.Height * 0.7));
            dot3.Location = new Point(5 + element4.Bounds.Right, (Int32)(clockPanel.Height * 0.3));
            dot4.Location = new Point(5 + element4.Bounds.Right, (Int32)(clockPanel.Height * 0.7));

            this.Refresh();
        }

        /// <summary>
        /// This function calculates the remote time in correspondence with 
        /// Daylight Saving Time settings specified!
        /// </summary>
        private Time getRemoteTime()
        {
            //here is the universal time
            DateTime utcNow = localZone.ToUniversalTime(DateTime.Now);
            // UpdateToCurrent below replaces these UTC fields with the local time, so adding the
            // difference between the two offsets gives the other zone's time.
            Time t = new Time(utcNow.Hour, utcNow.Minute, DateTime.Now.Second);
            t.UpdateToCurrent();
            //here is the time local time with offset
            t = t + (Offset - currentOffset);

            // A range whose start and end share month and day turns the DST hour off; that is why
            // LocalTime and the constructor set both to January 1.
            if (remoteFromDST.Month != remoteToDST.Month || remoteFromDST.Day != remoteToDST.Day)
            {
                // Dates are compared by month and day only, so the range repeats every year; when
                // dateToDisp falls inside it, one hour is added.
                if (
                        ((remoteFromDST.Month > remoteToDST.Month || (remoteFromDST.Month == remoteToDST.Month &&
                            remoteFromDST.Day > remoteToDST.Day)) &&
                            (dateToDisp.Month > remoteToDST.Month && dateToDisp.Month < remoteFromDST.Month)
                        ) || (dateToDisp.Month == remoteToDST.Month && dateToDisp.Day >= remoteToDST.Day) ||
                            (dateToDisp.Month == remoteFromDST.Month && dateToDisp.Day < remoteFromDST.Day) ||
                        ((remoteFromDST.Month < remoteToDST.Month || remoteFromDST.Month == remoteToDST.Month &&
                            remoteFromDST.Day < remoteToDST.Day) &&
                            ((dateToDisp.Month > remoteToDST.Month || dateToDisp.Month < remoteFromDST.Month) ||
                            (dateToDisp.Month == remoteToDST.Month && dateToDisp.Day >= remoteToDST.Day) ||
                            (dateToDisp.Month == remoteFromDST.Month && dateToDisp.Day < remoteFromDST.Day)
                            )
                        )

					)
				{
					t = t + new Time(1, 0);
				}
			}

            // With a day offset, dateToDisp becomes now plus that many days and keeps the time of
            // day; otherwise it is today's date at midnight.
            if (t.DateOffset != 0 && !localTime)
            {
                dateToDisp = DateTime.Now.Add(new TimeSpan(t.DateOffset, 0, 0, 0));
            }
            else dateToDisp = DateTime.Now.Date;
            return t;
        }
        
        private void Clock_MouseEnter(object sender, EventArgs e)
        {
            // Only sets the flag; timer_Tick does the showing and hiding. The indicator elements
            // report MouseEnter here through del_MouseEnter.
            mouseEntered = true;
        }
        
        #endregion
    }
}
