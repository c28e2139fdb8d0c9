/*
 * Exception that records which service type was not found; it passes no message, so the base
 * Exception default message applies.
 */
using System;

namespace Gml.Launcher.Core.Exceptions;

public class ServiceNotFoundException : Exception
{
    public ServiceNotFoundException(Type serviceType)
    {
        NotFoundedService = serviceType;
    }
    
    public Type NotFoundedService { get; }
}
