using System;
using System.Drawing;

/// <summary>
/// A button in the thumbnail toolbar of an application's taskbar button.
/// </summary>
public sealed class ThumbnailToolBar : IDisposable
{
    #region Private Fields
    private ThumbButton nativeButton;
    private EventHandler<WindowEventArgs> clicked;
    private bool isInitializing;
    private Icon icon;
    private string tooltip;
    private bool interactive;
    private uint id;
    private ThumbButtonFlags thumbButtonFlags;
    private IntPtr parentHandle;   // the handle of the window whose thumbnail toolbar contains this button
    private bool controlAdded;
    private bool enabled = true;
    private bool visible = true;
    private bool keepsOpen = true;
    private static uint id_counter = 101;
    #endregion

    #region Public Interface

    #region Public Constructor
    /// <summary>
    /// Initializes a new instance of the ThumbnailToolBar class with an icon, and a string 
    /// that is displayed as a tooltip.
    /// </summary>
    /// <param name="icon">The icon to be loaded.</param>
    /// <param name="tooltip">The string that is displayed as a tooltip for the button.</param>
    public ThumbnailToolBar(Icon icon, string tooltip)
    {
        // While this is true, UpdateButtons returns at once. The setters below can then run before
        // nativeButton exists without ToNativeButton touching a null field.
        isInitializing = true;

        // Set the ID for this button
        SetId(id_counter);
        // Ids are handed out from one static counter shared by all buttons. Each instance takes
        // the current value, starting at 101, and the counter then moves on by one.
        if (id_counter == int.MaxValue)
        {
            id_counter = 101; // Reset the counter to avoid collision with frequently used Ids
        }
        else
        {
            // Increment the counter for the next button
            id_counter++;
        }

        // Set the ToolbarButton properties
        SetIcon(icon);
        SetTooltip(tooltip);
        SetVisible(true);
        nativeButton = new ThumbButton();

        // Cleared only after nativeButton is created, so later property changes reach the taskbar
        // once the button is attached.
        isInitializing = false;
    }
    #endregion

    #region Public Events

    /// <summary>
    /// Adds a handler that runs when the thumbnail toolbar button is clicked
    /// </summary>
    public void AddButtonClicked(EventHandler<WindowEventArgs> value)
    {
        EventHandler<WindowEventArgs> handler;
        // Lock-free add: the new delegate list is published only if no other thread replaced it in
        // the meantime. Otherwise the loop rereads and tries again.
        EventHandler<WindowEventArgs> current = this.clicked;
        do
        {
            handler = current;
            // Combining with a null list yields just value, so the first handler needs no special
            // case.
            EventHandler<WindowEventArgs> newClicked = (EventHandler<WindowEventArgs>)Delegate.Combine(handler, value);
            current = System.Threading.Interlocked.CompareExchange(ref this.clicked, newClicked, handler);
        } while (current != handler);
    }

    /// <summary>
    /// Removes a handler that runs when the thumbnail toolbar button is clicked
    /// </summary>
    public void RemoveButtonClicked(EventHandler<WindowEventArgs> value)
    {
        EventHandler<WindowEventArgs> handler;
        // Same compare-and-swap retry as AddButtonClicked. Removing a handler that was never added
        // leaves the list unchanged.
        EventHandler<WindowEventArgs> current = this.clicked;
        do
        {
            handler = current;
            EventHandler<WindowEventArgs> newClicked = (EventHandler<WindowEventArgs>)Delegate.Remove(handler, value);
            current = System.Threading.Interlocked.CompareExchange(ref this.clicked, newClicked, handler);
        }
        while (current != handler);
    }
    #endregion
    #endregion

    #region Internal/Framework Interface

    internal uint GetId()
    {
        return id;
    }

    internal void SetId(uint value)
    {
        id = value;
    }

    #region Public Properties

    #region Icon

    /// <summary>
    /// Gets the icon displayed in the toolbar button.
    /// </summary>
    public Icon GetIcon()
    {
        return icon;
    }

