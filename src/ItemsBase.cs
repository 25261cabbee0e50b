/*
 * Abstract dialog-control base whose XAML child content maps to the property named Items;
 * constructors forward their arguments to DialogControl.
 */
using System.Windows.Markup;

[ContentProperty("Items")]
public abstract class ItemsBase : DialogControl
{
    /// <summary>
    /// Starts false and changes only through the setter below; this class never checks a name's
    /// length itself.
    /// </summary>
    private bool _isNameOver25Chars = false;

    protected ItemsBase()
    {
    }

    protected ItemsBase(string c)
        : base(c)
    {
    }

    protected ItemsBase(string c, string e)
        : base(c, e)
    {
    }

    public bool GetIsNameOver25Chars()
    {
        return _isNameOver25Chars;
    }

    public void SetIsNameOver25Chars(bool val)
    {
        _isNameOver25Chars = val;
    }
}
