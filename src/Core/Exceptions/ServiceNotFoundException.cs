using System;

namespace Gml.Launcher.Core.Exceptions;

public class ServiceNotFoundException : Exception
{
    /// <summary>
    /// Keeps the requested service type that was not found. Message stays the base default.
    /// </summary>
    public ServiceNotFoundException(Type eType)
    {
        NotFoundedService = eType;
    }
    
    public Type NotFoundedService { get; }
}
