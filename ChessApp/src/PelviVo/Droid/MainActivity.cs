/*
 * Starts the Android app in one portrait-locked activity: Forms is initialized before the shared
 * App, built with "Basic", is loaded.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Xamarin.Forms;
using LanvoRio;
using Android.Content.Res;

namespace PelviVo.Droid
{
    /// <summary>
    /// Screen size and orientation changes are handled in place, so they do not recreate the
    /// activity.
    /// </summary>
    [Activity(Label = "PelviVo", Icon = "@drawable/icon", 
              ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsApplicationActivity
    {
        protected override void OnCreate(Bundle bundle)
        {

            base.OnCreate(bundle);

            Forms.Init(this, bundle);

            
            LoadApplication(new App("Basic"));
            
        }
    }
}
