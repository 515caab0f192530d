using Android.Graphics;

namespace PelviVo.Droid.src.Renders
{
    /// <summary>
    /// The chess typeface, loaded once by the label renderer and shared by every label.
    /// </summary>
    public static class LabelFont
    {
        public static Typeface instance;
    }
}
