/*
 * Holds a native handle, flags, pointer, context, kind and owner that are set only by the internal
 * constructor and read through getters. Equality and hashing both use all six fields, so equal
 * values also hash alike.
 */
using System;

public struct NetworkObject
{
  IntPtr handle;

  uint flags;

  IntPtr pointer;
  IntPtr context;
  int kind;
  ResourceOwner owner;

  internal NetworkObject(IntPtr handle, uint flags, IntPtr pointer, IntPtr context, int kind, ResourceOwner owner)
  {
    this.handle = handle;
    this.flags = flags;
    this.pointer = pointer;
    this.context = context;
    this.kind = kind;
    this.owner = owner;
  }

  public IntPtr GetHandle()
  {
    return handle;
  }

  public uint GetFlags()
  {
    return flags;
  }

  public IntPtr GetPointer()
  {
    return pointer;
  }

  public IntPtr GetContext()
  {
    return context;
  }

  public int GetKind()
  {
    return kind;
  }

  public ResourceOwner GetOwner()
  {
    return owner;
  }

  public static bool operator ==(NetworkObject leftEvent, NetworkObject rightEvent)
  {
    // Two values are equal only when all six fields match; the owners are compared with
    // ResourceOwner's own == operator.
    return (leftEvent.GetHandle() == rightEvent.GetHandle()
      && leftEvent.GetFlags() == rightEvent.GetFlags()
      && leftEvent.GetPointer() == rightEvent.GetPointer()
      && leftEvent.GetContext() == rightEvent.GetContext()
      && leftEvent.GetKind() == rightEvent.GetKind()
      && leftEvent.GetOwner() == rightEvent.GetOwner()
    );
  }

  public static bool operator !=(NetworkObject leftEvent, NetworkObject rightEvent)
  {
    return !(leftEvent == rightEvent);
  }

  public override bool Equals(Object obj)
  {
    // If parameter is null return false.
    if (obj == null || !(obj is NetworkObject))
    {
      return false;
    }
    else
    {
      // Unboxes the value and reuses the == operator, so Equals always agrees with it.
      return (this == (NetworkObject)obj);
    }
  }

  public override int GetHashCode()
  {
    // Each step multiplies the running value by 31 before adding the next field's hash, so field
    // order matters; for example, hashes 1 then 2 give 1*31+2=33.
    int result = this.GetHandle().GetHashCode();
    result = (result * 31) + this.GetFlags().GetHashCode();
    result = (result * 31) + this.GetPointer().GetHashCode();
    result = (result * 31) + this.GetContext().GetHashCode();
    result = (result * 31) + this.GetKind().GetHashCode();
    result = (result * 31) + this.GetOwner().GetHashCode();
    return result;
  }

}
