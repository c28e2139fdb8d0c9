using Gml.Launcher.Core.Exceptions;
using ReactiveUI;
using Splat;

namespace Gml.Launcher.ViewModels.Base;

public class ViewModelBase : ReactiveObject
{
    protected static T GetService<T>() =>
        Locator.Current.GetService<T>() ?? throw new ServiceNotFoundException(typeof(T));
}
