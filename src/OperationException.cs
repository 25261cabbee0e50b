/*
 * Declares a sealed, serializable exception for failed operations; its constructors only pass a
 * message, an inner exception or serialization data through to Exception.
 */
using System;

[global::System.Serializable]
public sealed class OperationException : Exception
{
    public OperationException() { }
    public OperationException(string message) : base(message) { }
    public OperationException(string message, Exception inner) : base(message, inner) { }
    protected OperationException(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
        : base(info, context) { }
}
