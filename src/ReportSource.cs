using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

/// <summary>
/// The update check's client state, kept as attributes of one element in the client XML file:
/// the installed version, when the last check and usage report ran, which release the user
/// skipped, and whether checks run, run once, and show their log. With no file the defaults hold
/// and nothing is written.
/// </summary>
public sealed class ReportSource
{
    private readonly string clientXmlPath;
    private readonly XmlDocument document = new XmlDocument();

    public ReportSource(string clientXmlPath)
    {
        this.clientXmlPath = clientXmlPath;
        document.XmlResolver = null;
        if (clientXmlPath != null && File.Exists(clientXmlPath))
        {
            try
            {
                document.Load(clientXmlPath);
            }
            catch (XmlException)
            {
                document.RemoveAll();
            }
        }
        if (document.DocumentElement == null)
        {
            document.AppendChild(document.CreateElement("client"));
        }
    }

    /// <summary>
    /// The installed version.
    /// </summary>
    public string GetInstalledVersion()
    {
        return Read("version", Application.ProductVersion);
    }

    /// <summary>
    /// Whether update checks run at all.
    /// </summary>
    public bool IsCheckEnabled()
    {
        return bool.Parse(Read("checkenabled", bool.TrueString));
    }

    /// <summary>
    /// When the last update check ran.
    /// </summary>
    public DateTime GetLastCheckTime()
    {
        return ReadTime("lastcheck");
    }

    /// <summary>
    /// The release the user chose to skip.
    /// </summary>
    public string GetSkippedVersion()
    {
        return Read("skippedversion", string.Empty);
    }

    /// <summary>
    /// Whether the check runs once only.
    /// </summary>
    public bool IsCheckOnce()
    {
        return bool.Parse(Read("checkonce", bool.FalseString));
    }

    /// <summary>
    /// Whether the check's log window is shown.
    /// </summary>
    public bool IsLogShown()
    {
        return bool.Parse(Read("showlog", bool.FalseString));
    }

    /// <summary>
    /// When the last usage report was sent.
    /// </summary>
    public DateTime GetLastReportTime()
    {
        return ReadTime("lastreport");
    }

    public void SaveLastReportTime()
    {
        Write("lastreport", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.RoundtripKind));
    }

    public void SaveLastCheckTime()
    {
        Write("lastcheck", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.RoundtripKind));
    }

    public void SaveSkippedVersion(string version)
    {
        Write("skippedversion", version);
    }

    private string Read(string name, string fallback)
    {
        string value = document.DocumentElement.GetAttribute(name);
        return value.Length == 0 ? fallback : value;
    }

    private DateTime ReadTime(string name)
    {
        string value = Read(name, string.Empty);
        return value.Length == 0 ? DateTime.MinValue : XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.RoundtripKind);
    }

    private void Write(string name, string value)
    {
        document.DocumentElement.SetAttribute(name, value);
        if (clientXmlPath != null)
        {
            document.Save(clientXmlPath);
        }
    }
}
