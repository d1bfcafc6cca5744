// Stands in for Noah's shared style library (BusinessControls.Controls), which can't be had: a plain stand-in.
namespace BusinessControls.Controls
{
    public static class StyleInitializer
    {
        // Noah's styles are not here: the view keeps WPF's own
        public static void SetUpStyleInitializer()
        {
        }
    }
}
