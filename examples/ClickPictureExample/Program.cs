/*
 * Builds a form with one ClickPicture and three generated bitmaps for its normal, pressed and
 * disabled looks. A check box is wired to the picture's Enabled, and a label counts its Click
 * events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ClickPictureControl;

/// <summary> A window with a ClickPicture, a check box for its Enabled and a label counting its clicks. </summary>
static class Program
{
    /// <summary>
    /// Draws a solid 120x60 bitmap with a caption, the same size as the ClickPicture, so each state
    /// can be told apart by colour and text.
    /// </summary>
    static Bitmap Draw(Color color, string text)
    {
        Bitmap image = new Bitmap(120, 60);
        using (Graphics graphics = Graphics.FromImage(image))
        {
            graphics.Clear(color);
            graphics.DrawString(text, SystemFonts.DefaultFont, Brushes.Black, 10, 20);
        }
        return image;
    }

    [STAThread]
    static void Main()
    {
        Form window = new Form { Text = "ClickPicture", ClientSize = new Size(240, 160) };
        ClickPicture picture = new ClickPicture { Location = new Point(20, 20), Size = new Size(120, 60) };
        picture.Image = Draw(Color.LightGreen, "Image");
        picture.PressedImage = Draw(Color.Orange, "PressedImage");
        picture.DisabledImage = Draw(Color.LightGray, "DisabledImage");
        CheckBox enabled = new CheckBox { Text = "Enabled", Checked = true, Location = new Point(20, 90) };
        Label clicks = new Label { Text = "Clicks: 0", Location = new Point(20, 120), AutoSize = true };

        int count = 0;
        // The lambda captures count and raises it before the label shows it, so the first click
        // gives "Clicks: 1".
        picture.Click += (sender, e) => clicks.Text = "Clicks: " + (++count);
        enabled.CheckedChanged += (sender, e) => picture.Enabled = enabled.Checked;

        window.Controls.AddRange(new Control[] { picture, enabled, clicks });
        Application.Run(window);
    }
}
