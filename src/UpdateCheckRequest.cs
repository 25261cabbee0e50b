using System;
using System.Net;
using System.Xml;

public delegate void CheckStartingHandler(ConfigSyncGate sender);

public delegate void CheckCompletedHandler(ConfigSyncGate sender, bool updateFound);

/// <summary>
/// The newest release that the update server offers.
/// </summary>
public sealed class ReleaseInfo
{
    public ReleaseInfo(string version)
    {
        Version = version;
    }

    public string Version { get; private set; }
}

/// <summary>
/// Reads the release information, an element with a version attribute such as
/// &lt;release version="1.2.0"/&gt;, from the server address.
/// </summary>
public sealed class UpdateCheckRequest
{
    private readonly string serverPath;

    public UpdateCheckRequest(string serverPath, ReportSource source)
    {
        this.serverPath = serverPath;
    }

    /// <summary>
    /// The offered release, or null when the server cannot be reached or its answer is not a
    /// release with a version.
    /// </summary>
    public ReleaseInfo GetRelease()
    {
        try
        {
            WebRequest request = WebRequest.Create(serverPath);
            request.Timeout = 15000;
            using (WebResponse response = request.GetResponse())
            {
                var document = new XmlDocument { XmlResolver = null };
                document.Load(response.GetResponseStream());
                string version = document.DocumentElement.GetAttribute("version");
                Version parsed;
                return System.Version.TryParse(version, out parsed) ? new ReleaseInfo(version) : null;
            }
        }
        catch (WebException)
        {
            return null;
        }
        catch (XmlException)
        {
            return null;
        }
        catch (UriFormatException)
        {
            return null;
        }
    }
}

/// <summary>
/// Adds this system's and program's versions to the usage report address.
/// </summary>
public sealed class SystemInfoCollector
{
    private readonly ReportSource source;
    private string query = string.Empty;

    public SystemInfoCollector(ReportSource source)
    {
        this.source = source;
    }

    public void Collect()
    {
        query = "version=" + Uri.EscapeDataString(source.GetInstalledVersion())
            + "&os=" + Uri.EscapeDataString(Environment.OSVersion.VersionString)
            + "&clr=" + Uri.EscapeDataString(Environment.Version.ToString());
    }

    public string BuildReport(string baseQuery)
    {
        return baseQuery + query;
    }
}
