/*
 * Exception that carries only a message, passed unchanged to the base Exception.
 */
using System;

namespace Gml.Launcher.Core.Exceptions;

public class MinecraftException : Exception
{
    public MinecraftException(string message) : base(message) { }
}
