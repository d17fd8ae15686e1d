/*
 * Paints the top band of a wizard page itself in OnPaint, with no child controls. Each property
 * setter stores its value and calls Invalidate, so a change shows on the next paint. ResizeRedraw
 * repaints on every resize, because every position is computed from Width and Height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ELVELIA.Wizard
{
    /// <summary>
    /// The band at the top of a wizard page: bold title, description below it, image on the
    /// right and an etched line at the bottom.
    /// </summary>
    public class Header : UserControl
    {
        private string _title = "";
        private string _description = "";
        private Image _image = null;

        public Header()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; Invalidate(); }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; Invalidate(); }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The text gets the width less 20. An image on the right takes its own width plus 8
            // more: Width 400 with a 48-pixel image leaves 324, and the description box is 312
            // wide.
            int textWidth = Width - 20;
            if (_image != null)
            {
                e.Graphics.DrawImage(_image, Width - _image.Width - 8, (Height - _image.Height) / 2, _image.Width, _image.Height);
                textWidth -= _image.Width + 8;
            }
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                e.Graphics.DrawString(_title, bold, SystemBrushes.ControlText, 12, 10);
            }
            e.Graphics.DrawString(_description, Font, SystemBrushes.ControlText, new RectangleF(24, 28, textWidth - 12, Height - 30));
            // A dark row above a light one, in the bottom two pixel rows, gives the etched look.
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height - 2, Width, Height - 2);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, Height - 1, Width, Height - 1);
        }
    }
}