    /// <summary>
    /// Sets the icon displayed in the toolbar button.
    /// </summary>
    public void SetIcon(Icon value)
    {
        if (icon != value)
        {
            icon = value;
            UpdateButtons();
        }
    }

    #endregion

    #region Tooltip

    /// <summary>
    /// Gets the tooltip of the button.
    /// </summary>
    public string GetTooltip()
    {
        return tooltip;
    }

    /// <summary>
    /// Sets the tooltip of the button.
    /// </summary>
    public void SetTooltip(string value)
    {
        if (tooltip != value)
        {
            tooltip = value;
            UpdateButtons();
        }
    }

    #endregion

    #region Enabled

    /// <summary>
    /// Gets a value indicating whether this toolbar button is enabled.
    /// </summary>
    public bool IsEnabled()
    {
        // Reads the stored flag bits rather than the enabled field, so the result follows whatever
        // SetFlags last wrote.
        return ((GetFlags() & ThumbButtonFlags.Disabled) == 0);
    }

    /// <summary>
    /// Sets a value indicating whether this toolbar button is enabled.
    /// </summary>
    public void SetEnabled(bool value)
    {
        // Unchanged values return early, so no native update is sent.
        if (enabled != value)
        {
            enabled = value;
            if (value == true)
            {
                SetFlags(GetFlags() & ~ThumbButtonFlags.Disabled);
            }
            else
            {
                SetFlags(GetFlags() | ThumbButtonFlags.Disabled);
            }
            UpdateButtons();
        }
    }

    #endregion

    #region Visible

    /// <summary>
    /// Gets a value indicating whether this button is visible.
    /// </summary>
    public bool IsVisible()
    {
        return ((GetFlags() & ThumbButtonFlags.Hidden) == 0);
    }

    /// <summary>
    /// Sets a value indicating whether this button is visible.
    /// </summary>
    public void SetVisible(bool value)
    {
        if (value != visible)
        {
            visible = value;
            if (value == true)
            {
                SetFlags(GetFlags() & ~ThumbButtonFlags.Hidden);
            }
            else
            {
                SetFlags(GetFlags() | ThumbButtonFlags.Hidden);
            }
            UpdateButtons();
        }
    }

    #endregion

    #region Interactive

    /// <summary>
    /// Gets a value indicating whether the dismiss-on-click flag is set.
    /// </summary>
    public bool IsInteractive()
    {
        return ((GetFlags() & ThumbButtonFlags.DismissOnClick) != 0);
    }

    /// <summary>
    /// Sets or clears the dismiss-on-click flag.
    /// </summary>
    public void SetInteractive(bool value)
    {
        if (value != interactive)
        {
            interactive = value;
            if (value == true)
            {
                // Each setter edits only its own bit and keeps the rest, because one flags word
                // carries all button states.
                SetFlags(GetFlags() | ThumbButtonFlags.DismissOnClick);
            }
            else
            {
                SetFlags(GetFlags() & ~ThumbButtonFlags.DismissOnClick);
            }
            UpdateButtons();
        }
    }

    #endregion

    #region KeepsOpen

    /// <summary>
    /// Gets a value indicating whether the non-interactive flag is cleared.
    /// </summary>
    public bool KeepsOpen()
    {
        return ((GetFlags() & ThumbButtonFlags.NonInteractive) == 0);
    }

    /// <summary>
    /// Clears or sets the non-interactive flag.
    /// </summary>
    public void SetKeepsOpen(bool value)
    {
        if (value != keepsOpen)
        {
            keepsOpen = value;
            if (value == true)
            {
                SetFlags(GetFlags() & ~ThumbButtonFlags.NonInteractive);
            }
            else
            {
                SetFlags(GetFlags() | ThumbButtonFlags.NonInteractive);
            }
            UpdateButtons();
        }
    }

    #endregion
    #endregion
    #endregion

    #region Internal Properties

