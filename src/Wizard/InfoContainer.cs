using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ELVELIA.Wizard
{
    /// <summary>
    /// The body of a welcome page: the image down the left side and the large page title to its
    /// right; the page's own controls sit below the title.
    /// </summary>
    [Designer(typeof(InfoContainerDesigner))]
    public class InfoContainer : UserControl
    {
        private string _pageTitle = "";
        private Image _image = null;

        public InfoContainer()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public string PageTitle
        {
            get { return _pageTitle; }
            set { _pageTitle = value; Invalidate(); }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int left = 8;
            if (_image != null)
            {
                e.Graphics.DrawImage(_image, 0, 0, _image.Width, _image.Height);
                left += _image.Width;
            }
            using (Font title = new Font(Font.FontFamily, 12F, FontStyle.Bold))
            {
                e.Graphics.DrawString(_pageTitle, title, SystemBrushes.ControlText, new RectangleF(left, 8, Width - left - 8, 48));
            }
        }
    }
}
