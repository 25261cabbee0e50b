/// <summary>
/// Stores four integer edges of a rectangular region, read and written through get/set method
/// pairs, with no check that left precedes right or top precedes bottom. Equality is by value: the
/// operators, Equals and GetHashCode all use the same four fields.
/// </summary>
public struct Bounds2
{
    private int _left;
    private int _top;
    private int _right;
    private int _bottom;

    public Bounds2(int left, int top,
        int right, int bottom)
    {
        _left = left;
        _top = top;
        _right = right;
        _bottom = bottom;
    }

    #region Properties

    public int GetLeft()
    {
        return _left;
    }

    public void SetLeft(int value)
    {
        _left = value;
    }

    public int GetTop()
    {
        return _top;
    }

    public void SetTop(int value)
    {
        _top = value;
    }

    public int GetRight()
    {
        return _right;
    }

    public void SetRight(int value)
    {
        _right = value;
    }

    public int GetBottom()
    {
        return _bottom;
    }

    public void SetBottom(int value)
    {
        _bottom = value;
    }

    #endregion


    #region Operators

    // equality
    public static bool operator ==(Bounds2 x, Bounds2 y)
    {
        // Two values are equal only when all four edges match. Equals and != both route through
        // this operator.
        return x.GetLeft() == y.GetLeft() &&
                      x.GetTop() == y.GetTop() &&
                      x.GetRight() == y.GetRight() &&
                      x.GetBottom() == y.GetBottom();
    }

    // inequality
    public static bool operator !=(Bounds2 x, Bounds2 y)
    {
        return !(x == y);
    }

    public override bool Equals(object obj)
    {
        // A null or a value of another type yields false before the cast below could fail.
        if ((obj == null) || !(obj is Bounds2))
        {
            return false;
        }

        return (this == (Bounds2)obj);
    }

    public override int GetHashCode()
    {
        int left = this.GetLeft();
        int hash = left.GetHashCode();

        // Each step multiplies by 31, so edge order matters. For (1,2,3,4) the hash runs 1, 33,
        // 1026, 31810.
        hash = (hash * 31) + this.GetTop().GetHashCode();
        hash = (hash * 31) + this.GetRight().GetHashCode();
        hash = (hash * 31) + this.GetBottom().GetHashCode();

        return hash;
    }

    #endregion
}
