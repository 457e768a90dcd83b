using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace QuareTix.GeoTSol.Src.Report.DocxFiles
{
    /// <summary>
    /// Inserts pictures into the body of the document, each in its own paragraph at the end.
    /// </summary>
    public class DocxImage
    {
        private WordprocessingDocument _document;

        public DocxImage(WordprocessingDocument document)
        {
            _document = document;
        }

        /// <summary>
        /// Inserts the picture of the given file.
        /// </summary>
        /// <param name="filepath">path of the image</param>
        /// <param name="maxImageSize">largest size in pixels (96 dpi)</param>
        public void InsertAPicture(string filepath, Size maxImageSize)
        {
            using (var bitmap = new Bitmap(filepath))
            {
                InsertAPicture(bitmap, maxImageSize);
            }
        }

        /// <summary>
        /// Inserts the bitmap as PNG, scaled down to fit into maxImageSize, keeping its aspect ratio.
        /// </summary>
        public void InsertAPicture(Bitmap bitmap, Size maxImageSize)
        {
            MainDocumentPart mainPart = _document.MainDocumentPart;
            ImagePart imagePart = mainPart.AddImagePart(ImagePartType.Png);
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                imagePart.FeedData(stream);
            }

            double scale = Math.Min(1.0, Math.Min((double)maxImageSize.Width / bitmap.Width, (double)maxImageSize.Height / bitmap.Height));
            Drawing drawing = DocxHeaderFooter.GenerateDrawing(mainPart.GetIdOfPart(imagePart), "Picture", "", bitmap.Width * scale, bitmap.Height * scale);
            // Each picture of the body gets its own drawing id.
            drawing.Inline.DocProperties.Id = (uint)mainPart.Document.Body.Descendants<Drawing>().Count() + 1;

            mainPart.Document.Body.AppendChild(new Paragraph(new Run(drawing)));
        }
    }
}
