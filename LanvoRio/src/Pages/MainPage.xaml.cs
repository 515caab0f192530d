/*
 * Start screen that uses a MainPageModel as its binding context: the constructor loads the XAML,
 * hides level selection unless App.AppInfo is null, and has the model restore saved choices. The
 * stepper and picker handlers copy each new choice into the model, which persists it. Tapping the
 * image runs StartClicked, which asks the model for random games from the level or normal source
 * and opens a multi-board page or a single game page.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;

using Xamarin.Forms.Xaml;

using LanvoRio.Model;

using Plugin.Settings;

using LanvoRio.Resx;

using System.Threading.Tasks;
using LanvoRio.PGNViewer;
using LanvoRio.Controls;

namespace LanvoRio.Pages
{

    public class MainPage : ContentPage
    {
        MainPageModel model;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private global::Xamarin.Forms.Image imgbtn;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private global::Xamarin.Forms.Label labelboards0;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private global::Xamarin.Forms.Label labelboards;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private global::Xamarin.Forms.Stepper stepperboards;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private BindablePicker deepPicker;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private BindablePicker piecePicker;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private global::Xamarin.Forms.Label labellevelPicker;
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private BindablePicker levelPicker;

        public MainPage()
        {
            global::Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);

            model = new MainPageModel();

            // BindingContext is set before InitializeComponent, so bindings in the XAML resolve
            // against the model as soon as they are created.
            BindingContext = model;
            
            InitializeComponent();

            labelboards0.Text = AppResources.BoardsTxt;
            
            // The level picker only feeds the level-mode source, which StartClicked uses when
            // AppInfo is null, so any named variant hides it.
            if (((App)App.Current).AppInfo != null)
            {
                labellevelPicker.IsVisible = false;
                levelPicker.IsVisible = false;
            }

            model.Load();

           
        
            // The tap runs StartClicked through a Command; being async void, it is not awaited,
            // and its errors are handled inside it.
            imgbtn.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    StartClicked();
                }),
                NumberOfTapsRequired = 1
            });
            
        }

        /// <summary>
        /// The null checks matter because InitializeComponent assigns these fields only after
        /// LoadFromXaml returns, so an event raised while the XAML loads finds them null.
        /// </summary>
        void Boardchanged(object sender, ValueChangedEventArgs e)
        {
            if (stepperboards != null)
            {
                // Stepper.Value is a double, and the cast drops any fraction to give a whole board
                // count.
                model.SelectedBoards = (int)stepperboards.Value;
            }
            
        }

        void PieceChanged(object sender, EventArgs e)
        {
            if (piecePicker != null)
            {
                model.SelectecPieces = (string)piecePicker.SelectedItem;
            }
        }

        void LevelChanged(object sender, EventArgs e)
        {
            if (levelPicker != null)
            {
                model.SelectecLevel = (string)levelPicker.SelectedItem;
            }
        }

        void DeepChanged(object sender, EventArgs e)
        {
            if (deepPicker != null)
            {
                model.SelectedDeep = (string)deepPicker.SelectedItem;
            }
        }

        void HowtoClicked(object sender, EventArgs e)
        {
            // PushAsync is not awaited, so IsBusy is cleared straight away rather than after the
            // page appears.
            model.IsBusy = true;
            Navigation.PushAsync(new HowTo(), true);
            model.IsBusy = false;
        }

        /// <summary>
        /// Pulses the image while the model stays busy; only the grow step is awaited, so the fade
        /// and the shrink start without waiting for each other.
        /// </summary>
        async void Effect()
        {
            while (model.IsBusy)
            {
                    imgbtn.FadeTo(1.0, 750, Easing.Linear);
                    await imgbtn.ScaleTo(2.0, 1500, Easing.CubicInOut);
                    imgbtn.ScaleTo(1.0, 500, Easing.Linear);
            }
            
        }

        /// <summary>
        /// Grows the image, loads the games, shrinks it back and navigates; any exception on the
        /// way is caught, the image is reset, and an alert follows once IsBusy is cleared.
        /// </summary>
        async void StartClicked()
        {
            
            model.IsBusy = true;
            bool error = false;
            try
            {
                await imgbtn.ScaleTo(2.0, 1500, Easing.CubicInOut);

                int countboards = model.SelectedBoards;

                var items = new List<LanvoRio.PGNViewer.PGNGame>();

                // AppInfo null selects the level mode, which maps game numbers through
                // ConfigGames.Ranges; any named variant uses the normal mode.
                if (((App)App.Current).AppInfo == null)
                {
                    items = await model.GetRandomGames(countboards);
                }

                else
                {
                    items = await model.GetRandomGamesNormal(countboards);
                }
                   
                
                // Several boards open the Boards page with the whole list; one board opens a Game
                // page for the first item, and an empty list makes First throw into the catch
                // below.
                if (countboards > 1)
                {
                    await Task.WhenAll(
                        imgbtn.ScaleTo(1.0, 500, Easing.Linear));

                    await Navigation.PushAsync(new Boards(items), true);
                }
                else
                {
                    await Task.WhenAll(
                        imgbtn.ScaleTo(1.0, 500, Easing.Linear));
                    
                    var game = new Game(items.First());
                    game.SetStepper();
                    await Navigation.PushAsync(game, true);
                }
                
            }
            catch (Exception ex)
            {
                error = true;
                await Task.WhenAll(
                    imgbtn.ScaleTo(1.0, 500, Easing.Linear));
            }

            model.IsBusy = false;

            if(error)
                await App.Current.MainPage.DisplayAlert("Error", "Sorry, an error has ocurred", "OK");
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "0.0.0.0")]
        private void InitializeComponent()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(MainPage));
            imgbtn = this.FindByName<global::Xamarin.Forms.Image>("imgbtn");
            labelboards0 = this.FindByName<global::Xamarin.Forms.Label>("labelboards0");
            labelboards = this.FindByName<global::Xamarin.Forms.Label>("labelboards");
            stepperboards = this.FindByName<global::Xamarin.Forms.Stepper>("stepperboards");
            deepPicker = this.FindByName<BindablePicker>("deepPicker");
            piecePicker = this.FindByName<BindablePicker>("piecePicker");
            labellevelPicker = this.FindByName<global::Xamarin.Forms.Label>("labellevelPicker");
            levelPicker = this.FindByName<BindablePicker>("levelPicker");
        }
    }

}
