/*
 * Draws one slanted seven-segment character inside a PictureBox that fills the control, with lit
 * segments in ColorON and the rest in ColorOFF. Setting Sign chooses which segment flags are on
 * and triggers a repaint. The Paint handler then fills the seven polygons that
 * RecalculatePositions computed. At 20 pixels wide or 40 high or less, the polygons are laid out
 * on a 200 by 400 bitmap that is scaled onto the box; otherwise they are laid out at the control's
 * size and drawn straight onto it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DigitalClock.Indicator
{
    internal class Element : UserControl
    {
        private enum Signs
        {
            Zero = 0,
            One = 1,
            Two = 2,
            Three = 3,
            Four = 4,
            Five = 5,
            Six = 6,
            Seven = 7,
            Eight = 8,
            Nine = 9,
            A = 10,
            P = 11
        }

        /// <summary>
        /// Signature of the callback the constructor stores; picBox_MouseEnter calls it with the
        /// picture box as sender.
        /// </summary>
        public delegate void del_MouseAction(object sender, EventArgs e);
        del_MouseAction mouseEntered;

        /// <summary>
        /// One flag per segment. Going by the polygons, a is the upper right bar, b the lower
        /// right, d the lower left, e the upper left, f the top, c the bottom and g the middle.
        /// </summary>
        private struct State { public bool a, b, c, d, e, f, g; }

        private Color ColOn;
        private Color ColOff;

        const int img_width = 200;
        const int img_height = 400;

        /// <summary>
        /// If either side is at or below these values, Element_Resize switches to bitmap mode.
        /// </summary>
        const int criticalW = 20;
        const int criticalH = 40;

        private State status;

        private char sign;

        private Point[] ap;
        private Point[] bp;
        private Point[] cp;
        private Point[] dp;
        private Point[] ep;
        private Point[] fp;
        private Point[] gp;

        private Point[] tcp;
        private Point[] tgp;
        private Point[] tfp;

        /// <summary>
        /// These are the left, right, top and bottom edges of the layout area, plus its width and
        /// height. Every polygon coordinate is a fraction of W or H measured from one of these
        /// edges.
        /// </summary>
        private int lS, rS, tS, bS;
        private int W, H;

        /// <summary>
        /// IMPORANT to create the OUTPUT with a HUGER RESOLUTION FIRST,
        /// if you don't know what is it for, then don't touch it! :)
        /// </summary>
        private bool bitmap;
        private Bitmap image;
        /// <summary>
        /// Set on each paint to either the box's Graphics or the bitmap's Graphics, so the polygon
        /// fills don't depend on the mode.
        /// </summary>
        private Graphics gOut;

        private System.ComponentModel.IContainer components = null;
        public PictureBox picBox;


        public Element(del_MouseAction onMouseEnter)
        {
            mouseEntered = onMouseEnter;
            InitializeComponent();

            status = new State();
            // Sign's setter refreshes picBox, so InitializeComponent has to run first.
            Sign = '0';

            ColOn = Color.CornflowerBlue;
            ColOff = Color.AliceBlue;

            // bitmap is still false during this call, so this first layout uses the one-pixel gap
            // z until a Resize recomputes it.
            RecalculatePositions(img_width, img_height);
            bitmap = true;
            image = new Bitmap(img_width, img_height);
        }

        #region Properties

        public char Sign
        {
            get { return sign; }
            // Only the thirteen chars handled below change the segment flags. Any other char is
            // still stored in sign, but the segments keep their previous pattern.
            set
            {
                // Example: '7' lights a, b and f, which are the two right-hand bars and the top
                // bar.
                sign = value;
                if (sign == '0') { status.a = true; status.b = true; status.c = true; status.d = true; status.e = true; status.f = true; status.g = false; }
                if (sign == '1') { status.a = true; status.b = true; status.c = false; status.d = false; status.e = false; status.f = false; status.g = false; }
                if (sign == '2') { status.a = true; status.b = false; status.c = true; status.d = true; status.e = false; status.f = true; status.g = true; }
                if (sign == '3') { status.a = true; status.b = true; status.c = true; status.d = false; status.e = false; status.f = true; status.g = true; }
                if (sign == '4') { status.a = true; status.b = true; status.c = false; status.d = false; status.e = true; status.f = false; status.g = true; }
                if (sign == '5') { status.a = false; status.b = true; status.c = true; status.d = false; status.e = true; status.f = true; status.g = true; }
                if (sign == '6') { status.a = false; status.b = true; status.c = true; status.d = true; status.e = true; status.f = true; status.g = true; }
                if (sign == '7') { status.a = true; status.b = true; status.c = false; status.d = false; status.e = false; status.f = true; status.g = false; }
                if (sign == '8') { status.a = true; status.b = true; status.c = true; status.d = true; status.e = true; status.f = true; status.g = true; }
                if (sign == '9') { status.a = true; status.b = true; status.c = true; status.d = false; status.e = true; status.f = true; status.g = true; }
                if (sign == 'A') { status.a = true; status.b = true; status.c = false; status.d = true; status.e = true; status.f = true; status.g = true; }
                if (sign == 'P') { status.a = true; status.b = false; status.c = false; status.d = true; status.e = true; status.f = true; status.g = true; }
                if (sign == ' ') { status.a = false; status.b = false; status.c = false; status.d = false; status.e = false; status.f = false; status.g = false; }
                UpdateView();
            }
        }

        public Color ColorON
        {
            get { return ColOn; }
            set { ColOn = value; }
        }

        public Color ColorOFF
        {
            get { return ColOff; }
            set { ColOff = value; }
        }

        #endregion

        /// <summary>
        /// Expects 0 to 9. A value such as 10 or -1 becomes a two-char string, and char.Parse
        /// throws FormatException on it.
        /// </summary>
        public void setDigit(int dig)
        {
            this.Sign = char.Parse(dig.ToString());
        }

        /// <summary>
        /// Only digit signs parse; for 'A', 'P' or ' ', int.Parse throws FormatException.
        /// </summary>
        public int getDigit()
        {
            return int.Parse(
                this.Sign.ToString()
                );
        }

        /// <summary>
        /// Builds the three horizontal bars first as tfp, tgp and tcp, then takes each vertical
        /// bar's corners from their end points, so the verticals follow the same slant.
        /// </summary>
        private void RecalculatePositions(int width, int height)
        {
                lS = 0;
                rS = width;
                tS = 0;
                bS = height;

                W = width;
                H = height;

                // z is the vertical gap between a vertical bar and the horizontal bars it meets.
                // In bitmap mode at height 400, 0.013 × 400 = 5.2 rounds to 5, and the floor keeps
                // the gap at 5 or more before the image is scaled down. Direct drawing uses 1.
                int z = 0;
                if (bitmap == true)
                {
                    z = round(0.013 * H);
                    if (z < 5) { z = 5; }
                }
                else
                { 
                    z = 1; 
                }

                // The top bar sits further right than the bottom bar, which makes the slant. At
                // 200 by 400, tfp runs from (30, 8) to (190, 8), while tcp[0] is at (10, 392).
                tfp = new Point[]{
                    new Point( round(lS+0.15*W),round(tS+0.02*H) ),
                    new Point( round(lS+0.35*W),round(tS+0.12*H) ),
                    new Point( round(rS-0.25*W),round(tS+0.12*H) ),
                    new Point( round(rS-0.05*W),round(tS+0.02*H) )
                };
                // A six-point middle bar whose tips, tgp[1] and tgp[4], lie at half height: (20,
                // 200) and (180, 200) at 200 by 400.
                tgp = new Point[]{
                    new Point( round(lS+0.31*W),round(tS+0.45*H) ),
                    new Point( round(lS+0.10*W),round(tS+0.50*H) ),
                    new Point( round(lS+0.29*W),round(tS+0.55*H) ),
                    new Point( round(rS-0.31*W),round(tS+0.55*H) ),
                    new Point( round(rS-0.10*W),round(tS+0.50*H) ),
                    new Point( round(rS-0.29*W),round(tS+0.45*H) )
                };
                tcp = new Point[]{
                    new Point( round(lS+0.05*W),round(bS-0.02*H) ),
                    new Point( round(lS+0.25*W),round(bS-0.12*H) ),
                    new Point( round(rS-0.35*W),round(bS-0.12*H) ),
                    new Point( round(rS-0.15*W),round(bS-0.02*H) )
                };

                // Copies of the bar templates, so the drawn polygons fp, cp and gp are separate
                // arrays from the ones the verticals are built from.
                fp = (Point[])tfp.Clone();
                cp = (Point[])tcp.Clone();
                gp = (Point[])tgp.Clone();

                // Upper right bar: it runs from the top bar's right end down to the middle bar's
                // right tip and upper corner, and each corner is moved z pixels away from the bar
                // it touches.
                ap = new Point[]{
                    new Point( round(tfp[3].X),round(tfp[3].Y+z) ),
                    new Point( round(tgp[4].X),round(tgp[4].Y-z) ),
                    new Point( round(tgp[5].X),round(tgp[5].Y-z) ),
                    new Point( round(tfp[2].X),round(tfp[2].Y+z) )
                };

                bp = new Point[]{
                    new Point( round(tgp[4].X),round(tgp[4].Y+z) ),
                    new Point( round(tcp[3].X),round(tcp[3].Y-z) ),
                    new Point( round(tcp[2].X),round(tcp[2].Y-z) ),
                    new Point( round(tgp[3].X),round(tgp[3].Y+z) )
                };

                dp = new Point[]{
                    new Point( round(tgp[1].X),round(tgp[1].Y+z) ),
                    new Point( round(tcp[0].X),round(tcp[0].Y-z) ),
                    new Point( round(tcp[1].X),round(tcp[1].Y-z) ),
                    new Point( round(tgp[2].X),round(tgp[2].Y+z) )
                };

                ep = new Point[]{
                    new Point( round(tfp[0].X),round(tfp[0].Y+z) ),
                    new Point( round(tgp[1].X),round(tgp[1].Y-z) ),
                    new Point( round(tgp[0].X),round(tgp[0].Y-z) ),
                    new Point( round(tfp[1].X),round(tfp[1].Y+z) )
                };
        }

        /// <summary>
        /// Refresh invalidates the box and repaints it at once, so picBox_Paint runs with the new
        /// flags.
        /// </summary>
        protected void UpdateView()
        {
            picBox.Refresh();
        }

        private void picBox_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Graphics gn = Graphics.FromImage(image);

            Pen pOn = new Pen(ColOn);
            Pen pOff = new Pen(ColOff);

            Brush bOn = new SolidBrush(ColOn);
            Brush bOff = new SolidBrush(ColOff);

            g.InterpolationMode = InterpolationMode.HighQualityBilinear;

            if (bitmap == false)
            {
                gOut = g;
            }
            else
            {
                // Clearing to the box's background wipes the previous character before the
                // segments are filled again.
                gn.Clear(picBox.BackColor);
                gOut = gn;
            }
            gOut.SmoothingMode = SmoothingMode.AntiAlias;

            // All seven polygons are filled on every paint, lit ones in ColorON and unlit ones in
            // ColorOFF, so unlit segments stay visible in the off colour.
            if (status.a == true) { gOut.FillPolygon(bOn, ap); } else { gOut.FillPolygon(bOff, ap); }
            if (status.b == true) { gOut.FillPolygon(bOn, bp); } else { gOut.FillPolygon(bOff, bp); }
            if (status.d == true) { gOut.FillPolygon(bOn, dp); } else { gOut.FillPolygon(bOff, dp); }
            if (status.e == true) { gOut.FillPolygon(bOn, ep); } else { gOut.FillPolygon(bOff, ep); }
            if (status.c == true) { gOut.FillPolygon(bOn, cp); } else { gOut.FillPolygon(bOff, cp); }
            if (status.f == true) { gOut.FillPolygon(bOn, fp); } else { gOut.FillPolygon(bOff, fp); }
            if (status.g == true) { gOut.FillPolygon(bOn, gp); } else { gOut.FillPolygon(bOff, gp); }

            if (bitmap == true)
            {
                // Stretches the 200 by 400 bitmap over the whole box, using the interpolation mode
                // set above.
                g.DrawImage(image, 0, 0, picBox.Size.Width, picBox.Size.Height);
            }
            gn.Dispose(); pOn.Dispose(); pOff.Dispose(); bOn.Dispose(); bOff.Dispose();
        }

        /// <summary>
        /// Keeps picBox covering the control and picks the mode. Example: a 15 by 60 control is too
        /// narrow, so it is laid out on the 200 by 400 bitmap, while a 30 by 60 one is laid out and
        /// drawn at 30 by 60.
        /// </summary>
        public void Element_Resize(object sender, EventArgs e)
        {
            picBox.Location = new Point(0, 0);
            picBox.Width = this.Width;
            picBox.Height = this.Height;
            if (this.Width <= criticalW || this.Height <= criticalH)
            {
                bitmap = true;
                RecalculatePositions(img_width, img_height);
            }
            else
            {
                bitmap = false;
                RecalculatePositions(picBox.Width, picBox.Height);
            }
        }

        private void picBox_MouseEnter(object sender, EventArgs e)
        {
            mouseEntered(sender, e);
        }

        /// <summary>
        /// Rounds halves up by adding 0.5 and truncating, for example 5.2 → 5 and 30.5 → 31.
        /// </summary>
        private int round(double f)
        {
            return (int)(f + 0.5);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The offscreen bitmap is owned by this control and is released here.
            if (disposing) image.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.picBox = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
            this.SuspendLayout();
            // 
            // picBox
            // 
            this.picBox.Location = new Point(0, 0);
            this.picBox.Name = "picBox";
            this.picBox.Size = new Size(129, 132);
            this.picBox.TabIndex = 0;
            this.picBox.TabStop = false;
            this.picBox.Paint += new PaintEventHandler(this.picBox_Paint);
            this.picBox.MouseEnter += new EventHandler(this.picBox_MouseEnter);
            // 
            // Element
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.picBox);
            this.Name = "Element";
            this.Resize += new EventHandler(this.Element_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
