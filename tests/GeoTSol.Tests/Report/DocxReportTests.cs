/*
 * Builds Word reports through DocxDocument into a temporary .docx file, then reopens the file
 * read-only with the Open XML SDK and checks what was written. The first test follows a style, a
 * styled paragraph, a two-column table and a bitmap into the package. The second checks that
 * header, footer, paragraph, table and section elements sit where the WordprocessingML schema
 * orders them. Both tests build in a fixed order: the style is created and applied first, then the
 * content, then table.Save before doc.Save, and only then the read-back. A GUID in the file name
 * keeps runs apart, and the finally block deletes the file even when an assertion fails.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using OpenXMLDocxReport;
using Xunit;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;

namespace GeoTSol.Tests.Report
{
    public class DocxReportTests
    {
        [Fact]
        public void ReportWithStyleTableAndImageIsReadBack()
        {
            var path = Path.Combine(Path.GetTempPath(), "report-" + System.Guid.NewGuid() + ".docx");
            try
            {
                var doc = new DocxDocument(path);
                var style = doc.CreateNewStyle("Text");
                style.Font = "Arial";
                style.FontSize = "18";
                style.Color = "4F81BD";
                style.KeepNext = true;
                // Applied once all four properties are set; the read-back below finds each of them
                // in the style with id Text.
                style.SetStyleParameterToStyle();
                doc.Text("Heizlast", "Text");
                var table = doc.NewTable("Text");
                // The two column widths add up to 100, with the label column left-aligned and the
                // value column right-aligned.
                table.AddAndLayoutColumn(60, JustificationValues.Left);
                table.AddAndLayoutColumn(40, JustificationValues.Right);
                table.AddRow("Leistung", "12 kW");
                // The table is finished with its own Save before the document's Save; the
                // read-back expects exactly one table with one row.
                table.Save();
                // The bitmap is disposed right after AddImage, yet the stored image part still
                // measures 1154 × 400, so AddImage has taken the pixels by then.
                using (var bitmap = new Bitmap(1154, 400))
                {
                    doc.AddImage(bitmap);
                }
                doc.Save();

                using (var word = WordprocessingDocument.Open(path, false))
                {
                    var main = word.MainDocumentPart;
                    // Single fails unless exactly one style carries the id Text, so creating and
                    // applying the style must not add a duplicate.
                    var written = main.StyleDefinitionsPart.Styles.Elements<Style>().Single(s => s.StyleId == "Text");
                    Assert.Equal("Arial", written.StyleRunProperties.RunFonts.Ascii.Value);
                    Assert.Equal("18", written.StyleRunProperties.FontSize.Val.Value);
                    Assert.Equal("4F81BD", written.StyleRunProperties.Color.Val.Value);
                    Assert.NotNull(written.StyleParagraphProperties.KeepNext);

                    var body = main.Document.Body;
                    var text = body.Elements<Paragraph>().First(p => p.InnerText == "Heizlast");
                    Assert.Equal("Text", text.ParagraphProperties.ParagraphStyleId.Val.Value);
                    // The chain of Single calls also proves there is one table with one row, and
                    // its cell texts come back in column order.
                    var cells = body.Elements<Table>().Single().Elements<TableRow>().Single().Elements<TableCell>().Select(c => c.InnerText);
                    Assert.Equal(new[] { "Leistung", "12 kW" }, cells);

                    // 1154 x 400 pixels are scaled into the default 577 x 999 to 577 x 200 (9525 EMU per pixel).
                    var extent = body.Descendants<DW.Extent>().Single();
                    // Width and height shrink by the same factor, 577/1154 = 0.5, so the height
                    // becomes 400 × 0.5 = 200 pixels.
                    Assert.Equal(577L * 9525, extent.Cx.Value);
                    Assert.Equal(200L * 9525, extent.Cy.Value);
                    // The picture's relationship id leads to the image part; only the displayed
                    // extent is scaled, and the stored image keeps its pixel size.
                    var embed = body.Descendants<DocumentFormat.OpenXml.Drawing.Blip>().Single().Embed.Value;
                    using (var image = Image.FromStream(main.GetPartById(embed).GetStream()))
                    {
                        Assert.Equal(new Size(1154, 400), image.Size);
                    }
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void HeaderFooterTableAndKeepNextAreWhereTheSchemaPutsThem()
        {
            var path = Path.Combine(Path.GetTempPath(), "report-" + System.Guid.NewGuid() + ".docx");
            try
            {
                var doc = new DocxDocument(path);
                var style = doc.CreateNewStyle("Text");
                style.KeepNext = true;
                style.SetStyleParameterToStyle();
                // Adds the header and footer before the body text; the checks below look for the
                // text Projekt in a header paragraph and for page fields in the footers.
                doc.CreateHeaderFooter("", "Projekt", "GeoTSol", "Firma", true);
                doc.Text("Heizlast", "Text");
                var table = doc.NewTable("Text");
                table.AddAndLayoutColumn(60, JustificationValues.Left);
                table.AddAndLayoutColumn(40, JustificationValues.Right);
                table.AddRow("Leistung", "12 kW");
                table.Save();
                doc.Save();

                using (var word = WordprocessingDocument.Open(path, false))
                {
                    var main = word.MainDocumentPart;
                    // the page fields stand in the footer paragraph, not inside a run
                    var fields = main.FooterParts.SelectMany(f => f.Footer.Descendants<SimpleField>()).ToList();
                    Assert.NotEmpty(fields);
                    Assert.All(fields, f => Assert.IsType<Paragraph>(f.Parent));
                    // the header paragraph opens with its properties
                    Assert.All(main.HeaderParts.SelectMany(h => h.Header.Elements<Paragraph>()).Where(p => p.InnerText == "Projekt"),
                        p => Assert.IsType<ParagraphProperties>(p.FirstChild));
                    // keep with next is set in the paragraph's own properties
                    var text = main.Document.Body.Elements<Paragraph>().First(p => p.InnerText == "Heizlast");
                    Assert.NotNull(text.ParagraphProperties.KeepNext);
                    // KeepNext must sit directly in the paragraph's own properties, and no
                    // PreviousParagraphProperties element may appear in the paragraph either.
                    Assert.Empty(text.Elements<PreviousParagraphProperties>());
                    // table width before the cell margins; each cell: its properties, then one styled paragraph
                    var tbl = main.Document.Body.Elements<Table>().Single();
                    Assert.IsType<TableWidth>(tbl.GetFirstChild<TableProperties>().FirstChild);
                    Assert.All(tbl.Descendants<TableCell>(), c =>
                    {
                        Assert.IsType<TableCellProperties>(c.FirstChild);
                        // Single fails if a cell's paragraph has no properties or more than one
                        // set of them.
                        var pPr = c.GetFirstChild<Paragraph>().Elements<ParagraphProperties>().Single();
                        Assert.Equal("Text", pPr.ParagraphStyleId.Val.Value);
                    });
                    // the title page flag follows the header and footer references and the page settings
                    Assert.IsType<TitlePage>(main.Document.Body.GetFirstChild<SectionProperties>().LastChild);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
