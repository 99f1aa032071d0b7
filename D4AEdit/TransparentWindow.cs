/*
 * Base panel for custom drawing. OnPaint sets up the paint Graphics for anti-aliased text and
 * high-quality interpolation and pixel offset, with shape smoothing off. It keeps that Graphics in
 * a field and then calls the subclass's OnDraw. Inside OnDraw, subclasses call the instance
 * DrawText, which draws on that stored Graphics.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;



namespace CalbeVik
{
    public abstract class transparentWindow : Panel
    {
        /// <summary>
        /// Belongs to the current paint event, so the instance DrawText works only while OnDraw
        /// runs. It is null before the first paint.
        /// </summary>
        protected Graphics graphics;
        protected abstract void OnDraw();
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // ORs the transparent bit into the base Panel's extended window style, keeping
                // every style the base already requests.
                cp.ExStyle |= 0x00000020; 
                return cp;
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            graphics = e.Graphics;
            graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
            graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            graphics.SmoothingMode = SmoothingMode.None;
            OnDraw();
        }

        protected void DrawText(string text, string fontFamily, float fontSize,
            FontStyle style, Brush color, Point position)
        {
            DrawText(graphics, text, fontFamily, fontSize, style, color, position);
        }
        public static void DrawText(Graphics graphics, string text,
            string fontFamily, float fontSize, FontStyle style, Brush color, Point position)
        {
            Font font = new Font(fontFamily, fontSize, style);
            SizeF textSize = graphics.MeasureString(text, font);
            // The measured size is rounded up to whole pixels, so the layout rectangle is never
            // smaller than the measured text.
            int width = (int)Math.Ceiling(textSize.Width);
            int height = (int)Math.Ceiling(textSize.Height);
            Size size = new Size(width, height);
            Rectangle bounds = new Rectangle(position, size);
            graphics.DrawString(text, font, color, bounds);
            font.Dispose();
        }
    }
}
