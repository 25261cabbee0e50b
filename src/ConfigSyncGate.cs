using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.ComponentModel;
using Microsoft.Win32;
using System.Net;
using System.Windows.Forms;

using System.IO;
using System.Drawing;

public sealed class ConfigSyncGate : IDisposable
{
    private string serverPath;
    private string clientXmlPath;

    private bool forceCheck;
    private bool forceBeforeTime;

    private EventWaitHandle quitEvent;

    private BackgroundWorker worker = new BackgroundWorker();
    private LogForm logForm;
    private TimeSpan checkInterval;
    public bool reportEnabled;
    public Uri reportUri;

    private CheckStartingHandler checkStarting;
    private CheckCompletedHandler checkCompleted;
    private Image image;
    private Icon icon;
    private bool alwaysShowLog;

    /// <summary>
    /// Create new instance of automated update helper
    /// </summary>
    /// <param name="serverPath">Path to read server XML</param>
    public ConfigSyncGate(string serverPath) : this(serverPath, null) { }

    /// <summary>
    /// Create new instance of automated update helper
    /// </summary>
    /// <param name="serverPath">Path to read server XML</param>
    /// <param name="clientXmlPath">Path to write client XML</param>
    public ConfigSyncGate(string serverPath, string clientXmlPath)
        : this(serverPath, clientXmlPath, false)
    {
    }

    /// <summary>
    /// Create new instance of automated update helper
    /// </summary>
    /// <param name="serverPath">Path to read server XML</param>
    /// <param name="clientXmlPath">Path to write client XML</param>
    /// <param name="alwaysShowLog">Always show the log window</param>
    public ConfigSyncGate(string serverPath, string clientXmlPath, bool alwaysShowLog)
    {
        Application.EnableVisualStyles();
        SetImage(null);
        this.clientXmlPath = clientXmlPath;
        SetAlwaysShowLog(alwaysShowLog);
        // logForm must exist before ShowLogIfEnabled, which reads its Width.
        logForm = new LogForm();
        ShowLogIfEnabled();
        worker.WorkerReportsProgress = true;
        worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
        worker.ProgressChanged += delegate(object sender, ProgressChangedEventArgs args)
        {
            // Runs on the thread that started the worker. Code 0 carries a log message and code 1
            // a release to prompt for. Any other code is ignored.
            switch (args.ProgressPercentage)
            {
                case 0: LogMessage(args.UserState.ToString()); break;
                case 1: ShowUpdatePrompt(args.UserState as ReleaseInfo); break;
            }
        };
        // AutoReset lets one Set release a single wait and then resets. A StopChecking call made
        // while a check is running is still seen by the next wait.
        quitEvent = new EventWaitHandle(false, EventResetMode.AutoReset);
        this.serverPath = serverPath;
        logForm.AppendLine(StringResources.GetResourceString(-1661644855) + this.serverPath);
        if (clientXmlPath != null)
        {
            logForm.AppendLine(StringResources.GetResourceString(-1661644823) + this.clientXmlPath);
        }

    }

    /// <summary>
    /// Notifies observer to get latest client content before checking for update
    /// </summary>
    public void AddCheckStarting(CheckStartingHandler handler)
    {
        CheckStartingHandler current = checkStarting;
        CheckStartingHandler previous;
        do
        {
            previous = current;
            CheckStartingHandler combined = (CheckStartingHandler)Delegate.Combine(previous, handler);
            // Retries until no other thread has replaced the delegate between the read and the
            // swap, so concurrent adds are not lost.
            current = Interlocked.CompareExchange(ref checkStarting, combined, previous);
        } while (current != previous);
    }

