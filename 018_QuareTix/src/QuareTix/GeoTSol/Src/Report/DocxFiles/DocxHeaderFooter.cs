/*
 * Builds the page headers and footers for a Word package supplied by the caller.
 * CreateHeaderFooter first replaces the main document with a body holding one empty paragraph and
 * section properties that name header and footer parts by fixed relationship ids. It then adds a
 * settings part that turns on separate even-page headers, and creates parts under exactly those
 * ids. Header parts get a bordered text line and, when a path is given, a JPEG 50 pixels high
 * placed at the right margin through GenerateDrawing. Footer parts get two lines with text,
 * today's date and a page number over page count.
 */
using System;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using System.IO;
using System.Drawing;
using DocumentFormat.OpenXml.Packaging;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

namespace QuareTix.GeoTSol.Src.Report.DocxFiles
{
    /// <summary>
    /// Writes header, footer and settings parts into one package's main part; the package reference
    /// is its only state.
    /// </summary>
    public class DocxHeaderFooter
    {
        /// <summary>
        /// CreateHeaderFooter reads MainDocumentPart from this package, so the package must already
        /// have a main part.
        /// </summary>
        WordprocessingDocument pkreport;

        /// <summary>
        /// Only stores the package; nothing is read or written until CreateHeaderFooter runs.
        /// </summary>
        public DocxHeaderFooter(WordprocessingDocument docuemt)
        {
            pkreport = docuemt;
        }

        /// <summary>
        /// Add Header and Footer into the Odd and Event page
        /// </summary>
        /// <param name="headerImagepath">Set image path for header image</param>
        /// <param name="headerText">Set header text</param>
        /// <param name="footertext1">Set text for the first footer line</param>
        /// <param name="footertext2">Set text for the second footer line</param>
        /// <param name="hasTitelpage">Use an empty header and footer on the first page</param>
        public void CreateHeaderFooter(string headerImagepath, string headerText, string footertext1, string footertext2, Boolean hasTitelpage)
        {
            MainDocumentPart mainPart = pkreport.MainDocumentPart;

            // Runs first and replaces mainPart.Document entirely, so body content written before
            // this call does not survive it.
            section(mainPart, hasTitelpage);


            // The settings hold EvenAndOddHeaders; without that flag Word ignores the Even
            // references set in section and uses the Default ones on every page.
            DocumentSettingsPart SetPart = mainPart.AddNewPart<DocumentSettingsPart>("rId66");

            GenerateDocumentSettingsPart3Content().Save(SetPart);


            HeaderPart hp1 = mainPart.AddNewPart<HeaderPart>("rId70");
            setHeaderContent(headerText, hp1, headerImagepath);

            // rId71 and rId72 get an empty header and footer and are listed in section as the
            // First type, so a title page shows no header or footer.
            HeaderPart p1 = mainPart.AddNewPart<HeaderPart>("rId71");
            Header h1 = new Header();
            h1.Save(p1);

            FooterPart p2 = mainPart.AddNewPart<FooterPart>("rId72");
            Footer f = new Footer();
            f.Save(p2);

            //for even page
            HeaderPart hp3 = mainPart.AddNewPart<HeaderPart>("rId73");
            // rId73 and rId74 match the Even references in section and are used for even-numbered
            // pages.
            setHeaderContent(headerText, hp3, headerImagepath);
            FooterPart fp1 = mainPart.AddNewPart<FooterPart>("rId74");

            // setFooterContent builds a new Footer tree on each call, so each footer part is saved
            // from its own element.
            setFooterContent(footertext1, footertext2).Save(fp1);

            // rId75 and rId76 match the Default references, used for odd pages and, when there is
            // no title page, for the first page too.
            HeaderPart hp4 = mainPart.AddNewPart<HeaderPart>("rId75");
            setHeaderContent(headerText, hp4, headerImagepath);
            FooterPart fp2 = mainPart.AddNewPart<FooterPart>("rId76");

            setFooterContent(footertext1, footertext2).Save(fp2);
        }


