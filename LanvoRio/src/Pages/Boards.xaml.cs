/*
 * Lists parsed PGN games and opens the chosen one in a Game page. The constructor binds a
 * BoardsModel before InitializeComponent and loads the games after it. The selection handler
 * raises the model's busy flag and the activity indicator around navigation and clears them
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvoRio.Dependency;
using LanvoRio.Model;
using LanvoRio.PGNViewer;
using LanvoRio.Resx;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoRio.Pages
{
    public partial class Boards : ContentPage
    {
        BoardsModel model;
        public Boards(List<PGNGame> items)
        {
            Title = AppResources.SelectBoardTxt;
            // On Windows phones the navigation bar and the title are hidden.
            if (Device.OS == TargetPlatform.Windows && Device.Idiom == TargetIdiom.Phone)
            {
                NavigationPage.SetHasNavigationBar(this, false);
                this.Title = "";
            }
            model = new BoardsModel();
            BindingContext = model;
            InitializeComponent();
            model.Load(items);
        }

        async void BoardSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Resetting SelectedItem to null below raises this event again with null, and this
            // check ignores that call.
            if (e.SelectedItem != null)
            {
                model.IsBusy = true;
                actind.IsRunning = true;
                //We need it to update the Activity Indicator.
                await Task.Delay(1);
                var game = new Game((e.SelectedItem as PGNGame));
                // The stepper is set up before the page is pushed onto the navigation stack.
                game.SetStepper();
                await Navigation.PushAsync(game);
                BoardsLv.SelectedItem = null;
                actind.IsRunning = false;
                model.IsBusy = false;
            }
        }
    }
}
