// Stand-in: the base of the bundled setting entries (FlagSetting, NameValueEntry). It holds a
// name and a display path and raises the change notices that its subclasses call.
using System.ComponentModel;

public abstract class NameValueBase : INotifyPropertyChanging, INotifyPropertyChanged
{
	private readonly string name;
	private readonly string displayPath;

	public event PropertyChangingEventHandler PropertyChanging;
	public event PropertyChangedEventHandler PropertyChanged;

	protected NameValueBase()
	{
	}

	protected NameValueBase(string name, string displayPath)
	{
		this.name = name;
		this.displayPath = displayPath;
	}

	public string GetDisplayPath()
	{
		return displayPath;
	}

	protected void RaisePropertyChanging(string propertyName)
	{
		PropertyChangingEventHandler handler = PropertyChanging;
		if (handler != null)
		{
			handler(this, new PropertyChangingEventArgs(propertyName));
		}
	}

	protected void RaisePropertyChanged(string propertyName)
	{
		PropertyChangedEventHandler handler = PropertyChanged;
		if (handler != null)
		{
			handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