    public void RemoveCheckStarting(CheckStartingHandler handler)
    {
        CheckStartingHandler current = checkStarting;
        CheckStartingHandler previous;
        do
        {
            previous = current;
            // Same retry loop as for adding, so a concurrent remove is not lost.
            CheckStartingHandler combined = (CheckStartingHandler)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref checkStarting, combined, previous);
        } while (current != previous);
    }

    public void AddCheckCompleted(CheckCompletedHandler handler)
    {
        CheckCompletedHandler current = checkCompleted;
        CheckCompletedHandler previous;
        do
        {
            previous = current;
            CheckCompletedHandler combined = (CheckCompletedHandler)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref checkCompleted, combined, previous);
        } while (current != previous);
    }

    public void RemoveCheckCompleted(CheckCompletedHandler handler)
    {
        CheckCompletedHandler current = checkCompleted;
        CheckCompletedHandler previous;
        do
        {
            previous = current;
            CheckCompletedHandler combined = (CheckCompletedHandler)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref checkCompleted, combined, previous);
        } while (current != previous);
    }

    public Image GetImage()
    {
        return image;
    }

    public void SetImage(Image value)
    {
        image = value;
    }

    public Icon GetIcon()
    {
        return icon;
    }

    public void SetIcon(Icon value)
    {
        icon = value;
    }

    public bool GetAlwaysShowLog()
    {
        return alwaysShowLog;
    }

    public void SetAlwaysShowLog(bool value)
    {
        alwaysShowLog = value;
    }

    public bool IsChecking()
    {
        return worker.IsBusy;
    }

    /// <summary>
    /// Check for updates
    /// </summary>
    /// <param name="checkImmediately">If false, the first check is skipped</param>
    public void CheckNow(bool checkImmediately)
    {
        CheckWithOptions(checkImmediately, false);
    }

    public void CheckWithInterval(bool checkImmediately, TimeSpan interval)
    {
        StartChecking(checkImmediately, false, interval);
    }

    /// <summary>
    /// Check for updates
    /// </summary>
    /// <param name="checkImmediately">If false, the first check is skipped</param>
    /// <param name="forceBeforeTime">If true, check for update even if time window has not passed yet</param>
    public void CheckWithOptions(bool checkImmediately, bool forceBeforeTime)
    {
        // The interval defaults to 24 hours.
        StartChecking(checkImmediately, forceBeforeTime, TimeSpan.FromHours(24));
    }

    /// <summary>
    /// Check for updates
    /// </summary>
    /// <param name="checkImmediately">If false, the first check is skipped</param>
    /// <param name="forceBeforeTime">If true, check for update even if time window has not passed yet</param>
    /// <param name="interval">Interval between consecutive checks</param>
    public void StartChecking(bool checkImmediately, bool forceBeforeTime, TimeSpan interval)
    {
        ShowLogIfEnabled();
        forceCheck = checkImmediately;
        this.forceBeforeTime = forceBeforeTime;
        checkInterval = interval;
        logForm.AppendLine(StringResources.GetResourceString(-1661644875));
        // RunWorkerAsync throws InvalidOperationException if a check loop is already running.
        // IsChecking reports that state.
        worker.RunWorkerAsync();
    }

    /// <summary>
    /// Signals the background check loop to stop.
    /// </summary>
    public void StopChecking()
    {
        quitEvent.Set();
    }

    public void Dispose()
    {
        // Only signals the loop to stop. It returns without waiting for the worker to finish.
        StopChecking();
    }

    /// <summary>
    /// Track application usage
    /// </summary>
    /// <param name="source">Application usage information</param>
    public void SendUsageReport(ReportSource source)
    {
        // skip if tracking is disabled
        if (!reportEnabled)
            return;

        // skip if less than one week had elapsed
        if (DateTime.Now - source.GetLastReportTime() < new TimeSpan(7, 0, 0, 0))
            return;

        // set last time checked to current time
        source.SaveLastReportTime();

        // do tracking in seperate thread
        Thread usageTrackerThread = new Thread(new ParameterizedThreadStart(SendReport));
        usageTrackerThread.Start(source);
    }

    private void SendReport(object state)
    {
        ReportSource source = state as ReportSource;

        string queryString = reportUri.ToString() + StringResources.GetResourceString(-1661645228);

        SystemInfoCollector collector = new SystemInfoCollector(source);
        collector.Collect();
        queryString = collector.BuildReport(queryString);

        HttpWebRequest request = WebRequest.Create(queryString) as HttpWebRequest;

        // The response is disposed only to release the connection. Its body is never read. An
        // unreachable server or an error status drops this report; it runs on its own thread,
        // where the exception would otherwise end the program.
        try
        {
            using (WebResponse response = request.GetResponse())
            {
                response.Close();
            }
        }
        catch (WebException)
        {
        }
    }

    /// <summary>
    /// Get latest software information from web
    /// </summary>
    public bool CheckForUpdate(ReportSource source, out ReleaseInfo release)
    {
        LogMessage(StringResources.GetResourceString(-1661645220));

        UpdateCheckRequest request = new UpdateCheckRequest(serverPath, source);
        release = request.GetRelease();

        if (release == null)
        {
            LogMessage(StringResources.GetResourceString(-1661645211));
            return false;
        }

        LogMessage(StringResources.GetResourceString(-1661645302));

        source.SaveLastCheckTime();
        // This plain string match against source.GetSkippedVersion() runs before the numeric
        // comparison, so "1.2" and "1.2.0" do not count as equal here.
        if (release.Version.Equals(source.GetSkippedVersion()))
        {
            LogMessage(StringResources.GetResourceString(-1661645103) + source.GetSkippedVersion() + StringResources.GetResourceString(-1661645156));
            return false;
        }

        Version installedVersion = new Version(source.GetInstalledVersion());
        // System.Version compares each part as a number, so "1.10" is newer than "1.9". Parts that
        // are left out count as lower, so "1.2" is older than "1.2.0". A string that is not two to
        // four numeric parts makes the constructor throw.
        Version serverVersion = new Version(release.Version);
        if (serverVersion <= installedVersion)
        {
            LogMessage(StringResources.GetResourceString(-1661645180) + source.GetInstalledVersion() + StringResources.GetResourceString(-1661645156));
            return false;
        }
        return true;
    }

    /// <summary>
    /// Get usage information
    /// </summary>
    public ReportSource CreateUpdateConfig()
    {
        return new ReportSource(clientXmlPath);
    }

    public void ShowUpdatePrompt(ReleaseInfo release)
    {
        BrowserInfoDialog dialog = new BrowserInfoDialog(release, GetImage(), GetIcon());
        dialog.TopMost = true;

        // Only No stores the version and only Yes opens the update window. Closing the dialog any
        // other way does neither, so the same release is offered again at the next check.
        DialogResult result = dialog.ShowDialog();

        // Skip this update, write to disk and do nothing until next time
        if (result == DialogResult.No)
        {
            ReportSource source = new ReportSource(clientXmlPath);
            source.SaveSkippedVersion(release.Version);
            return;
        }

        // Update clicked
        if (result == DialogResult.Yes)
        {
            ShowUpdateWindow(release);
        }
    }

    public void LogMessage(string message)
    {
        // Calls from the worker thread are routed through ReportProgress code 0. This needs
        // WorkerReportsProgress, which is set in the constructor.
        if (logForm.InvokeRequired) // Check to see if on different thread
            worker.ReportProgress(0, message); // raise event on main thread
        else
            logForm.AppendLine(message);
    }

    private void Worker_DoWork(object sender, DoWorkEventArgs args)
    {
        // forceCheck is read once here. Later calls to StartChecking do not change this pass.
        bool keepRunning = true, respectInterval = true, checkNow = forceCheck, firstPass = true;

        do
        {
            bool updateFound = false;

            // Fire the 'before update' event
            if (checkStarting != null)
                checkStarting(this);

            // Skip only 1st time
            if (!checkNow)
            {
                // On this skipped first pass, checkStarting and checkCompleted still fire, and the
                // loop still waits a full interval.
                LogMessage(StringResources.GetResourceString(-1661648557));
                checkNow = true;
            }
            else
            {
                LogMessage(StringResources.GetResourceString(-1661648543));
                LogMessage(StringResources.GetResourceString(-1661648633));

                ReportSource source = CreateUpdateConfig();

                // Skip every interval, unless forced
                bool useInterval = respectInterval;
                // forceBeforeTime bypasses the interval only on the first pass. firstPass is
                // cleared at the end of every pass.
                if (firstPass)
                    if (useInterval)
                        useInterval = !forceBeforeTime;

                bool skipCheck = false;
                if (useInterval)
                {
                    TimeSpan elapsed = DateTime.Now - source.GetLastCheckTime();
                    // For example, with a 24 h interval and a last check 20 h ago, this pass is
                    // skipped and the log shows 1440 minutes.
                    if (elapsed < checkInterval)
                    {
                        LogMessage(string.Format(StringResources.GetResourceString(-1661648577), checkInterval.TotalMinutes));
                        skipCheck = true;
                    }
                }
                else
                {
                    // The bypass lasts for one pass only. The next pass honours the interval
                    // again.
                    respectInterval = true;
                }

                if (!skipCheck)
                {
                    if (!source.IsCheckEnabled())
                    {
                        LogMessage(StringResources.GetResourceString(-1661648399));
                    }
                    else
                    {
                        // If source.IsCheckOnce() is true, the loop ends after this pass.
                        keepRunning = !source.IsCheckOnce();

                        // Do anonymous tracking if enabled
                        SendUsageReport(source);

                        ReleaseInfo release = null;
                        updateFound = CheckForUpdate(source, out release);

                        if (updateFound)
                        {
                            LogMessage(StringResources.GetResourceString(-1661648496) + source.GetInstalledVersion() + StringResources.GetResourceString(-1661648462) + release.Version);
                            // The prompt has to run on the UI thread. ReportProgress does not
                            // wait, so this loop goes on to its wait while the dialog is open.
                            worker.ReportProgress(1, release); // run on main thread
                        }
                    }
                }
            }

            firstPass = false;

            // Notify after update completed
            if (checkCompleted != null)
                checkCompleted(this, updateFound);

            LogMessage(string.Format(StringResources.GetResourceString(-1661648465), checkInterval.TotalMinutes));

            if (!keepRunning) // stop if no further checks are required
                break;

            // Wait for the check interval before checking again.
            int ch = WaitHandle.WaitAny(new WaitHandle[] { quitEvent }, checkInterval);

            // WaitAny returns 0 when quitEvent is set and WaitTimeout once checkInterval passes.
            // It throws ArgumentOutOfRangeException if checkInterval is negative (other than -1
            // ms, which waits forever) or above Int32.MaxValue ms, about 24.8 days.
            if (ch == WaitHandle.WaitTimeout)
            {
                LogMessage(string.Format(StringResources.GetResourceString(-1661648865), checkInterval.TotalMinutes));
            }
            else if (ch == 0) // signalled to quit
            {
                LogMessage(StringResources.GetResourceString(-1661648848));
                break;
            }
            else if (ch == 1)
            {
                LogMessage(StringResources.GetResourceString(-1661648850));
                respectInterval = false;
            }

        } while (keepRunning);
    }

    /// <summary>
    /// Show the update window
    /// </summary>
    private void ShowUpdateWindow(ReleaseInfo release)
    {
        UpdateWindow window = new UpdateWindow(this, release, clientXmlPath, GetImage(), GetIcon(), false);
        window.ShowDialog();
    }

    private void ShowLogIfEnabled()
    {
        ReportSource source = new ReportSource(clientXmlPath);
        if (source.IsLogShown() || GetAlwaysShowLog())
        {
            // Places the log at the top-right of the primary screen. For example, a 1920 px wide
            // screen and a 400 px form give x = 1520.
            logForm.Location = new Point(Screen.PrimaryScreen.Bounds.Width - logForm.Width, 0);
            logForm.Show();
        }
    }

}
