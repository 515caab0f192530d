/*
 * Page that shows usage instructions under a localized title, using the Basic description when
 * App.AppInfo is "Basic" and the full description otherwise.
 */
using LanvoRio.Resx;
using Xamarin.Forms;

using Xamarin.Forms.Xaml;

namespace LanvoRio.Pages
{
    
    public class HowTo : ContentPage
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private global::Xamarin.Forms.Label lblhow;

        public HowTo()
        {
            Title = AppResources.HowToText;
            
            // lblhow is found by name only inside InitializeComponent, so it is null until this
            // call and must not be touched before it.
            InitializeComponent();

            if(((App) App.Current).AppInfo == "Basic")
            {
                lblhow.Text = AppResources.HowToDescBasic;
                return;
            }
            
            lblhow.Text = AppResources.HowToDesc;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private void InitializeComponent()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(HowTo));
            lblhow = this.FindByName<global::Xamarin.Forms.Label>("lblhow");
        }
    }
}
