/*
 * An exception that carries a DirectoryMonitorItem along with the usual message and inner
 * exception. Constructors that take an item store it through SetMonitorItem, and catch blocks read
 * it back with GetMonitorItem.
 */
using System;
using System.Runtime.Serialization;
using SyroNor.Utils.DirectoryMonitor.Core;

[Serializable]
public sealed class DirectoryItemException : Exception, ISerializable
{
    DirectoryMonitorItem monitorItem;

    /// <summary>
    /// With no item given, monitorItem stays null and GetMonitorItem returns null.
    /// </summary>
    public DirectoryItemException()
    {
        
    }

    public DirectoryItemException(DirectoryMonitorItem input)
    {
        SetMonitorItem(input);
    }

    public DirectoryItemException(DirectoryMonitorItem input, string message)
        : base(message)
    {
        SetMonitorItem(input);
    }

    public DirectoryItemException(DirectoryMonitorItem input, string message, Exception innerException)
        : base(message, innerException)
    {
        SetMonitorItem(input);
    }

    /// <summary>
    /// Only the base exception state is restored here; monitorItem is not read from info.
    /// </summary>
    protected DirectoryItemException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {

    }

    public DirectoryMonitorItem GetMonitorItem()
    {
        return monitorItem;
    }

    void SetMonitorItem(DirectoryMonitorItem input)
    {
        monitorItem = input;
    }
}
