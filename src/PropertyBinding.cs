/*
 * Pairs a shell property key with a value kind as a value type with its own equality. Two bindings
 * match only when both the kind and the key are equal, and the hash combines the same two fields,
 * so equal bindings hash alike.
 */
#pragma warning disable 1591
/// <summary>
/// Property key and value kind as a pair
/// </summary>
public struct PropertyBinding
{
    private Microsoft.WindowsAPICodePack.Shell.PropertySystem.PropertyKey Key;
    private PropertyValueKind ValueKind;

    public PropertyBinding(Microsoft.WindowsAPICodePack.Shell.PropertySystem.PropertyKey key, PropertyValueKind valueKind) { Key = key; ValueKind = valueKind; }

    public Microsoft.WindowsAPICodePack.Shell.PropertySystem.PropertyKey GetKey() { return Key; }
    public void SetKey(Microsoft.WindowsAPICodePack.Shell.PropertySystem.PropertyKey value) { Key = value; }
    public PropertyValueKind GetValueKind() { return ValueKind; }
    public void SetValueKind(PropertyValueKind value) { ValueKind = value; }

    public static bool operator ==(PropertyBinding x, PropertyBinding y)
    {
        return (x.ValueKind == y.ValueKind) && (x.Key == y.Key);
    }

    public static bool operator !=(PropertyBinding x, PropertyBinding y)
    {
        return !(x == y);
    }

    public override bool Equals(object obj)
    {
        // The exact type check rejects null and boxed values of other types before unboxing, so
        // the cast cannot throw.
        return obj != null && obj.GetType() == typeof(PropertyBinding) && this == (PropertyBinding)obj;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // The multiply-by-31 mix runs unchecked so overflow wraps instead of throwing. For
            // example, a kind hash of 2 and a key hash of 5 give 2*31+5 = 67.
            int hash = ValueKind.GetHashCode();
            hash = (hash * 31) + Key.GetHashCode();
            return hash;
        }
    }
}
