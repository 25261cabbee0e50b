/// <summary>
/// Holds one boolean next to the path and extensions passed to its base. SetFlag calls
/// RaisePropertyChanging before writing the field and RaisePropertyChanged after it, both with the
/// same resource key.
/// </summary>
public class FlagSetting : NameValueBase
{
    bool flag;

    public FlagSetting()
    {
        
    }

    public FlagSetting(string path, string extensions)
        : base(path, extensions)
    {
        
    }

    public bool GetFlag()
    {
        return flag;
    }

    public void SetFlag(bool value)
    {
        RaisePropertyChanging(StringResources.GetResourceString(-1661661498));
        flag = value;
        RaisePropertyChanged(StringResources.GetResourceString(-1661661498));
    }
}
