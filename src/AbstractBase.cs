/// <summary>
/// An empty abstract class with no members; derived types inherit nothing from it.
/// </summary>
public abstract class AbstractBase
{
}
