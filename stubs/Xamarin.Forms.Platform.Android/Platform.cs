// Stand-in for Xamarin.Forms' Android platform: the activity that loads the app, the platform
// that shows its pages, laid out on the phone's screen, and gives each view its registered
// renderer, and the label renderer. Each page shown or pushed is printed as
// "[screen] <page class> <title>".
using System;
using System.ComponentModel;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsApplicationActivity : global::Android.App.Activity
    {
        Application application;

        protected void LoadApplication(Application application)
        {
            this.application = application;
            Platform.SetPage(application.MainPage);
        }

        protected override void OnStart()
        {
            base.OnStart();
            application?.SendStart();
        }

        protected override void OnResume()
        {
            base.OnResume();
            application?.SendResume();
        }
    }

    public interface IVisualElementRenderer
    {
        void SetElement(VisualElement element);
    }

    public static class Platform
    {
        static readonly BindableProperty RendererProperty =
            BindableProperty.CreateAttached("Renderer", typeof(IVisualElementRenderer), typeof(Platform), null);

        public static IVisualElementRenderer GetRenderer(VisualElement bindable)
        {
            return (IVisualElementRenderer)bindable.GetValue(RendererProperty);
        }

        internal static void SetPage(Page page)
        {
            var navigation = page as NavigationPage;
            if (navigation != null)
                navigation.Pushed += (sender, e) => Show(e.Page);
            Attach(page);
            Show(navigation != null ? navigation.CurrentPage : page);
        }

        static void Show(Page page)
        {
            Attach(page);
            page.Layout(new Rectangle(Point.Zero, Device.Info.ScaledScreenSize));
            Console.WriteLine(("[screen] " + page.GetType().FullName + " " + page.Title).TrimEnd());
        }

        /// <summary>
        /// Enables the element and its children on the platform and gives each view that has a
        /// registered renderer its own instance, which then follows the view's changes.
        /// </summary>
        static void Attach(Element element)
        {
            var view = element as VisualElement;
            if (view != null && GetRenderer(view) == null)
            {
                view.IsPlatformEnabled = true;
                var type = Registrar.Registered.GetHandlerType(view.GetType());
                if (type != null)
                {
                    var renderer = (IVisualElementRenderer)Activator.CreateInstance(type);
                    view.SetValue(RendererProperty, renderer);
                    renderer.SetElement(view);
                }
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
                Attach(child);
        }
    }

    public class LabelRenderer : IVisualElementRenderer
    {
        public LabelRenderer()
        {
            Context = Forms.Context;
            Control = new global::Android.Widget.TextView(Context);
        }

        public global::Android.Content.Context Context { get; }

        public global::Android.Widget.TextView Control { get; }

        public void SetElement(VisualElement element)
        {
            element.PropertyChanged += OnElementPropertyChanged;
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }
}
