using DocumentFormat.OpenXml.Wordprocessing;

namespace QuareTix.GeoTSol.Src.Report.DocxFiles
{
    /// <summary>
    /// A paragraph style of the document; Font, FontSize (half-points, e.g. "20" is 10 pt), Color
    /// (hex RGB) and KeepNext are written into the style by SetStyleParameterToStyle.
    /// </summary>
    public class DocxStyle
    {
        /// <summary>
        /// Creates a paragraph style with the given ID, which is also its name.
        /// </summary>
        /// <param name="styleID">unique ID of the style</param>
        public DocxStyle(string styleID)
        {
            Style = new Style(new StyleName { Val = styleID })
            {
                Type = StyleValues.Paragraph,
                StyleId = styleID,
                CustomStyle = true
            };
        }

        /// <summary>
        /// The style element, appended to the styles part of the document
        /// </summary>
        public Style Style { get; }

        /// <summary>
        /// Keep a paragraph of this style on the same page as the next one
        /// </summary>
        public bool KeepNext { get; set; }

        public string Font { get; set; }

        public string FontSize { get; set; }

        public string Color { get; set; }

        /// <summary>
        /// Writes the parameters set so far into the style element; unset ones are left out.
        /// </summary>
        public void SetStyleParameterToStyle()
        {
            Style.RemoveAllChildren<StyleParagraphProperties>();
            Style.RemoveAllChildren<StyleRunProperties>();

            if (KeepNext)
            {
                Style.Append(new StyleParagraphProperties(new KeepNext()));
            }

            var runProperties = new StyleRunProperties();
            if (!string.IsNullOrEmpty(Font))
            {
                runProperties.Append(new RunFonts { Ascii = Font, HighAnsi = Font, ComplexScript = Font });
            }
            if (!string.IsNullOrEmpty(Color))
            {
                runProperties.Append(new Color { Val = Color });
            }
            if (!string.IsNullOrEmpty(FontSize))
            {
                runProperties.Append(new FontSize { Val = FontSize });
            }
            Style.Append(runProperties);
        }
    }
}
