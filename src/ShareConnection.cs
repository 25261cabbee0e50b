using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

/// <summary>
/// A class that manages a network connection. It provides methods to
/// allow the use of UNC file paths and network resouces that require
/// user authentication.
/// </summary>
internal sealed class ShareConnection : IDisposable
{
    private bool disposed = false;

    public ShareConnection()
    {
    }

    public void Dispose()
    {

        // Disconnect runs at most once per instance, whether reached through Dispose or the
        // finalizer.
        if (disposed == false)
            Disconnect();

        disposed = true;

        GC.SuppressFinalize(this);
    }

    ~ShareConnection()
    {
        Dispose();
    }

    /// <summary>
    /// Kept from a successful Connect so Disconnect names the same share; empty until then.
    /// </summary>
    string remoteName = string.Empty;

    #region PInvoke

    [DllImport("Netapi32.dll", EntryPoint = "NetUseAdd",
      CharSet = CharSet.Unicode,
      SetLastError = true)]
    internal static extern uint NetUseAdd(
                string UncServerName,
                uint Level,
                ref ShareUseInfo Buf,
                out uint ParmError);


    /// <summary>
    /// Encapsulates the logic to open a network connection to a remote shared folder
    /// using Windows credentials.
    /// </summary>
    /// <param name="remoteUNC">The shared folder on the remote server</param>
    /// <param name="username">The login username</param>
    /// <param name="domainName">The domain of the login user</param>
    /// <param name="password">The login password</param>
    /// <returns>True if succeeded, otherwise false</returns>
    public bool ConnectToShare(string remoteUNC, string username, string domainName, string password)
    {
        try
        {
            ShareUseInfo useinfo = new ShareUseInfo();

            useinfo.RemoteName = remoteUNC;
            useinfo.UserName = username;
            useinfo.DomainName = domainName;
            useinfo.Password = password;
            // AsgType 0 requests a disk share; LocalName stays null, so no drive letter is mapped.
            useinfo.AsgType = 0;
            useinfo.UseCount = 1;

            uint returncode;
            uint paramError;
            // Level 2 tells NetUseAdd the buffer has the USE_INFO_2 layout that ShareUseInfo
            // mirrors.
            returncode = NetUseAdd(null,
                2,
                ref useinfo,
                out paramError);

            // Failures come back as a nonzero status and give false; only exceptions from the call
            // itself reach the catch. A share that failed, for example one already connected by
            // someone else, is not kept, so Dispose never deletes a connection it did not make.
            if (returncode == 0)
                this.remoteName = remoteUNC;
            return (returncode == 0);
        }
        catch
        {
            throw new ExternalException(StringResources.GetResourceString(-1661644445), new Win32Exception(Marshal.GetLastWin32Error()));
        }
    }

    [DllImport("Netapi32.dll", EntryPoint = "NetUseDel",
      CharSet = CharSet.Unicode,
      SetLastError = true)]
    internal static extern uint NetUseDel(
                string UncServerName,
                string UseName,
                uint ForceLevel);

    /// <summary>
    /// Closes a network connection
    /// </summary>
    /// <returns>True if succeeded</returns>
    public bool Disconnect()
    {
        try
        {
            // Force level 2 closes the connection even while files on it are still open.
            uint returncode = NetUseDel(null, remoteName, 2);

            return (returncode == 0);
        }
        catch
        {
            throw new ExternalException(StringResources.GetResourceString(-1661644509), new Win32Exception(Marshal.GetLastWin32Error()));
        }
    }

    /// <summary>
    /// Field order and types mirror USE_INFO_2; reordering them breaks marshalling.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct ShareUseInfo
    {
        internal string LocalName;
        internal string RemoteName;
        internal string Password;
        internal uint Status;
        internal uint AsgType;
        internal uint RefCount;
        internal uint UseCount;
        internal string UserName;
        internal string DomainName;
    }
    #endregion //PInvoke
}
