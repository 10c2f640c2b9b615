/*
 * The three indicator bitmaps load once, on first use of the class. A missing resource name gives
 * a null stream, which makes the class fail to initialize.
 */
using System.Drawing;

namespace STEP.Properties
{
    /// <summary>
    /// 指示灯图片，取自嵌入的 Resources/*.png。
    /// </summary>
    internal static class Resources
    {
        internal static readonly Bitmap green = Load("green");
        internal static readonly Bitmap red = Load("red");
        internal static readonly Bitmap none = Load("none");

        static Bitmap Load(string name)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("STEP.Resources." + name + ".png"));
        }
    }
}
