using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using QuareTix.GeoTSol.Src.Report.DocxFiles;

namespace OpenXMLDocxReport
{
    /// <summary>
    /// Extension for WordprocessingDocument with addition information about location and styleparts of document
    /// </summary>
    public class DocxDocument
    {
        private string _filePath;
        private DocxHeaderFooter _docxHeaderFooter;
        private DocxImage _docxImage;
        private WordprocessingDocument _wordDocument;
        private StyleDefinitionsPart _styleDefinitionsPart;
        private Dictionary<string, DocxStyle> _docxStyles;

        /// <summary>
        /// Directory to all style objectes uded in the current document
        /// </summary>
        public Dictionary<string, DocxStyle> DocxStyles => _docxStyles;

        /// <summary>
        /// Creates a new instance of DocxDocument class.
        /// </summary>
        /// <param name="filePath"></param>
        public DocxDocument(string filePath)
        {
            _filePath = filePath;

            // The file is created and closed first so the main part and an empty body exist, then
            // it is reopened for editing; creating it overwrites any file already at this path.
            using (WordprocessingDocument wordDocument =
            WordprocessingDocument.Create(_filePath, WordprocessingDocumentType.Document))
            {
                MainDocumentPart mainPart = wordDocument.AddMainDocumentPart();
                mainPart.Document = new Document();
                mainPart.Document.AppendChild(new Body());
            }

            // This handle stays open until Save closes it; nothing else can write the file while
            // it is open.
            _wordDocument = WordprocessingDocument.Open(_filePath, true);
            AddStylePart();
            _docxHeaderFooter = new DocxHeaderFooter(_wordDocument);
            _docxImage = new DocxImage(_wordDocument);
        }


        /// <summary>
        /// Adds a new part, which is called StylesPart, to Dictionary of DocxStyle objects
        /// </summary>
        public void AddStylePart()
        {
            // Calling this again clears the dictionary of styles while style elements already
            // appended to the styles part remain.
            _docxStyles = new Dictionary<string, DocxStyle>();

            _styleDefinitionsPart = _wordDocument.MainDocumentPart.StyleDefinitionsPart;
            // Only a document that has no styles part yet gets an empty Styles root; an existing
            // part is reused.
            if (_styleDefinitionsPart == null)
            {
                _styleDefinitionsPart = _wordDocument.MainDocumentPart.AddNewPart<StyleDefinitionsPart>();
                Styles root = new Styles();
                root.Save(_styleDefinitionsPart);
            }
        }

        /// <summary>
        /// Creates a new style object and adds it to the Directory of DocxStyle objects
        /// </summary>
        /// <param name="styleID">unique ID of the new style object</param>
        /// <returns>The new style object</returns>
        public DocxStyle CreateNewStyle(string styleID) 
        {
            DocxStyle tableStyle = new DocxStyle(styleID);
            // Dictionary.Add throws on a duplicate ID, but only after the style has already been
            // appended to the styles part, so a duplicate still leaves its style element in the
            // document.
            _styleDefinitionsPart.Styles.Append(tableStyle.Style);
            _docxStyles.Add(styleID, tableStyle);
            return tableStyle;
        }

        /// <summary>
        /// Makes a break by ending the current site and starting a new page. 
        /// </summary>
        public void NewPage() 
        {
            Paragraph paragraph = new Paragraph(
                    new Run(
                        new Break() 
                        {
                            Type = BreakValues.Page 
                        }
                        )
                    );
            _wordDocument.MainDocumentPart.Document.Body.AppendChild(paragraph);
        }

        /// <summary>
        /// Makes a line break
        /// </summary>
        public void Newline()
        {
            Paragraph paragraph = new Paragraph(
                new Run(
                    new Break())
                );
            _wordDocument.MainDocumentPart.Document.Body.AppendChild(paragraph);
        }

