using System.Linq;
using LanvoRio.Controls;
using LanvoRio.Pages;
using Xamarin.Forms;
using Xunit;

namespace PelviVo.Droid.Tests
{
    /// <summary>
    /// PelviVo, the head that loads the Basic edition, worked from its main page.
    /// </summary>
    public class BasicEditionTests
    {
        [Fact]
        public void Launch_ShowsMainPageWithPickersFilledFromResources()
        {
            var main = Phone.Launch();

            Assert.Contains("[screen] LanvoRio.Pages.MainPage", Phone.Output);
            Assert.IsType<MainPage>(main);
            Assert.Equal("Choose your Board", main.FindByName<Label>("labelboards0").Text);
            var pieces = main.FindByName<BindablePicker>("piecePicker").Items;
            Assert.Equal(15, pieces.Count);
            Assert.Equal(new[] { "Pieces", "English", "Español" }, pieces.Take(3));
            Assert.Equal(new[] { "Deep 3 sec", "Deep 2.5 sec", "Deep 2 sec", "Deep 1.5 sec", "Deep 1 sec", "Deep 0.5 sec" },
                main.FindByName<BindablePicker>("deepPicker").Items);
            Assert.False(main.FindByName<BindablePicker>("levelPicker").IsVisible);
            Assert.False(main.FindByName<Label>("labellevelPicker").IsVisible);
        }
    }
}