        /// <summary>
        /// Suporteded only section pageHeader and pageFooter. otherwise we need framework of table
        /// </summary>
        /// <param name="mainPart"></param>
        /// <param name="hasTitelpage"></param>
        private void section(MainDocumentPart mainPart, bool hasTitelpage)
        {

            // The new Document replaces whatever mainPart held; its body's last child is the
            // section properties, which define the document's final section.
            Document document1 = new Document() { MCAttributes = new MarkupCompatibilityAttributes() };

            Body body1 = new Body();

            DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph2 = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();

            // The Append calls below follow the order the schema requires inside sectPr: header
            // and footer references, then pgSz, pgMar and finally titlePg.
            SectionProperties sectionProperties2 = new SectionProperties() { RsidRPr = "008B618E", RsidR = "008B618E" };
            // These ids must match the ones passed to AddNewPart in CreateHeaderFooter; a mismatch
            // leaves a reference without a part behind it.
            HeaderReference headerReference1 = new HeaderReference() { Type = HeaderFooterValues.Even, Id = "rId73" };
            HeaderReference headerReference2 = new HeaderReference() { Type = HeaderFooterValues.Default, Id = "rId75" };

            FooterReference footerReference1 = new FooterReference() { Type = HeaderFooterValues.Even, Id = "rId74" };
            FooterReference footerReference2 = new FooterReference() { Type = HeaderFooterValues.Default, Id = "rId76" };

            FooterReference footerReference3 = new FooterReference() { Type = HeaderFooterValues.First, Id = "rId72" };
            HeaderReference headerReference3 = new HeaderReference() { Type = HeaderFooterValues.First, Id = "rId71" };

            // Page size in twips (twentieths of a point): 11906 by 16838 is a portrait A4 page,
            // 210 by 297 mm.
            PageSize pageSize1 = new PageSize() { Width = (UInt32Value)11906U, Height = (UInt32Value)16838U };

            // Margins are also in twips: 1417 / 1440 inch is about 2.5 cm and 1134 is 2 cm; Header
            // and Footer set how far header and footer text sit from the top and bottom page
            // edges.
            PageMargin pageMargin1 = new PageMargin() { Top = 1417, Right = (UInt32Value)1417U, Bottom = 1134, Left = (UInt32Value)1417U, Header = (UInt32Value)308U, Footer = (UInt32Value)208U, Gutter = (UInt32Value)0U };

            TitlePage titlePage1 = new TitlePage();

            sectionProperties2.Append(headerReference1);
            sectionProperties2.Append(headerReference2);
            sectionProperties2.Append(footerReference1);
            sectionProperties2.Append(footerReference2);
            sectionProperties2.Append(headerReference3);
            sectionProperties2.Append(footerReference3);
            sectionProperties2.Append(pageSize1);
            sectionProperties2.Append(pageMargin1);
            // Without titlePg the First references have no effect and the first page uses the
            // Default header and footer.
            if (hasTitelpage)
                sectionProperties2.Append(titlePage1);


            body1.Append(paragraph2);
            body1.Append(sectionProperties2);

            document1.Append(body1);



            mainPart.Document = document1;
        }



