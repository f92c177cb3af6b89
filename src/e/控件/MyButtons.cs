/*
 * Swaps the control's BackgroundImage as the mouse enters, presses, releases and leaves, using
 * NormalImage whenever ImageMove or ImageClick is unset, and raises ImageButtonClick on each
 * click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace e.控件
{
    /// <summary>
    /// An image button: NormalImage at rest, ImageMove while the mouse is over it, ImageClick while
    /// pressed, with MyButtonText drawn over the image.
    /// </summary>
    public class MyButtons : UserControl
    {
        public delegate void BtnClickHandle(object sender, EventArgs e);

        public event BtnClickHandle ImageButtonClick;

        private Image normalImage;

        public Image NormalImage
        {
            get { return normalImage; }
            set
            {
                normalImage = value;
                // Shown at once, so the resting picture appears before any mouse event.
                BackgroundImage = value;
            }
        }

        public Image ImageMove { get; set; }

        public Image ImageClick { get; set; }

        public string MyButtonText { get; set; }

        public MyButtons()
        {
            BackColor = Color.Transparent;
            BackgroundImageLayout = ImageLayout.Stretch;
            Cursor = Cursors.Hand;
            // Double buffering keeps the image swaps from flickering.
            DoubleBuffered = true;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            BackgroundImage = ImageMove ?? NormalImage;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            BackgroundImage = NormalImage;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            BackgroundImage = ImageClick ?? NormalImage;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Release goes back to the hover picture, not the resting one.
            BackgroundImage = ImageMove ?? NormalImage;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Raised after base.OnClick, so ordinary Click handlers run before ImageButtonClick
            // handlers.
            ImageButtonClick?.Invoke(this, e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!string.IsNullOrEmpty(MyButtonText))
            {
                // A null or empty MyButtonText draws nothing. Otherwise the text is centred both
                // ways over the whole client area, in the control's Font and ForeColor.
                TextRenderer.DrawText(e.Graphics, MyButtonText, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
