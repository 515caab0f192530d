/*
 * Gives each CustomLabel on Android the typeface from the chessmerida.otf asset, loaded once into
 * the shared LabelFont.instance and set again after every element property change.
 */
using Android.Graphics;
using ChessApp.Droid.src.Renders;
using PelviVo.Droid.src.Renders;
using LanvoRio;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(LanvoRio.Controls.CustomLabel), typeof(ChessApp.Droid.src.Renders.CustomLabelRenderer))]

namespace ChessApp.Droid.src.Renders
{
    public class CustomLabelRenderer:LabelRenderer
    {
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only the first property change across all labels reads the asset; later ones reuse
            // that same typeface.
            if (LabelFont.instance == null)
            {
                LabelFont.instance = Typeface.CreateFromAsset(Context.Assets, "chessmerida.otf");
            }
            // Compared by reference, so an unchanged typeface is not set again.
            if (Control.Typeface != LabelFont.instance)
            {
                Control.SetTypeface(LabelFont.instance, Android.Graphics.TypefaceStyle.Normal);
            }
        }
    }

}
