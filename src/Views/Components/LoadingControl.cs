using System;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Shapes;
using Avalonia.Media;

namespace Gml.Launcher.Views.Components;

/// <summary>A spinner: an arc in the foreground colour, turned by the App's style.</summary>
public class LoadingControl : ContentControl
{
    private readonly Arc _arc = new()
    {
        SweepAngle = 270, StrokeThickness = 4, RenderTransform = new RotateTransform()
    };

    public LoadingControl()
    {
        _arc.Bind(Shape.StrokeProperty, this.GetObservable(ForegroundProperty));
        Content = _arc;
    }

    protected override Type StyleKeyOverride => typeof(ContentControl);

    public double Size
    {
        get => _arc.Width;
        set => _arc.Width = _arc.Height = value;
    }
}
