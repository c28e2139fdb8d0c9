using System;
using System.Collections.Generic;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Layout;
using Gml.Launcher.ViewModels.Pages;

namespace Gml.Launcher.Views.Components;

/// <summary>Title and value rows.</summary>
public class ProfileInfoComponent : ItemsControl
{
    public static readonly StyledProperty<IEnumerable<ProfileInfoItem>?> ProfileInfoItemsProperty =
        AvaloniaProperty.Register<ProfileInfoComponent, IEnumerable<ProfileInfoItem>?>(nameof(ProfileInfoItems));

    public ProfileInfoComponent()
    {
        Bind(ItemsSourceProperty, this.GetObservable(ProfileInfoItemsProperty));
        ItemTemplate = new FuncDataTemplate<ProfileInfoItem>((item, _) => new DockPanel
        {
            Margin = new Thickness(0, 5),
            Children =
            {
                new TextBlock { Text = item.Title, Classes = { "FormText" } },
                new TextBlock { Text = item.Value, HorizontalAlignment = HorizontalAlignment.Right }
            }
        });
    }

    protected override Type StyleKeyOverride => typeof(ItemsControl);

    public IEnumerable<ProfileInfoItem>? ProfileInfoItems
    {
        get => GetValue(ProfileInfoItemsProperty);
        set => SetValue(ProfileInfoItemsProperty, value);
    }
}