        /// <summary>
        /// Generate footer containing footer texts, date and page numbers
        /// Adding two run consist for left text and right text 
        /// Positional Tab using for right alignment
        /// </summary>
        /// <param name="footertext1"></param>
        /// <param name="footertext2"></param>
        /// <returns></returns>
        private Footer setFooterContent(string footertext1, string footertext2)
        {
            // The footer has two paragraphs, each with text on the left and a right-aligned value
            // after a positional tab.
            Footer pFooter = new Footer();
            DocumentFormat.OpenXml.Wordprocessing.Paragraph p1 = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();

            ParagraphProperties pPr = new ParagraphProperties();
            ParagraphStyleId ps = new ParagraphStyleId() { Val = "Footer" };
            ParagraphBorders borders = new ParagraphBorders();
            // The element is a TopBorder, so it draws a thin light-grey rule above the first
            // footer line; Size 4 is in eighths of a point, giving half a point.
            TopBorder bottomBorder = new TopBorder { Val = BorderValues.Single, Color = "D9D9D9", Size = (UInt32)4U, Space = (UInt32)1U };
            borders.Append(bottomBorder);

            pPr.Append(ps);
            pPr.Append(borders);
            p1.Append(pPr);

            Run footertext_1 = new Run(new DocumentFormat.OpenXml.Wordprocessing.Text(footertext1));
            Run Tab_1 = new Run();
            // A positional tab aligned right and measured from the margin pushes the following run
            // flush against the right margin, whatever tab stops the style defines.
            PositionalTab positionalTab = new PositionalTab()
            {
                Alignment = AbsolutePositionTabAlignmentValues.Right,
                RelativeTo = AbsolutePositionTabPositioningBaseValues.Margin,
                Leader = AbsolutePositionTabLeaderCharValues.None
            };
            Tab_1.Append(positionalTab);

            // The date is fixed when the footer is generated, with day and month written without
            // leading zeros and a four-digit year, so the ninth day of the fourth month gives 9.4.
            // followed by the year.
            Run date_1 = new Run(new DocumentFormat.OpenXml.Wordprocessing.Text(DateTime.Today.ToString("d.M.yyyy")));

            p1.Append(footertext_1);
            p1.Append(Tab_1);
            p1.Append(date_1);
            pFooter.Append(p1);

            // The second line gets no paragraph properties, so it carries neither the Footer style
            // nor the border.
            DocumentFormat.OpenXml.Wordprocessing.Paragraph p2 = new DocumentFormat.OpenXml.Wordprocessing.Paragraph();

            Run footertext_2 = new Run(new DocumentFormat.OpenXml.Wordprocessing.Text(footertext2));
            Run Tab_2 = new Run();
            PositionalTab positionalTab2 = new PositionalTab()
            {
                Alignment = AbsolutePositionTabAlignmentValues.Right,
                RelativeTo = AbsolutePositionTabPositioningBaseValues.Margin,
                Leader = AbsolutePositionTabLeaderCharValues.None
            };
            Tab_2.Append(positionalTab2);

            // PAGE and NUMPAGES are Word fields that the reader evaluates, so on page 3 of 10 the
            // line ends in 3/10; the MERGEFORMAT switch keeps formatting when the field updates.
            SimpleField pagenumber = new SimpleField() { Instruction = "PAGE   \\* MERGEFORMAT" };
            Run slash = new Run(new DocumentFormat.OpenXml.Wordprocessing.Text("/"));

            SimpleField pagecount = new SimpleField() { Instruction = "NUMPAGES  \\* MERGEFORMAT" };

            p2.Append(footertext_2);
            p2.Append(Tab_2);
            p2.Append(pagenumber);
            p2.Append(slash);
            p2.Append(pagecount);
            pFooter.Append(p2);
            return pFooter;
        }

        /// <summary>
        /// Set header image and header text
        /// </summary>
        /// <param name="headerText"></param>
        /// <param name="hp1"></param>
        /// <param name="filepath"></param>
        private void setHeaderContent(string headerText, HeaderPart hp1, string filepath = "")
        {
            Header header = new Header();

            // With no image path, an empty paragraph is placed before the text line.
            if (filepath == "")
            {
                Paragraph paragraph_0 = new Paragraph();
                Run run_0 = new Run(new DocumentFormat.OpenXml.Wordprocessing.Text(""));
                paragraph_0.Append(run_0);
                header.Append(paragraph_0);
            }

            Paragraph paragraph_1 = new Paragraph();
            Run run_1 = new Run(new DocumentFormat.OpenXml.Wordprocessing.Text(headerText));
            paragraph_1.Append(run_1);

            // The image part is added under the header part because the drawing's relationship id
            // is resolved against the part that contains it.
            if (filepath != "")
            {
                ImagePart ip = hp1.AddImagePart(ImagePartType.Jpeg);

                int imgWidth, imgHeight;
                // FileMode.Open throws if the file does not exist; the stream is read twice, once
                // to copy the bytes into the part and then, after rewinding to position 0, to
                // decode the pixel size.
                using (var fs = new FileStream(filepath, FileMode.Open))
                {
                    ip.FeedData(fs);
                    fs.Position = 0;
                    var img = Image.FromStream(fs);
                    imgWidth = img.Size.Width;
                    imgHeight = img.Size.Height;

                }
                // Get the relationship id
                string rId = hp1.GetIdOfPart(ip);

                Justification justification_1 = new Justification() { Val = JustificationValues.Right };

                // The positional tab run comes before the image run, so the picture sits at the
                // right margin after the header text.
                Run run_2 = new Run();
                PositionalTab positionalTab = new PositionalTab()
                {
                    Alignment = AbsolutePositionTabAlignmentValues.Right,
                    RelativeTo = AbsolutePositionTabPositioningBaseValues.Margin,
                    Leader = AbsolutePositionTabLeaderCharValues.None
                };

                run_2.Append(positionalTab);
                paragraph_1.Append(run_2);

                ParagraphProperties paragraphProperties_1 = new ParagraphProperties(new ParagraphStyleId() { Val = "Header" });

                // Height is fixed at 50 pixels and width keeps the aspect ratio in integer
                // arithmetic, multiplying before dividing: 400x200 gives 50*400/200 = 100, and
                // 333x100 gives 16650/100 = 166 after truncation.
                Run run_3 = new Run(GenerateDrawing(rId, filepath, "", 50 * imgWidth / imgHeight, 50));
                paragraph_1.Append(run_3);
                paragraphProperties_1.Append(justification_1);
            }

            ParagraphProperties paragraphProperties_0 = new ParagraphProperties();
            ParagraphStyleId paragraphStyleId_0 = new ParagraphStyleId() { Val = "Header" };

            ParagraphBorders borders = new ParagraphBorders();
            BottomBorder bottomBorder = new BottomBorder { Val = BorderValues.Single, Color = "D9D9D9", Size = (UInt32)4U, Space = (UInt32)1U };
            borders.Append(bottomBorder);

            paragraphProperties_0.Append(paragraphStyleId_0);
            paragraphProperties_0.Append(borders);

            // PrependChild puts the properties first in the paragraph, where pPr must stand, even
            // though the runs were appended earlier.
            paragraph_1.PrependChild(paragraphProperties_0);

            header.Append(paragraph_1);
            // Saving writes the header XML into hp1, the part to which the image above is already
            // related.
            header.Save(hp1);
        }



