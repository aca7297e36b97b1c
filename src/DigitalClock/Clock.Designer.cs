namespace DigitalClock {
    partial class Clock {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>

        private void InitializeComponent()
        {
            this.dot1 = new System.Windows.Forms.PictureBox();
            this.dot2 = new System.Windows.Forms.PictureBox();
            this.dot4 = new System.Windows.Forms.PictureBox();
            this.dot3 = new System.Windows.Forms.PictureBox();
            this.clockPanel = new System.Windows.Forms.Panel();
            this.elementAP = new DigitalClock.Indicator.Element(this.del_MouseEnter);
            this.element1 = new DigitalClock.Indicator.Element(this.del_MouseEnter);
            this.element6 = new DigitalClock.Indicator.Element(this.del_MouseEnter);
            this.element5 = new DigitalClock.Indicator.Element(this.del_MouseEnter);
            this.element2 = new DigitalClock.Indicator.Element(this.del_MouseEnter);
            this.element3 = new DigitalClock.Indicator.Element(this.del_MouseEnter);
            this.element4 = new DigitalClock.Indicator.Element(this.del_MouseEnter);
            ((System.ComponentModel.ISupportInitialize)(this.dot1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dot2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dot4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dot3)).BeginInit();
            this.clockPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // dot1
            // 
            this.dot1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.dot1.Location = new System.Drawing.Point(161, 34);
            this.dot1.Name = "dot1";
            this.dot1.Size = new System.Drawing.Size(10, 20);
            this.dot1.TabIndex = 4;
            this.dot1.TabStop = false;
            // 
            // dot2
            // 
            this.dot2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.dot2.Location = new System.Drawing.Point(161, 70);
            this.dot2.Name = "dot2";
            this.dot2.Size = new System.Drawing.Size(10, 20);
            this.dot2.TabIndex = 5;
            this.dot2.TabStop = false;
            // 
            // dot4
            // 
            this.dot4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.dot4.Location = new System.Drawing.Point(343, 70);
            this.dot4.Name = "dot4";
            this.dot4.Size = new System.Drawing.Size(10, 20);
            this.dot4.TabIndex = 9;
            this.dot4.TabStop = false;
            // 
            // dot3
            // 
            this.dot3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.dot3.Location = new System.Drawing.Point(343, 34);
            this.dot3.Name = "dot3";
            this.dot3.Size = new System.Drawing.Size(10, 20);
            this.dot3.TabIndex = 8;
            this.dot3.TabStop = false;
            // 
            // clockPanel
            // 
            this.clockPanel.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.clockPanel.Controls.Add(this.elementAP);
            this.clockPanel.Controls.Add(this.element1);
            this.clockPanel.Controls.Add(this.element6);
            this.clockPanel.Controls.Add(this.element5);
            this.clockPanel.Controls.Add(this.element2);
            this.clockPanel.Controls.Add(this.element3);
            this.clockPanel.Controls.Add(this.dot1);
            this.clockPanel.Controls.Add(this.element4);
            this.clockPanel.Controls.Add(this.dot2);
            this.clockPanel.Controls.Add(this.dot4);
            this.clockPanel.Controls.Add(this.dot3);
            this.clockPanel.Location = new System.Drawing.Point(3, 3);
            this.clockPanel.Name = "clockPanel";
            this.clockPanel.Size = new System.Drawing.Size(595, 131);
            this.clockPanel.TabIndex = 16;
            this.clockPanel.MouseEnter += new System.EventHandler(this.Clock_MouseEnter);
            // 
            // elementAP
            // 
            this.elementAP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.elementAP.ColorOFF = System.Drawing.Color.AliceBlue;
            this.elementAP.ColorON = System.Drawing.Color.CornflowerBlue;
            this.elementAP.Location = new System.Drawing.Point(519, 56);
            this.elementAP.Name = "elementAP";
            this.elementAP.Sign = '0';
            this.elementAP.Size = new System.Drawing.Size(40, 60);
            this.elementAP.TabIndex = 16;
            this.elementAP.Visible = false;
            // 
            // element1
            // 
            this.element1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.element1.ColorOFF = System.Drawing.Color.AliceBlue;
            this.element1.ColorON = System.Drawing.Color.CornflowerBlue;
            this.element1.Location = new System.Drawing.Point(3, 2);
            this.element1.Name = "element1";
            this.element1.Sign = '0';
            this.element1.Size = new System.Drawing.Size(74, 111);
            this.element1.TabIndex = 14;
            // 
            // element6
            // 
            this.element6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.element6.ColorOFF = System.Drawing.Color.AliceBlue;
            this.element6.ColorON = System.Drawing.Color.CornflowerBlue;
            this.element6.Location = new System.Drawing.Point(439, 2);
            this.element6.Name = "element6";
            this.element6.Sign = '0';
            this.element6.Size = new System.Drawing.Size(74, 111);
            this.element6.TabIndex = 13;
            // 
            // element5
            // 
            this.element5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.element5.ColorOFF = System.Drawing.Color.AliceBlue;
            this.element5.ColorON = System.Drawing.Color.CornflowerBlue;
            this.element5.Location = new System.Drawing.Point(359, 2);
            this.element5.Name = "element5";
            this.element5.Sign = '0';
            this.element5.Size = new System.Drawing.Size(74, 111);
            this.element5.TabIndex = 12;
            // 
            // element2
            // 
            this.element2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.element2.ColorOFF = System.Drawing.Color.AliceBlue;
            this.element2.ColorON = System.Drawing.Color.CornflowerBlue;
            this.element2.Location = new System.Drawing.Point(83, 2);
            this.element2.Name = "element2";
            this.element2.Sign = '0';
            this.element2.Size = new System.Drawing.Size(74, 111);
            this.element2.TabIndex = 15;
            // 
            // element3
            // 
            this.element3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.element3.ColorOFF = System.Drawing.Color.AliceBlue;
            this.element3.ColorON = System.Drawing.Color.CornflowerBlue;
            this.element3.Location = new System.Drawing.Point(183, 2);
            this.element3.Name = "element3";
            this.element3.Sign = '0';
            this.element3.Size = new System.Drawing.Size(74, 111);
            this.element3.TabIndex = 11;
            // 
            // element4
            // 
            this.element4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.element4.ColorOFF = System.Drawing.Color.AliceBlue;
            this.element4.ColorON = System.Drawing.Color.CornflowerBlue;
            this.element4.Location = new System.Drawing.Point(263, 2);
            this.element4.Name = "element4";
            this.element4.Sign = '0';
            this.element4.Size = new System.Drawing.Size(74, 111);
            this.element4.TabIndex = 10;
            // 
            // Clock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.clockPanel);
            this.Name = "Clock";
            this.Size = new System.Drawing.Size(602, 219);
            this.Resize += new System.EventHandler(this.Clock_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dot1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dot2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dot4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dot3)).EndInit();
            this.clockPanel.ResumeLayout(false);
            this.ResumeLayout(false);

                }

        #endregion

        private System.Windows.Forms.PictureBox dot1;
        private System.Windows.Forms.PictureBox dot2;
        private System.Windows.Forms.PictureBox dot4;
        private System.Windows.Forms.PictureBox dot3;
        private Indicator.Element element4;
        private Indicator.Element element3;
        private Indicator.Element element5;
        private Indicator.Element element6;
        private Indicator.Element element1;
        private Indicator.Element element2;
        private System.Windows.Forms.Panel clockPanel;
        private Indicator.Element elementAP;
    }
}
