using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace QuareTix.GeoTSol.Src.Report.DocxFiles
{
    /// <summary>
    ///     Extension for DocumentFormat.OpenXml.Wordprocessing.Table with addition information about table style and document
    /// </summary>
    public class DocxTable : Table
    {
        private WordprocessingDocument _document;
        private int _columnCount;
        private string _rowHeight;
        private string _styleID;
        private List<string> _columnWidth;
        private List<JustificationValues> _columnTxtAlign;

        /// <summary>
        ///     Creates a new instance of Table class with styling and physical location information.
        /// </summary>
        /// <param name="document">Document in which the table is located.</param>
        /// <param name="styleID">The ID of the existing style for this table.</param>
        public DocxTable(WordprocessingDocument document, string styleID)
        {
            _columnTxtAlign = new List<JustificationValues>();
            _columnWidth = new List<string>();
            _document = document;
            _styleID = styleID;
            SetStyle();
        }



        /// <summary>
        ///     Saves the current table in the body of the document.
        /// </summary>
        public void Save()
        {
            // The table becomes part of the body each time this is called, so it should be called
            // once, after all rows are added.
            _document.MainDocumentPart.Document.Body.Append(this);
        }

        /// <summary>
        ///     Adds an empty row to the current table.
        /// </summary>
        public void AddEmptyRow()
        {
            // Passes five empty texts because the five-argument AddRow always builds an array of
            // five; columns beyond five get empty cells.
            AddRow("", "", "", "", "");
        }

        /// <summary>
        ///     Adds a new column to the current table.
        /// </summary>
        /// <param name="width">The width of column in percent.</param>
        /// <param name="justification">The justification of text within the column.</param>
        /// <param name="rowHeight">The height of the new column.</param>
        public void AddAndLayoutColumn(double width, JustificationValues justification, int rowHeight = 0)
        {
            // Percentage widths are stored in fiftieths of a percent, so 100% of the table is
            // 5000; for example a width of 25 gives 5000*(25/100) = 1250. The value is rounded to a
            // whole number and formatted with the invariant culture.
            _columnWidth.Add(Convert.ToInt32(5000d*(width/100)).ToString(CultureInfo.InvariantCulture));
            _columnTxtAlign.Add(justification);
            _columnCount = _columnWidth.Count;
            // Only the height passed with the last column is kept, and every row added afterwards
            // uses it; 0 means no fixed height.
            _rowHeight = rowHeight.ToString();
        }

        /// <summary>
        ///     Adds a new row to the current table.
        /// </summary>
        /// <param name="text1">The text written in the first cell of the new row.</param>
        /// <param name="text2">The text written in the second cell of the new row.</param>
        /// <param name="text3">The text written in the third cell of the new row.</param>
        /// <param name="text4">The text written in the fourth cell of the new row.</param>
        /// <param name="text5">The text written in the fifth cell of the new row.</param>
        public void AddRow(string text1, string text2 = "", string text3 = "", string text4 = "", string text5 = "")
        {
            AddRow(new[] {text1, text2, text3, text4, text5});
        }

        /// <summary>
        ///     Adds a new row to the current table.
        /// </summary>
        /// <param name="text">The text written in the row.</param>
        public void AddRow(string[] text)
        {
            TableRow row;
            // Before any column has been added _rowHeight is null, so this branch is skipped and
            // Convert.ToUInt32 gets null, which yields 0.
            if (_rowHeight == "0")
                row = new TableRow();
            else
                row = new TableRow(new TableRowProperties(new TableRowHeight()
                {
                    Val = Convert.ToUInt32(_rowHeight),
                    HeightType = HeightRuleValues.Exact
                }));

            // Cells are created only for the columns laid out so far, so a table without columns
            // gets empty rows, and texts beyond the column count are dropped. Columns beyond the
            // array length get empty cells.
            for (var i = 0; i < _columnCount; i++)
            {
                // The width is a fiftieths-of-a-percent string, and each cell carries its own
                // width and alignment from the column lists, kept in order by AddAndLayoutColumn.
                AddRow(row, i < text.Length ? text[i] : "", _columnWidth[i], _columnTxtAlign[i]);
            }

            // Rows are added only to this table object; nothing reaches the document until Save is
            // called.
            Append(row);
        }

        /// <summary>
        ///     Set the style of the current table.
        /// </summary>
        public void SetStyle()
        {
            // The cell margins are in twentieths of a point: 108 gives 5.4 pt on the start and end
            // sides and no padding at the top or bottom.
            var tableCellMarginDefault = new TableCellMarginDefault(
                new TopMargin
                {
                    Width = "0",
                    Type = TableWidthUnitValues.Dxa
                },
                new StartMargin
                {
                    Width = "108",
                    Type = TableWidthUnitValues.Dxa
                },
                new BottomMargin
                {
                    Width = "0",
                    Type = TableWidthUnitValues.Dxa
                },
                new EndMargin
                {
                    Width = "108",
                    Type = TableWidthUnitValues.Dxa
                });

            var tableStyle = new TableProperties();

            var tableWidth = new TableWidth
            {
                Width = "5000",
                Type = TableWidthUnitValues.Pct
            };
            tableStyle.Append(tableWidth);
            tableStyle.Append(tableCellMarginDefault);

            Append(tableStyle);
        }

        private void AddRow(TableRow row, string text, string width = "", JustificationValues align = JustificationValues.Left)
        {
            var cell = new TableCell();

            var run = new Run(new Text(text));
            var paragraph = new Paragraph();
            // KeepNext in each cell paragraph asks Word to keep the row on the same page as the
            // next paragraph, which helps keep table rows together.
            var paragraphProperties = new ParagraphProperties(new KeepNext());
            var justification = new Justification
            {
                Val = align
            };

            // The style is set after the justification properties are appended, so the paragraph
            // has a single ParagraphProperties element carrying the style id.
            paragraphProperties.Append(justification);
            paragraph.Append(paragraphProperties);
            SetParagraphStyle(_styleID, paragraph);
            paragraph.Append(run);

            var cellProperties = new TableCellProperties(new TableCellWidth
            {
                Type = TableWidthUnitValues.Pct
            })
            {
                // The width is assigned through the TableCellWidth created just above, so that
                // element must be present in the constructor.
                TableCellWidth =
                {
                    Width = width
                }
            };

            cell.Append(cellProperties);
            cell.Append(paragraph);
            row.Append(cell);
        }

        private void SetParagraphStyle(string styleID, Paragraph paragraph)
        {
            if (paragraph.Elements<ParagraphProperties>().Count() == 0)
                paragraph.PrependChild(new ParagraphProperties());
            var paragraphProperties = paragraph.Elements<ParagraphProperties>().First();
            var paragraphStyleId = new ParagraphStyleId {Val = styleID};
            paragraphProperties.ParagraphStyleId = paragraphStyleId;
        }
    }
}
