// Stands in for ceTe DynamicPDF's Page, PageDimensions, PageSize and PageOrientation.
namespace ceTe.DynamicPDF
{
    /// <summary>
    /// Only A4 and Letter exist in this stub, while DynamicPDF's PageSize enum also lists other
    /// sizes such as Legal.
    /// </summary>
    public enum PageSize { A4, Letter }

    public enum PageOrientation { Portrait, Landscape }

    public class PageDimensions
    {
        public float Width { get; internal set; }
        public float Height { get; internal set; }
        public float LeftMargin { get; set; }
        public float TopMargin { get; set; }
        public float RightMargin { get; set; }
        public float BottomMargin { get; set; }
    }

    public class Page
    {
        public Page(PageSize size, PageOrientation orientation) : this(size, orientation, 0f) { }

        public Page(PageSize size, PageOrientation orientation, float margins)
        {
            // Points: A4 is 210 x 297 mm, Letter 8.5 x 11 in.
            float w = size == PageSize.A4 ? 595.2756f : 612f;
            float h = size == PageSize.A4 ? 841.8898f : 792f;
            if (orientation == PageOrientation.Landscape) { float t = w; w = h; h = t; }
            Dimensions = new PageDimensions { Width = w, Height = h, LeftMargin = margins, TopMargin = margins, RightMargin = margins, BottomMargin = margins };
        }

        protected Page(float width, float height)
        {
            Dimensions = new PageDimensions { Width = width, Height = height };
        }

        public PageDimensions Dimensions { get; }

        public Group Elements { get; } = new Group();

        internal virtual void Draw(PageWriter w)
        {
            foreach (PageElement e in Elements) e.Draw(w);
        }
    }
}