        // Generate settingsPart content.
        private DocumentFormat.OpenXml.Wordprocessing.Settings GenerateDocumentSettingsPart3Content()
        {
            // The settings part contains only this flag, so no other document settings are
            // written.
            return new DocumentFormat.OpenXml.Wordprocessing.Settings(new EvenAndOddHeaders());
        }

        /// <summary>
        /// Generate inline type image using width and height
        /// </summary>
        /// <param name="embedId"></param>
        /// <param name="filename"></param>
        /// <param name="description"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        internal static DocumentFormat.OpenXml.Wordprocessing.Drawing
          GenerateDrawing(string embedId, string filename, string description, double width, double height)
        {
            // Sizes arrive in pixels and become EMU at 96 DPI: 914400 EMU per inch divided by 96
            // gives 9525, so a width of 100 becomes 952500.
            double len_WisedInch = 9525 * width;
            double len_HeightInch = 9525 * height;
            // The same size goes into both the inline Extent and the picture's Transform2D
            // Extents; both come from the two values above.
            var element =
             new DocumentFormat.OpenXml.Wordprocessing.Drawing(
                 new DW.Inline(
                     new DW.Extent()
                     { Cx = (long)len_WisedInch, Cy = (long)len_HeightInch },
                     new DW.EffectExtent()
                     { LeftEdge = 0L, TopEdge = 0L, RightEdge = 0L, BottomEdge = 0L },
                     new DW.DocProperties()
                     { Id = (UInt32Value)1U, Name = description },
                     new DW.NonVisualGraphicFrameDrawingProperties(
                         new A.GraphicFrameLocks() { NoChangeAspect = true }),
                     new A.Graphic(
                         new A.GraphicData(
                             new PIC.Picture(
                                 new PIC.NonVisualPictureProperties(
                                     new PIC.NonVisualDrawingProperties()
                                     {
                                         Id = (UInt32Value)0U,
                                         Name = filename
                                     },
                                     new PIC.NonVisualPictureDrawingProperties()),
                                 new PIC.BlipFill(
                                     new A.Blip(
                                         new A.BlipExtensionList(
                                             new A.BlipExtension()
                                             {
                                                 Uri =
                                                    "{28A0092B-C50C-407E-A947-70E740481C1C}"
                                             })
                                     )
                                     {
                                         // Embed ties the picture to its image part through the
                                         // relationship id, which must belong to the part that
                                         // this drawing is saved in.
                                         Embed = embedId,
                                         CompressionState =
                                         A.BlipCompressionValues.Print
                                     },
                                     new A.Stretch(
                                         new A.FillRectangle())),
                                 new PIC.ShapeProperties(
                                     new A.Transform2D(
                                         new A.Offset() { X = 0L, Y = 0L },
                                         new A.Extents()
                                         {
                                             Cx = (long)len_WisedInch,
                                             Cy = (long)len_HeightInch
                                         }),
                                     new A.PresetGeometry(
                                         new A.AdjustValueList()
                                     )
                                     { Preset = A.ShapeTypeValues.Rectangle }))
                         )
                         { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })
                 )
                 { DistanceFromTop = (UInt32Value)0U, DistanceFromBottom = (UInt32Value)0U, DistanceFromLeft = (UInt32Value)0U, DistanceFromRight = (UInt32Value)0U, EditId = "1F5EAC14" });
            return element;
        }
    }
}
