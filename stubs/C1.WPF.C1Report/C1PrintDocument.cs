// Stand-in for ComponentOne's C1.C1Preview print document: a body of render objects (text,
// images, rectangles, tables, spacers) with page margins and a footer, laid out top to bottom
// into A4 WPF fixed pages; "[PageNo]" and "[PageCount]" in texts are filled in per page.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;

namespace C1.C1Preview
{
    public class DocumentInfo
    {
        public string Title { get; set; }
        public string Subject { get; set; }
    }

    public class PageSettings
    {
        public Unit TopMargin { get; set; } = "2cm";
        public Unit RightMargin { get; set; } = "2cm";
        public Unit LeftMargin { get; set; } = "2cm";
        public Unit BottomMargin { get; set; } = "2cm";
    }

    public class PageLayout
    {
        public PageSettings PageSettings { get; } = new PageSettings();
        public RenderObject PageFooter { get; set; }
    }

    public class RenderArea : RenderObject
    {
        public List<RenderObject> Children { get; } = new List<RenderObject>();

        /// <summary>
        /// A RenderArea builds no element in this stub, whereas the library lays out an area's
        /// children inside it.
        /// </summary>
        internal override FrameworkElement Build(Style inherited, double width) => null;
    }

    public class C1PrintDocument
    {
        private const double PageWidth = 793.7, PageHeight = 1122.5;
        private FixedDocumentSequence _sequence;

        public DocumentInfo DocumentInfo { get; } = new DocumentInfo();
        public PageLayout PageLayout { get; } = new PageLayout();
        public RenderArea Body { get; } = new RenderArea();

        public FixedDocumentSequence FixedDocumentSequence => _sequence ?? (_sequence = Layout());

        private FixedDocumentSequence Layout()
        {
            var margins = PageLayout.PageSettings;
            double left = margins.LeftMargin.ToDip(PageWidth), top = margins.TopMargin.ToDip(PageHeight);
            double width = PageWidth - left - margins.RightMargin.ToDip(PageWidth);
            double bottom = PageHeight - margins.BottomMargin.ToDip(PageHeight);

            var pages = new List<List<(FrameworkElement element, double y)>> { new List<(FrameworkElement, double)>() };
            double y = top;
            foreach (var item in Body.Children.Where(c => c != null))
            {
                if (item is RenderEmpty empty && empty.Break == BreakEnum.Page)
                {
                    pages.Add(new List<(FrameworkElement, double)>());
                    y = top;
                    continue;
                }
                var element = item.Build(item.Style, width);
                y += item.Style.Spacing.Top.ToDip(width);
                element.Measure(new Size(width, double.PositiveInfinity));
                var height = element.DesiredSize.Height;
                // In this stub an object that does not fit moves whole to a new page and is never
                // split, whereas the library can split text and tables across pages.
                if (y + height > bottom && pages.Last().Count > 0)
                {
                    pages.Add(new List<(FrameworkElement, double)>());
                    y = top;
                }
                pages.Last().Add((element, y));
                y += height + item.Style.Spacing.Bottom.ToDip(width);
                if (item.BreakAfter == BreakEnum.Page)
                {
                    pages.Add(new List<(FrameworkElement, double)>());
                    y = top;
                }
            }
            if (pages.Count > 1 && pages.Last().Count == 0) pages.RemoveAt(pages.Count - 1);

            var document = new FixedDocument();
            for (int p = 0; p < pages.Count; p++)
            {
                var page = new FixedPage { Width = PageWidth, Height = PageHeight };
                foreach (var (element, at) in pages[p]) Place(page, element, left, at);
                if (PageLayout.PageFooter != null)
                {
                    RenderText.PageNumbers = (p + 1, pages.Count);
                    Place(page, PageLayout.PageFooter.Build(PageLayout.PageFooter.Style, width), left, bottom);
                }
                var content = new PageContent();
                ((IAddChild) content).AddChild(page);
                document.Pages.Add(content);
            }
            var sequence = new FixedDocumentSequence();
            sequence.References.Add(new DocumentReference { });
            sequence.References[0].SetDocument(document);
            return sequence;
        }

        private static void Place(FixedPage page, FrameworkElement element, double x, double y)
        {
            FixedPage.SetLeft(element, x);
            FixedPage.SetTop(element, y);
            page.Children.Add(element);
        }
    }
}
