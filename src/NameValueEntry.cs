/// <summary>
/// Sealed NameValueBase subclass that adds only two constructors and no members of its own.
/// </summary>
public sealed class NameValueEntry : NameValueBase
{
    public NameValueEntry()
    {
    }
    
    /// <summary>
    /// Passes type and message unchanged to the base constructor.
    /// </summary>
    public NameValueEntry(string type, string message) : base(type, message)
    {
    }
}
