/*
 * Checks ClickPicture's pressed, released, dragged and disabled behaviour by calling its mouse
 * overrides directly through a subclass, with no window or real mouse. Each test compares, by
 * reference, the image the PictureBox base actually displays against the three bitmaps, and counts
 * Click events.
 */
using System.Drawing;
using System.Windows.Forms;
using ClickPictureControl;
using Xunit;

public class ClickPictureTests
{
    /// <summary> Raises the mouse through the control's own overrides, on a 50x50 control. </summary>
    class TestPicture : ClickPicture
    {
        /// <summary>
        /// Three distinct 1x1 bitmaps let Assert.Same tell which state's image is displayed.
        /// </summary>
        public readonly Bitmap Normal = new Bitmap(1, 1), Pressed = new Bitmap(1, 1), Disabled = new Bitmap(1, 1);
        public int Clicks;

        public TestPicture()
        {
            Size = new Size(50, 50);
            Image = Normal;
            PressedImage = Pressed;
            DisabledImage = Disabled;
            Click += (sender, e) => Clicks++;
        }

        /// <summary>
        /// Reads the base PictureBox image, which the last test shows can differ from
        /// ClickPicture's own Image, for example showing DisabledImage while disabled.
        /// </summary>
        public System.Drawing.Image Shown { get { return ((PictureBox)this).Image; } }
        /// <summary>
        /// Press and Release send the left button with one click, and Drag sends a move with the
        /// left button held, all at control-relative coordinates.
        /// </summary>
        public void Press(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
        public void Drag(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0)); }
        public void Release(int x, int y) { OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
        public void LeaveControl() { OnMouseLeave(System.EventArgs.Empty); }
    }

    [Fact]
    public void PressShowsPressedImageAndReleaseClicks()
    {
        TestPicture picture = new TestPicture();
        Assert.Same(picture.Normal, picture.Shown);
        Assert.Equal(Cursors.Hand, picture.Cursor);

        picture.Press(5, 5);
        Assert.Same(picture.Pressed, picture.Shown);

        picture.Release(5, 5);
        Assert.Equal(1, picture.Clicks);
        Assert.Same(picture.Normal, picture.Shown);
    }

    [Fact]
    public void DraggingOffByOnePixelAndReleasingRaisesNothing()
    {
        TestPicture picture = new TestPicture();
        picture.Press(5, 5);
        // The control is 50 pixels wide, so x = 50 is the first column just outside it, and
        // releasing there must not click.
        picture.Drag(50, 5);
        Assert.Same(picture.Normal, picture.Shown);

        picture.Release(50, 5);
        Assert.Equal(0, picture.Clicks);
    }

    [Fact]
    public void DraggingBackInWhileHeldPressesAgain()
    {
        TestPicture picture = new TestPicture();
        picture.Press(5, 5);
        // Moving out to x = 80 and back to (10, 10) with the button still held must bring the
        // pressed image back and let the release click.
        picture.Drag(80, 5);
        picture.Drag(10, 10);
        Assert.Same(picture.Pressed, picture.Shown);

        picture.Release(10, 10);
        Assert.Equal(1, picture.Clicks);
    }

    [Fact]
    public void DisabledShowsDisabledImageAndIgnoresPresses()
    {
        TestPicture picture = new TestPicture();
        picture.Enabled = false;
        Assert.Same(picture.Disabled, picture.Shown);
        Assert.Equal(Cursors.Default, picture.Cursor);

        picture.Press(5, 5);
        picture.Release(5, 5);
        Assert.Same(picture.Disabled, picture.Shown);
        Assert.Equal(0, picture.Clicks);

        picture.Enabled = true;
        Assert.Same(picture.Normal, picture.Shown);
        Assert.Equal(Cursors.Hand, picture.Cursor);
    }

    [Fact]
    public void ButtonThatDisablesItselfShowsDisabledImage()
    {
        TestPicture picture = new TestPicture();
        // This handler runs during the release, so the image must switch to DisabledImage and stay
        // there after the mouse leaves.
        picture.Click += (sender, e) => picture.Enabled = false;

        picture.Press(5, 5);
        picture.Release(5, 5);
        Assert.Equal(1, picture.Clicks);
        Assert.Same(picture.Disabled, picture.Shown);

        picture.LeaveControl();
        Assert.Same(picture.Disabled, picture.Shown);
    }

    [Fact]
    public void ImageSetWhileDisabledKeepsDisabledImage()
    {
        ClickPicture picture = new ClickPicture();
        Bitmap disabled = new Bitmap(1, 1);
        // Disabling before setting Image checks that a later Image does not replace the displayed
        // disabled one.
        picture.Enabled = false;
        picture.DisabledImage = disabled;
        picture.Image = new Bitmap(1, 1);

        Assert.Same(disabled, ((PictureBox)picture).Image);
    }
}
