/*
 * Creates the Xamarin.Forms app and picks the root page from the constructor argument: "Club"
 * starts a NavigationPage on ClubGame, and any other value, null included, starts it on MainPage.
 * On resume in Club mode, the current page is cast to ClubGame and its board is reinitialised.
 */
using Xamarin.Forms;
using LanvoRio.Pages;
using LanvoRio.Resx;

namespace LanvoRio
{
    public class App : Application
    {
        
        public string AppInfo { get; set; }
        public App(string appname = null)
        {
            //AppInfo is used to change appBar in case new game is called
            AppInfo = appname;
            if (AppInfo != "Club")
                MainPage = new NavigationPage(new MainPage());
            else
                MainPage = new NavigationPage(new ClubGame());
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
            if (AppInfo == "Club")
            {
                ClubGame game = (ClubGame)((NavigationPage)MainPage).CurrentPage;
                game.InitBoard();
            }
        }
    }
}
