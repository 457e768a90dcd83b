// Replacement for PdfiumViewer (PdfDocument.Load, PdfViewer with Document, Renderer,
// ShowToolbar) that the heat-pump program uses for the report preview. The pages are rendered
// to images by poppler's "pdftoppm" (Debian package poppler-utils) and shown one below the
// other in a scrollable view.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PdfiumViewer
{
    /// <summary>A PDF file's pages, rendered to bitmaps when it is loaded.</summary>
    public class PdfDocument : IDisposable
    {
        /// <summary>Resolution of the rendered pages in dots per inch.</summary>
        public static int RenderDpi { get; set; } = 96;

        private readonly List<Bitmap> pages;

        private PdfDocument(List<Bitmap> pages) { this.pages = pages; }

        public int PageCount => pages.Count;
        public IList<SizeF> PageSizes => pages.Select(p => new SizeF(p.Width * 72f / RenderDpi, p.Height * 72f / RenderDpi)).ToList();
        internal IList<Bitmap> Pages => pages;

        /// <summary>Renders every page of the file with pdftoppm. The file is not kept open.</summary>
        public static PdfDocument Load(string path)
        {
            if (!File.Exists(path)) throw new FileNotFoundException("PDF file not found", path);
            var dir = Path.Combine(Path.GetTempPath(), "pdfview-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var psi = new ProcessStartInfo("pdftoppm", "-r " + RenderDpi + " -png \"" + path + "\" \"" + Path.Combine(dir, "page") + "\"")
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardError = true,
                };
                string error;
                int exitCode;
                try
                {
                    using (var p = Process.Start(psi))
                    {
                        error = p.StandardError.ReadToEnd();
                        p.WaitForExit();
                        exitCode = p.ExitCode;
                    }
                }
                catch (System.ComponentModel.Win32Exception e)
                {
                    throw new InvalidOperationException("pdftoppm (poppler-utils) was not found: " + e.Message, e);
                }
                if (exitCode != 0) throw new InvalidOperationException("pdftoppm failed on " + path + ": " + error);

                // pdftoppm names the pages page-1.png, page-01.png ... by the page count; the
                // number after the dash gives the order.
                var files = Directory.GetFiles(dir, "page-*.png")
                    .OrderBy(f => int.Parse(Path.GetFileNameWithoutExtension(f).Substring(5)))
                    .ToList();
                var bitmaps = new List<Bitmap>();
                foreach (var f in files)
                    using (var img = Image.FromStream(new MemoryStream(File.ReadAllBytes(f))))
                        bitmaps.Add(new Bitmap(img));
                return new PdfDocument(bitmaps);
            }
            finally
            {
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }

        public Image Render(int page, int width, int height, float dpiX, float dpiY, bool forPrinting) => new Bitmap(pages[page], width, height);

        public void Dispose()
        {
            foreach (var p in pages) p.Dispose();
            pages.Clear();
        }
    }

    /// <summary>Shows the pages of a document one below the other, fitted to the width, framed, scrolling.</summary>
    public class PdfRenderer : Panel
    {
        private PdfDocument document;
        private const int Gap = 8;

        public PdfRenderer()
        {
            AutoScroll = true;
            BackColor = Color.Gray;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        internal void Load(PdfDocument doc)
        {
            document = doc;
            UpdateScrollSize();
            AutoScrollPosition = Point.Empty;
            Invalidate();
        }

        /// <summary>Forgets the shown pages (the document owns and disposes the bitmaps).</summary>
        public void DisposeBitmaps()
        {
            document = null;
            UpdateScrollSize();
            Invalidate();
        }

        private int PageWidth => Math.Max(1, ClientSize.Width - 2 * Gap);

        private IEnumerable<Rectangle> PageRects()
        {
            if (document == null) yield break;
            int y = Gap;
            foreach (var p in document.Pages)
            {
                int h = (int)((long)p.Height * PageWidth / Math.Max(1, p.Width));
                yield return new Rectangle(Gap, y, PageWidth, h);
                y += h + Gap;
            }
        }

        private void UpdateScrollSize()
        {
            var last = PageRects().LastOrDefault();
            AutoScrollMinSize = last.IsEmpty ? Size.Empty : new Size(0, last.Bottom + Gap);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollSize();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (document == null) return;
            e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            int i = 0;
            foreach (var r in PageRects())
            {
                var page = document.Pages.ElementAtOrDefault(i++);
                if (page == null) break;
                e.Graphics.FillRectangle(Brushes.White, r);
                e.Graphics.DrawImage(page, r);
                e.Graphics.DrawRectangle(Pens.DarkGray, r);
            }
        }
    }

    /// <summary>A PDF view: the renderer, and a toolbar that is hidden when ShowToolbar is off.</summary>
    public class PdfViewer : UserControl
    {
        private PdfDocument document;
        private readonly ToolStrip toolbar;
        private readonly ToolStripLabel pagesLabel;

        public PdfViewer()
        {
            Renderer = new PdfRenderer { Dock = DockStyle.Fill };
            pagesLabel = new ToolStripLabel();
            toolbar = new ToolStrip(pagesLabel) { Dock = DockStyle.Top };
            Controls.Add(Renderer);
            Controls.Add(toolbar);
        }

        public PdfRenderer Renderer { get; }

        private bool showToolbar = true;
        public bool ShowToolbar { get => showToolbar; set { showToolbar = value; toolbar.Visible = value; } }

        public PdfDocument Document
        {
            get => document;
            set
            {
                document = value;
                Renderer.Load(value);
                pagesLabel.Text = value == null ? string.Empty : value.PageCount + " page(s)";
            }
        }
    }
}
