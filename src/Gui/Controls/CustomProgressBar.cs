/*
 * Draws a progress bar itself so that a caption can be shown over the fill. The constructor turns
 * on user painting with double buffering, so every repaint goes through OnPaint. OnPaint draws the
 * frame, then a fill whose width is proportional to Value over Maximum, then CustomText centered
 * on the control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Gui.Controls
{
    public class CustomProgressBar : ProgressBar
    {
        public CustomProgressBar()
        {
            // UserPaint hands all drawing to OnPaint, and double buffering keeps the bar and text
            // from flickering on frequent updates.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public string CustomText { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = this.ClientRectangle;
            Graphics g = e.Graphics;

            // Without visual styles (Mono) the renderer throws: a plain frame and fill instead.
            if (ProgressBarRenderer.IsSupported)
                ProgressBarRenderer.DrawHorizontalBar(g, rect);
            else
                ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Sunken);
            // Shrinks the area by 3 pixels on every side so the fill sits inside the frame.
            rect.Inflate(-3, -3);
            if(this.Value >= 0)
            {
                // Fill width is Value/Maximum of the inner width; for example, Value 50, Maximum
                // 100 and inner width 194 gives 97 pixels.
                Rectangle rest_rect = new Rectangle(rect.X, rect.Y, (int)Math.Round(((float)Value / (float)Maximum) * rect.Width), rect.Height);
                if (ProgressBarRenderer.IsSupported)
                    ProgressBarRenderer.DrawHorizontalChunks(g, rest_rect);
                else
                    g.FillRectangle(Brushes.LimeGreen, rest_rect);
            }            
            string text = CustomText;
            using (Font f = new Font(FontFamily.GenericSansSerif, 8.0f))
            {
                SizeF len = g.MeasureString(text, f);
                // Centers the measured text on the whole control, not on the inset area.
                Point location = new Point(Convert.ToInt32((this.Width / 2) - len.Width / 2), Convert.ToInt32((this.Height / 2) - len.Height / 2));
                // The caption is drawn only once Value is above zero, so an empty bar shows no
                // text.
                if (this.Value > 0)
                {
                    g.DrawString(text, f, Brushes.Black, location);
                }
            }
        }
    }
}
