using System.Windows.Documents;
using System.Windows;
using System.Windows.Media;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Privevex.Noah.UI
{
    public partial class SortAdorner : Adorner
    {
        /// <summary>
        /// Built once in the static constructor and shared by every adorner.
        /// </summary>
        private static readonly Geometry _AscGeometry;
        private static readonly Geometry _DescGeometry;

        public SortAdorner(UIElement element, ListSortDirection dir) : base(element)
        {
            Direction = dir;
        }

        /// <summary>
        /// Direction
        /// </summary>
        public ListSortDirection Direction
        {
            get;
            private set;
        }

        /// <summary>
        /// OnRender
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // Only where the element is wide enough to hold the arrow
            if (AdornedElement.RenderSize.Width < 20) { return; }

            // At the element's right edge, centred in its height
            Geometry geometry = Direction == ListSortDirection.Ascending ? _AscGeometry : _DescGeometry;
            // A 100 × 24 header puts the 7-wide, 4-high arrow at x 85, y 10, which leaves 8 pixels
            // to the right edge.
            drawingContext.PushTransform(new TranslateTransform(AdornedElement.RenderSize.Width - 15, (AdornedElement.RenderSize.Height - geometry.Bounds.Height) / 2));
            drawingContext.DrawGeometry(Brushes.Black, null, geometry);
            // Pops the translate pushed above, so later drawing is not shifted.
            drawingContext.Pop();
        }

        static SortAdorner()
        {
            // The table must be built before GetString reads offsets 0 and 44.
            ResourceStrings.Initialize();
            _AscGeometry = Geometry.Parse(ResourceStrings.GetString(0));
            _DescGeometry = Geometry.Parse(ResourceStrings.GetString(44));
        }
    }
}