    internal ThumbButtonFlags GetFlags()
    {
        return thumbButtonFlags;
    }

    internal void SetFlags(ThumbButtonFlags value)
    {
        thumbButtonFlags = value;
    }

    #region Internal Methods
    /// <summary>
    /// Refreshes the same cached structure from the current properties on every call.
    /// </summary>
    internal ThumbButton ToNativeButton()
    {
        nativeButton.dwFlags = GetFlags();
        nativeButton.szTip = GetTooltip();
        nativeButton.hIcon = GetIcon() != null ? GetIcon().Handle : IntPtr.Zero;
        nativeButton.iId = GetId();
        // The mask tells the native side which members to read. Flags are always sent. Tooltip and
        // icon are sent only when set, so a null value never goes out as a member to apply.
        nativeButton.dwMask = ThumbButtonMask.FLAGS;
        if (GetTooltip() != null)
        {
            nativeButton.dwMask |= ThumbButtonMask.TOOLTIP;
        }
        if (GetIcon() != null)
        {
            nativeButton.dwMask |= ThumbButtonMask.ICON;
        }
        return nativeButton;
    }

    internal void RaiseClicked(ThumbnailWindow window)
    {
        // Nothing is raised without subscribers or without a window. The handlers are read once,
        // so a handler removed on another thread meanwhile cannot leave a null to invoke.
        EventHandler<WindowEventArgs> handler = clicked;
        if (handler != null && window != null)
        {
            // A window handle takes precedence over the control. The return keeps one click from
            // firing the handlers twice.
            if (window.GetWindowHandle() != IntPtr.Zero)
            {
                handler(this, new WindowEventArgs(window.GetWindowHandle(), this));
                return;
            }

            if (window.GetWindowsControl() != null)
            {
                handler(this, new WindowEventArgs(window.GetWindowsControl(), this));
            }
        }
    }
    #endregion

    /// <summary>
    /// Gets the handle of the window whose thumbnail toolbar contains this button
    /// </summary>
    internal IntPtr GetWindowHandle()
    {
        return parentHandle;
    }

    internal void SetWindowHandle(IntPtr value)
    {
        parentHandle = value;
    }

    /// <summary>
    /// Gets a value indicating whether the thumbnail toolbar
    /// has been added to the parent taskbar button
    /// </summary>
    internal bool IsAttached()
    {
        return controlAdded;
    }

    internal void SetAttached(bool value)
    {
        controlAdded = value;
    }
    #endregion

    /// <summary>
    /// Updates the toolbar button with the new property values
    /// </summary>
    internal void UpdateButtons()
    {
        // Update only at runtime and not during initializing
        if (isInitializing || !IsAttached())
        {
            return;
        }
        // Initialize the button structure
        ThumbButton[] buttons = { ToNativeButton() };
        // The array always holds exactly this one button, which matches the count of 1.
        HResult ret = TaskbarHolder.GetInstance().ThumbBarUpdateButtons(
            GetWindowHandle(), 1, buttons);

        // A failed native update surfaces as a ShellException thrown to the caller of the setter.
        if (!HResultHelper.Succeeded(ret))
        {
            throw new ShellException(ret);
        }
    }

    ~ThumbnailToolBar()
    {
        // Nothing managed is touched from the finalizer, because the icon may already have been
        // finalized.
        ReleaseResources(false);
    }

    /// <summary>
    /// Releases all resources used by this <see cref="ThumbnailToolBar"/> class.
    /// </summary>
    public void Dispose()
    {
        ReleaseResources(true);
        // Dispose has already released everything, so the finalizer is no longer needed.
        GC.SuppressFinalize(this);
    }

    public void ReleaseResources(bool disposing)
    {
        if (disposing)
        {
            // The icon passed in is disposed here, so it must not be shared with other owners
            // still using it.
            if (GetIcon() != null)
            {
                GetIcon().Dispose();
            }
            tooltip = null;
        }
    }
}
