using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[DebuggerNonUserCode]
internal class ImageResources
{
    private static ResourceManager resourceMan;

    private static System.Globalization.CultureInfo resourceCulture;

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if (resourceMan == null)
            {
                resourceMan = new ResourceManager("WindowsFormsAppConverter.Properties.Resources", typeof(ImageResources).Assembly);
            }
            return resourceMan;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
        get { return resourceCulture; }
        set { resourceCulture = value; }
    }

    internal static Bitmap SplitIcon
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return (Bitmap)ResourceManager.GetObject("SplitIcon", resourceCulture); }
    }

    internal static Bitmap AppIcon
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return (Bitmap)ResourceManager.GetObject("AppIcon", resourceCulture); }
    }
}
