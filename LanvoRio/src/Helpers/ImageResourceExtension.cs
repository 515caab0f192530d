/*
 * XAML markup extension that yields an ImageSource embedded in the App assembly; a null Source
 * gives null, and any other Source is overwritten with AppResources.ImageStart before loading.
 */
using System;

using Xamarin.Forms;

using Xamarin.Forms.Xaml;

using LanvoRio.Config;

using LanvoRio.Resx;

namespace LanvoRio.Helpers
{
    [ContentPropertyAttribute("Source")]
    public class ImageResourceExtension : IMarkupExtension
    {
        public string Source { get; set; }

        public Object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Source == null)
            {
                return null;
            }

            Source = AppResources.ImageStart;

            return ImageSource.FromResource(Source, typeof(App));
        }
    }
}