        /// <summary>
        /// Creates a new table object
        /// </summary>
        /// <param name="styleID">The styleID of the style object first needs to be added</param>
        /// <returns>The new table object</returns>
        public DocxTable NewTable(string styleID) 
        {
            return new DocxTable(_wordDocument, styleID);
        }

        /// <summary>
        /// Inserts a picture with a given size from the given filepath in the document
        /// </summary>
        /// <param name="filepath">path of the image</param>
        /// <param name="maxImageSize"> Maximum size of the image</param>
        public void AddImage(string filepath, Size maxImageSize = new Size())
        {
            if (maxImageSize == Size.Empty) 
            {
                // Size.Empty (0 x 0) is the default argument and means that no size limit was
                // given; the fallback limit is 577 x 999 in whatever units InsertAPicture uses.
                maxImageSize = new Size(577, 999);
            }
            _docxImage.InsertAPicture(filepath, maxImageSize);
        }


        /// <summary>
        /// Same default limit as the overload that takes a file path, applied to an image that is
        /// already in memory.
        /// </summary>
        public void AddImage(Bitmap bitmap, Size maxImageSize = new Size())
        {
            if (maxImageSize == Size.Empty)
            {
                maxImageSize = new Size(577, 999);
            }
            _docxImage.InsertAPicture(bitmap, maxImageSize);
        }        

        /// <summary>
        /// Saves the current document
        /// </summary>
        /// <returns></returns>
        public string Save()
        {
            _wordDocument.MainDocumentPart.Document.Save();
            // After Close the document cannot be edited further; further calls on this object will
            // fail.
            _wordDocument.Close();
            return _filePath;
        }

        /// <summary>
        /// Insert a header and footer with images and text at the current document
        /// </summary>
        /// <param name="headerImagepath">path of image which is inserted in the header of the document</param>
        /// <param name="headerText"> Text which is inserted in the header of the document</param>
        /// <param name="footertext1"> Text which is inserted in the footer of the document</param>
        /// <param name="footertext2"> Text which is inserted in the footer of the document</param>
        /// <param name="hasTitelpage"></param>
        public void CreateHeaderFooter(string headerImagepath, string headerText, string footertext1, string footertext2, bool hasTitelpage) 
        {
            _docxHeaderFooter.CreateHeaderFooter(headerImagepath, headerText, footertext1, footertext2, hasTitelpage);
        }

        /// <summary>
        /// Inserts a paragraph at the current document
        /// </summary>
        /// <param name="text"> Text which should be inserted</param>
        /// <param name="styleID"> Style of the paragraph</param>
        public void Text(string text, string styleID) 
        {
            Text txt = new Text(text);
            Run run = new Run(txt);
            Paragraph newPara = new Paragraph(run);
            SetParagraphStyle(styleID, newPara);
            this._wordDocument.MainDocumentPart.Document.Body.AppendChild(newPara);
        }        

        /// <summary>
        /// Set the style of the current paragraph
        /// </summary>
        /// <param name="styleID">The ID of the existing style</param>
        /// <param name="paragraph">Paragraph which should be changed</param>
        private void SetParagraphStyle(string styleID, Paragraph paragraph)
        {
            if (paragraph.Elements<ParagraphProperties>().Count() == 0) {
                paragraph.PrependChild(new ParagraphProperties());
            }

            var paragraphProperties = paragraph.Elements<ParagraphProperties>().First();
            // An ID that is not registered in DocxStyles is still written as the style id; only
            // the KeepNext lookup is skipped.
            if (DocxStyles.ContainsKey(styleID) && DocxStyles[styleID].KeepNext) 
            {
                // KeepNext is set in the same paragraph properties the style is set on.
                paragraphProperties.KeepNext = new KeepNext();
            }

            var paragraphStyleId = new ParagraphStyleId
            {
                Val = styleID
            };
            paragraphProperties.ParagraphStyleId = paragraphStyleId;
        }
    }

}
