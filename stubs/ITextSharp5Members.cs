// Stand-in for two members of iTextSharp 5 that ReportCreator calls and that the served port
// iTextSharp.LGPLv2.Core lacks; both hand on to the port, which does the PDF work.
using System.Drawing.Imaging;
using System.IO;

namespace iTextSharp.text
{
    internal static class ITextSharp5Members
    {
        extension(BaseColor)
        {
            public static BaseColor BLACK => BaseColor.Black;
        }

        extension(Image)
        {
            /// <summary> The image saved in the given format and read back by the port. </summary>
            public static Image GetInstance(System.Drawing.Image image, ImageFormat format)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    image.Save(stream, format);
                    return Image.GetInstance(stream.ToArray());
                }
            }
        }
    }
}
