using Avalonia.Controls;
using Avalonia.Metadata;

namespace Gml.Launcher.Views.Components;

/// <summary>A framed stack: the children given to it stand one under another.</summary>
public class StackFrameBorder : Border
{
    private readonly StackPanel _stack = new();

    public StackFrameBorder() => Child = _stack;

    [Content]
    public Controls Children => _stack.Children;

    public double Spacing
    {
        get => _stack.Spacing;
        set => _stack.Spacing = value;
    }
}
