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
        }

        static SortAdorner()
        {
            ResourceStrings.Initialize();
            _AscGeometry = Geometry.Parse(ResourceStrings.GetString(0));
            _DescGeometry = Geometry.Parse(ResourceStrings.GetString(44));
        }
    }
}
