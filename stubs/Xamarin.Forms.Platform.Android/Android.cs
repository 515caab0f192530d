// Stand-in for the parts of Android (Mono.Android) that the PelviVo.Droid head calls; Mono.Android
// needs the Android workload, which these machines don't have. Each type does what the head
// needs of it and no more: the head's assets are the Assets folder copied beside the build.
using System;
using System.IO;

namespace Android.Content
{
    public class Context
    {
        public Res.AssetManager Assets { get; } = new Res.AssetManager();
    }
}

namespace Android.Content.Res
{
    public class AssetManager
    {
        /// <summary>
        /// Opens a file of the Assets folder; a missing asset throws, as on Android.
        /// </summary>
        public Stream Open(string fileName)
        {
            return File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Assets", fileName));
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }

    public enum ScreenOrientation
    {
        Portrait = 1
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public Content.PM.ConfigChanges ConfigurationChanges { get; set; }
        public Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    /// <summary>
    /// The host starts an activity through the Perform methods, which run its lifecycle
    /// callbacks as Android does.
    /// </summary>
    public class Activity : Content.Context
    {
        public void PerformCreate(OS.Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        public void PerformStart()
        {
            OnStart();
        }

        public void PerformResume()
        {
            OnResume();
        }

        protected virtual void OnCreate(OS.Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }
    }
}

namespace Android.Graphics
{
    public enum TypefaceStyle
    {
        Normal = 0
    }

    public class Typeface
    {
        /// <summary>
        /// Reads the font file from the assets; a missing one throws, as on Android.
        /// </summary>
        public static Typeface CreateFromAsset(Content.Res.AssetManager mgr, string path)
        {
            using (var stream = mgr.Open(path))
            {
                stream.CopyTo(Stream.Null);
            }
            return new Typeface();
        }
    }
}

namespace Android.Widget
{
    public class TextView
    {
        public TextView(Content.Context context)
        {
        }

        public Graphics.Typeface Typeface { get; private set; }

        public void SetTypeface(Graphics.Typeface tf, Graphics.TypefaceStyle style)
        {
            Typeface = tf;
        }
    }
}
