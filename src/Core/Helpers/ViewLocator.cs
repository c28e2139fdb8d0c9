/*
 * Avalonia data template that builds a view for any ViewModelBase by reflecting on type names, and
 * shows a TextBlock when no matching view exists.
 */
using System;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Gml.Launcher.ViewModels.Base;

namespace Gml.Launcher.Core.Helpers;

public class ViewLocator : IDataTemplate
{
    public Control Build(object data)
    {
        if (data is null)
        {
            return new TextBlock { Text = "Data is null" };
        }

        // Every "ViewModel" in the full name is replaced, so X.ViewModels.LoginViewModel becomes
        // X.Views.LoginView.
        var name = data.GetType().FullName!.Replace("ViewModel", "View");
        var type = Type.GetType(name);

        if (type != null)
        {
            return (Control)Activator.CreateInstance(type)!;
        }

        return new TextBlock { Text = "Not Found: " + name };
    }

    public bool Match(object data)
    {
        return data is ViewModelBase;
    }
}
