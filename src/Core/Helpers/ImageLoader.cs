using System;
using System.IO;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Avalonia.Platform;
using Avalonia.Svg.Skia;

namespace Gml.Launcher.Core.Helpers;

public static class ImageLoader
{
    /// <summary>Loads an .svg or a picture from a file path or from an /Assets path.</summary>
    public static IImage Load(string path)
    {
        using var stream = File.Exists(path)
            ? File.OpenRead(path)
            : AssetLoader.Open(new Uri("avares://Gml.Launcher" + path));

        return path.EndsWith(".svg", StringComparison.OrdinalIgnoreCase)
            ? new SvgImage { Source = SvgSource.LoadFromStream(stream) }
            : new Bitmap(stream);
    }
}
