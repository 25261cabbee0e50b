/*
 * Watches one directory with a FileSystemWatcher and turns its created, changed, deleted and
 * renamed events into EventMessage objects for the EventDispatcher set as the watcher's
 * synchronizing object. For the selected event types it then starts a configured program in the
 * background, with placeholders for path, type, old path and user filled in, and plays an optional
 * sound. Settings come from the constructor, EditItem or ReadXml, and each of these rebuilds the
 * watcher through SetupMonitoring. ReadXml passes no sync object, so a deserialized item has no
 * watcher until EditItem supplies one. A username opens a share connection, and the password is
 * written to XML only in encrypted form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Media;
using System.Net;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SyroNor.Utils.DirectoryMonitor.Helpers;
using SyroNor.Utils.NetworkEnumerators;

namespace SyroNor.Utils.DirectoryMonitor.Core {
  /// <summary>
  /// One monitored directory with its event filter, launch settings, sound and credentials; it owns
  /// the watcher, the sound player and the share connection, all released in Dispose.
  /// </summary>
  [Serializable]
  public sealed class DirectoryMonitorItem : IDisposable, IXmlSerializable {
    #region Constants

    /// <summary>
    /// Passphrase for Encrypt and Decrypt; its ASCII bytes also serve as the salt, so both methods
    /// derive identical key and IV bytes.
    /// </summary>
    private const string ENCRYPTION_KEY = @"ENCRYPTION_KEY_PLACEHOLDER";

    #endregion Constants

    #region Private Members

    /// <summary>
    /// Replaced on every SetupMonitoring call; its SynchronizingObject is the dispatcher that every
    /// event handler and LaunchApplication look up.
    /// </summary>
    private FileSystemWatcher fileSystemWatcher;
    /// <summary>
    /// Opened only when a username is set, and closed again in EditItem and Dispose.
    /// </summary>
    private ShareConnection smbConnection;
    /// <summary>
    /// When false, SetupMonitoring leaves the watcher without a path and with events off; EditItem
    /// always resets it to true.
    /// </summary>
    private bool checkExists;
    private string directoryPath;
    private DirectoryMonitorTypes eventTypes;
    private string executeApplication;
    private string executeApplicationParameters;
    private bool executeSilent;
    private bool executeNoLog;
    /// <summary>
    /// Seconds LaunchApplication waits after the file has settled, before the program is started.
    /// </summary>
    private short executeDelay;
    private readonly SynchronizedCollection<ProcessStartInfo> applicationQueue = new SynchronizedCollection<ProcessStartInfo>();
    private bool includeSubdirectories;
    private bool includeEventUser;
    private SoundPlayer sound;
    private bool loopSound;
    /// <summary>
    /// Empty until set by the caller, by ReadXml or lazily by GenerateSpecificLogFileName.
    /// </summary>
    private string logFileName;
    private string username;
    /// <summary>
    /// Held as plain text in memory; only WriteXml encrypts it.
    /// </summary>
    private string password;

    #endregion Private Members

    #region Constructors

    /// <summary>
    /// Leaves every field at its default, with no watcher; used when the item is filled by ReadXml.
    /// </summary>
    public DirectoryMonitorItem() {
    }

    /// <summary>
    /// Unlike EditItem, this stores includeEventUser as given even for local paths; GetEventUser
    /// still returns an empty user for anything that is not a UNC path.
    /// </summary>
    public DirectoryMonitorItem(ISynchronizeInvoke syncObject, string directoryPath, DirectoryMonitorTypes types = DirectoryMonitorTypes.NewFile, string executeApplication = "", string executeApplicationParameters = "", bool includeSubdirectories = true, bool includeEventUser = false, bool checkExists = true, string logFileName = "", bool executeSilent = false, bool executeNoLog = false, short executeDelay = 0, string soundFile = "", bool loopSound = false, string username = "", string password = "")
      : this() {
      if (!string.IsNullOrEmpty(directoryPath)) {
        // Trailing separators go first, so "C:\Data\\" becomes "C:\Data"; the watcher and the log
        // file name both use this form.
        this.DirectoryPath = directoryPath.TrimEnd(Path.DirectorySeparatorChar).Trim();
      }
      this.EventTypes = types;

      this.CheckExists = checkExists;

      this.ExecuteApplication = executeApplication ?? string.Empty;
      this.ExecuteApplicationParameters = executeApplicationParameters ?? string.Empty;
      this.IncludeSubdirectories = includeSubdirectories;
      this.IncludeEventUser = includeEventUser;
      this.ExecuteSilent = executeSilent;
      this.ExecuteNoLog = executeNoLog;
      this.ExecuteDelay = executeDelay;
      this.LogFileName = logFileName ?? string.Empty;
      this.Username = username ?? string.Empty;
      this.Password = password ?? string.Empty;
      // A name without a backslash gets the fixed domain prefix, so the split below always yields
      // a user and a domain part.
      if (this.Username.Length > 0 && !this.Username.Contains(@"\")) {
        this.Username = @"workstation.example\" + this.Username;
      }
      // For "DOM\alice", Last() gives "alice" as the user and First() gives "DOM" as the domain.
      if (!string.IsNullOrEmpty(username)) {
        this.smbConnection = new ShareConnection();
        this.smbConnection.ConnectToShare(this.DirectoryPath,
                                          this.Username.Split(new[] { '\\' }).Last(),
                                          this.Username.Split(new[] { '\\' }).First(),
                                          this.Password);
      }
      // The sound is set before monitoring starts, so an event arriving right away finds the
      // player ready.
      this.SetSound(soundFile, loopSound);
      // Passing true makes the watcher report directory name changes as well as file names.
      this.SetupMonitoring(syncObject, true);
    }

    #endregion Constructors

    #region Public Properties

    public bool CheckExists {
      get { return this.checkExists; }
      private set { this.checkExists = value; }
    }

    public string DirectoryPath {
      get { return this.directoryPath; }
      private set { this.directoryPath = value; }
    }

    public DirectoryMonitorTypes EventTypes {
      get { return this.eventTypes; }
      private set { this.eventTypes = value; }
    }

    public string ExecuteApplication {
      get { return this.executeApplication; }
      private set { this.executeApplication = value; }
    }

    public string ExecuteApplicationParameters {
      get { return this.executeApplicationParameters; }
      private set { this.executeApplicationParameters = value; }
    }

    public bool ExecuteSilent {
      get { return this.executeSilent; }
      private set { this.executeSilent = value; }
    }
    
    public bool ExecuteNoLog {
      get { return this.executeNoLog; }
      private set { this.executeNoLog = value; }
    }

    public short ExecuteDelay {
      get { return this.executeDelay; }
      private set { this.executeDelay = value; }
    }

    public bool IncludeSubdirectories {
      get { return this.includeSubdirectories; }
      private set { this.includeSubdirectories = value; }
    }

    public bool IncludeEventUser {
      get { return this.includeEventUser; }
      private set { this.includeEventUser = value; }
    }

    public SoundPlayer Sound {
      get { return this.sound; }
      private set { this.sound = value; }
    }

    public bool LoopSound {
      get { return this.loopSound; }
      private set { this.loopSound = value; }
    }

    /// <summary>
    /// Returns the location even when the file was missing at load time, since SetSound keeps a
    /// player for any non-empty path; this lets WriteXml save the path.
    /// </summary>
    public string SoundFilePath {
      get {
        if (this.Sound != null) {
          return this.Sound.SoundLocation;
        }
        return string.Empty;
      }
    }

    public string LogFileName {
      get { return this.logFileName; }
      private set { this.logFileName = value; }
    }

    public string Username {
      get { return this.username; }
      private set { this.username = value; }
    }

    public string Password {
      get { return this.password; }
      private set { this.password = value; }
    }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// Copies another item's settings into this one; the sound is reloaded from its path rather
    /// than sharing the other item's player.
    /// </summary>
    public void EditItem(ISynchronizeInvoke syncObject, DirectoryMonitorItem item) {
      if (item != null) {
        this.EditItem(syncObject, item.DirectoryPath, item.EventTypes, item.ExecuteApplication, item.ExecuteApplicationParameters, item.IncludeSubdirectories, item.IncludeEventUser, item.LogFileName, item.ExecuteSilent, item.ExecuteNoLog, item.ExecuteDelay, item.SoundFilePath, item.LoopSound, item.Username, item.Password);
      }
    }

    /// <summary>
    /// Reconfigures the item in place: the old connection is closed, a new one opened if a username
    /// is set, the sound reloaded and the watcher rebuilt.
    /// </summary>
    public void EditItem(ISynchronizeInvoke syncObject, string directoryPath, DirectoryMonitorTypes types, string executeApplication, string executeApplicationParameters, bool includeSubdirectories, bool includeEventUser, string logFileName, bool executeSilent, bool executeNoLog, short executeDelay, string soundFile, bool loopSound, string username, string password) {
      if (!string.IsNullOrEmpty(directoryPath)) {
        this.DirectoryPath = directoryPath.TrimEnd(Path.DirectorySeparatorChar).Trim();
        // The event user is kept only for paths starting with two separators, because GetEventUser
        // can only query a server named in a UNC path; an empty directoryPath leaves both values
        // unchanged.
        this.IncludeEventUser = includeEventUser && directoryPath.StartsWith(string.Concat(Path.DirectorySeparatorChar, Path.DirectorySeparatorChar), StringComparison.Ordinal);
      }
      this.EventTypes = types;

      // Edited items always require the directory to exist before the watcher is pointed at it.
      this.CheckExists = true;

      this.ExecuteApplication = executeApplication;
      this.ExecuteApplicationParameters = executeApplicationParameters;
      this.ExecuteSilent = executeSilent;
      this.ExecuteNoLog = executeNoLog;
      this.ExecuteDelay = executeDelay;
      this.IncludeSubdirectories = includeSubdirectories;
      this.LogFileName = logFileName;
      this.Username = username ?? string.Empty;
      this.Password = password ?? string.Empty;

      // The old connection is dropped before a new one is opened, so a changed share or account
      // never keeps the previous session.
      if (this.smbConnection != null) {
        this.smbConnection.Dispose();
        this.smbConnection = null;
      }
      
      if (this.Username.Length > 0 && !this.Username.Contains(@"\")) {
        this.Username = @"workstation.example\" + this.Username;
      }
      if (!string.IsNullOrEmpty(this.Username)) {
        this.smbConnection = new ShareConnection();
        // Split always returns at least one element, so for "DOM\alice" these pick "alice" as the
        // user and "DOM" as the domain.
        this.smbConnection.ConnectToShare(this.DirectoryPath, 
                                          this.Username.Split(new[] { '\\' }).LastOrDefault(), 
                                          ArrayHelper.FirstOrDefault(this.Username.Split(new[] { '\\' })), 
                                          this.Password);
      }

      this.SetSound(soundFile, loopSound);

      // Handlers are detached from the old watcher before SetupMonitoring disposes it and
      // subscribes the new one.
      if (this.fileSystemWatcher != null) {
        this.fileSystemWatcher.Created -= this.FileCreated;
        this.fileSystemWatcher.Changed -= this.FileChanged;
        this.fileSystemWatcher.Deleted -= this.FileDeleted;
        this.fileSystemWatcher.Renamed -= this.FileRenamed;
        this.fileSystemWatcher.Error -= this.HandleFileSystemWatcherError;
      }
      this.SetupMonitoring(syncObject, true);
      // With no event type selected, the item keeps its watcher but stops receiving events;
      // IsAvailable then reports whether the directory exists.
      if (!this.IsCheckingForNewFiles && !this.IsCheckingForModifications && !this.IsCheckingForDeletions && !this.IsCheckingForRenames) {
        this.fileSystemWatcher.EnableRaisingEvents = false;
      }
    }
    
    /// <summary>
    /// Win32 errors from the watcher grow its buffer by doubling; starting at 8192 bytes, three
    /// such errors reach 65536, and the fourth marks the item unavailable through the IsAvailable
    /// setter.
    /// </summary>
    private void HandleFileSystemWatcherError(object sender, ErrorEventArgs e) {
      // The exact-type test means subclasses of Win32Exception are ignored here.
      if (e.GetException() != null && e.GetException().GetType() == typeof(Win32Exception)) {
        FileSystemWatcher fw = sender as FileSystemWatcher;
        if (fw.InternalBufferSize < 65536) {
          try {
            fw.InternalBufferSize *= 2;
          } catch (Exception) {
            // Ignore
          }
        } else {
          this.IsAvailable = false;
        }
      }
    }
    
    /// <summary>
    /// Created is always subscribed, so the dispatcher hears about every new path even when NewFile
    /// is not selected; the flag tells it whether the type is wanted, and its return value decides
    /// whether the program and sound run.
    /// </summary>
    private void FileCreated(object sender, FileSystemEventArgs e) {
      FileSystemWatcher fileSystemWatcher = sender as FileSystemWatcher;
      var synchro = fileSystemWatcher.SynchronizingObject as EventDispatcher;
      if (synchro != null) {
        if (IsIncluded(e.FullPath)) {
          try {
            EventMessage eventMessage = new EventMessage {
              DirectoryPath = fileSystemWatcher.Path,
              EventType = DirectoryMonitorTypes.NewFile,
              FullPath = e.FullPath,
              User = this.GetEventUser(Path.GetDirectoryName(e.FullPath))
            };
            
            if (synchro.MessageReceived(eventMessage, this, this.IsCheckingForNewFiles)) {
              if (this.IsCheckingForNewFiles) {
                this.LaunchApplication(e.FullPath, string.Empty, eventMessage.EventType, eventMessage.User);

                if (this.Sound != null) {
                  synchro.PlaySound(this.Sound, this.LoopSound);
                }
              }
            }
            
            // A newly created directory, for example one moved in with its content, gets no
            // separate events for the files already inside it, so they are reported here by
            // walking its tree.
            if (Directory.Exists(e.FullPath) && (File.GetAttributes(e.FullPath) & FileAttributes.Directory) == FileAttributes.Directory) {
              this.QueueFilesInDirectory(fileSystemWatcher.Path, e.FullPath, synchro);
            }
          } catch (PathTooLongException) {
            // Ignore
          }
        }
      }
    }
    
    /// <summary>
    /// Subscribed only when Renamed is selected; the old path travels in the message and becomes
    /// the old-path placeholder of the launched program.
    /// </summary>
    private void FileRenamed(object sender, RenamedEventArgs e)
    {
        FileSystemWatcher fileSystemWatcher = sender as FileSystemWatcher;
    var synchro = fileSystemWatcher.SynchronizingObject as EventDispatcher;
    if (synchro != null)
    {
        if (IsIncluded(e.FullPath))
        {
            try
            {
                EventMessage eventMessage = new EventMessage
                {
                    DirectoryPath = fileSystemWatcher.Path,
                    EventType = DirectoryMonitorTypes.Renamed,
                    FullPath = e.FullPath,
                    OldFullPath = e.OldFullPath,
                    User = this.GetEventUser(Path.GetDirectoryName(e.FullPath))
                };
                
                if (synchro.MessageReceived(eventMessage, this, this.IsCheckingForRenames))
                {
                    if (this.IsCheckingForRenames)
                    {
                        this.LaunchApplication(e.FullPath, e.OldFullPath, eventMessage.EventType, eventMessage.User);

                        if (this.Sound != null)
                        {
                            synchro.PlaySound(this.Sound, this.LoopSound);
                        }
                    }
                }
            }
            catch (PathTooLongException)
            {
                // Ignore
            }
        }
    }
    }

    /// <summary>
    /// Deleted is always subscribed; there is no existence check because the path is already gone.
    /// </summary>
    private void FileDeleted(object sender, FileSystemEventArgs e) {
      FileSystemWatcher fileSystemWatcher = sender as FileSystemWatcher;
      var synchro = fileSystemWatcher.SynchronizingObject as EventDispatcher;
      if (synchro != null) {
        if (IsIncluded(e.FullPath)) {
          try {
            EventMessage eventMessage = new EventMessage {
              DirectoryPath = fileSystemWatcher.Path,
              EventType = DirectoryMonitorTypes.Deleted,
              FullPath = e.FullPath,
              User = this.GetEventUser(Path.GetDirectoryName(e.FullPath))
            };

            if (synchro.MessageReceived(eventMessage, this, this.IsCheckingForDeletions)) {
              if (this.IsCheckingForDeletions) {
                this.LaunchApplication(e.FullPath, String.Empty, eventMessage.EventType, eventMessage.User);

                if (this.Sound != null) {
                  synchro.PlaySound(this.Sound, this.LoopSound);
                }
              }
            }
          } catch (PathTooLongException) {
            // Ignore
          }
        }
      }
    }

    private void FileChanged(object sender, FileSystemEventArgs e) {
      // Drops change events for paths that are no longer files, for example a file removed right
      // after being written; ordinary directory changes carry the Directory attribute and fail the
      // second clause.
      if (File.Exists(e.FullPath) || (Directory.Exists(e.FullPath) && (File.GetAttributes(e.FullPath) & FileAttributes.Directory) != FileAttributes.Directory)) {
        FileSystemWatcher fileSystemWatcher = sender as FileSystemWatcher;
        var synchro = fileSystemWatcher.SynchronizingObject as EventDispatcher;
        if (synchro != null) {
          if (IsIncluded(e.FullPath)) {
            try {
              EventMessage eventMessage = new EventMessage {
                DirectoryPath = fileSystemWatcher.Path,
                EventType = DirectoryMonitorTypes.Modified,
                FullPath = e.FullPath,
                User = this.GetEventUser(Path.GetDirectoryName(e.FullPath))
              };

              if (synchro.MessageReceived(eventMessage, this, this.IsCheckingForModifications)) {
                if (this.IsCheckingForModifications) {
                  this.LaunchApplication(e.FullPath, String.Empty, eventMessage.EventType, eventMessage.User);

                  if (this.Sound != null) {
                    synchro.PlaySound(this.Sound, this.LoopSound);
                  }
                }
              }
            } catch (PathTooLongException) {
              // Ignore
            }
          }
        }
      }
    }

    /// <summary>
    /// Guesses which remote user caused an event on a UNC path by enumerating the server's
    /// sessions, shares and open connections. It returns empty when the feature is off or the path
    /// is local, a user string when the match succeeds, and EventUserNotFound otherwise.
    /// </summary>
    private string GetEventUser(string path) {
      path = path.Replace('/', Path.DirectorySeparatorChar);
      if (!this.IncludeEventUser || !path.StartsWith(string.Concat(Path.DirectorySeparatorChar, Path.DirectorySeparatorChar), StringComparison.Ordinal)) {
        return string.Empty;
      }

      try {
        // For "\\srv\share\dir" the parts are "srv", "share" and "dir"; the first two name the
        // server and share to query.
        string[] pathParts = path.Split(new[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
        string server = pathParts[0];
        string share = pathParts[1];
        List<NetSession502> sessions = null;
        SessionEnumerator.EnumerateSessions(server, null, out sessions);

        List<SharedFolder> shares;
        ShareEnumerator.EnumerateShares(server, null, out shares);
        List<ConnectionInfo> connections;
        ConnectionEnumerator.EnumerateConnections(server, out connections);

        // Keeps only connections to this share name that are in use and whose path matches a
        // listed share path.
        connections.RemoveAll(c => !c.GetNetName().Equals(share, StringComparison.OrdinalIgnoreCase) || c.GetCurrentUses() == 0 || !shares.Any(s => s.GetPath().TrimEnd('\\').Equals(c.GetPath(), StringComparison.OrdinalIgnoreCase)));
        // Any count other than one connection is treated as ambiguous and ends in
        // EventUserNotFound.
        if (connections.Count == 1) {
          shares.RemoveAll(s => !s.GetPath().StartsWith(connections[0].GetPath().TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase));
          // Sessions survive only when their user also appears on one of the remaining shares.
          sessions.RemoveAll(c => !shares.Any(s => s.GetUserName().Equals(c.GetUserName(), StringComparison.OrdinalIgnoreCase)));
        
          if (sessions.Count == 1) {
            return sessions[0].GetUserName() + "@" + GetHostName(sessions[0].GetClientName());
          }

          if (sessions.Count > 0) {
            // Takes the smallest session time among users other than the one running this process;
            // if every session belongs to that user, First throws and the catch returns
            // EventUserNotFound.
            uint leastActiveTime = sessions.Where(r => !WindowsUser(r)).OrderBy(lr => lr.GetTime()).First().GetTime();
            var validSessions = sessions.Where(r => r.GetTime() == leastActiveTime).ToList();

            if (sessions.Count > 1 && validSessions.Any(WindowsUser)) {
              if (validSessions.Count > 1) {
                // Of several sessions sharing that time, the process owner's own sessions are
                // dropped unless their time is zero; for "alice" at 3 and the owner at 3, only
                // alice remains.
                validSessions.RemoveAll(c => WindowsUser(c) && c.GetTime() != 0);
              } else {
                // Falls back to the next larger session time, but only if it is at most 2, and
                // takes every session with that time.
                var second = sessions.Where(c => c.GetTime() > leastActiveTime && c.GetTime() <= 2).OrderBy(c => c.GetTime()).FirstOrDefault();
                if (second != null) {
                  validSessions = sessions.Where(c => c.GetTime() == second.GetTime()).ToList();
                }
              }
            }

            // Several equally likely users are all listed, as in "User(s): alice@host1,
            // bob@host2".
            if (validSessions.Count > 1) {
              StringBuilder sb = new StringBuilder();
              foreach (NetSession502 item in validSessions) {
                if (sb.Length > 0) {
                  sb.Append(", ");
                } else {
                  sb.Append("User(s): ");
                }
                sb.Append(item.GetUserName()).Append("@").Append(GetHostName(item.GetClientName()));
              }

              return sb.ToString();
            }

            var only = validSessions.First();
            return only.GetUserName() + "@" + GetHostName(only.GetClientName());
          }
        }
      } catch (Exception ex) {
        // Any enumeration or lookup failure is logged and reported as EventUserNotFound rather
        // than stopping the event.
        LogManager.GetLogger().ErrorException(Labels.GetEventUserErrorMessage, ex);
      }

      return Labels.EventUserNotFound;
    }

    /// <summary>
    /// Compares with the process account name minus its domain, so "DOM\svc" is matched against
    /// "svc" while ignoring case.
    /// </summary>
    private static bool WindowsUser(NetSession502 session) {
      return session.GetUserName().Equals(WindowsIdentity.GetCurrent().Name.Split(new[] { '\\' }).Last(), StringComparison.OrdinalIgnoreCase);
    }
    
    /// <summary>
    /// Reports every included file under a new directory as a NewFile event, files first and then
    /// subdirectories depth first. Each level has its own try, so an access error skips the rest of
    /// that directory but not its siblings. Every file also runs GetEventUser, which may query the
    /// server each time.
    /// </summary>
    private void QueueFilesInDirectory(string watchPath, string newDirectoryPath, EventDispatcher monitorService) {
      try {
        if (Directory.Exists(newDirectoryPath)) {
          foreach (string filePath in Directory.GetFiles(newDirectoryPath)) {
            if (IsIncluded(filePath)) {
              EventMessage eventMessage = new EventMessage {
                DirectoryPath = watchPath,
                EventType = DirectoryMonitorTypes.NewFile,
                FullPath = filePath,
                User = this.GetEventUser(Path.GetDirectoryName(filePath))
              };

              if (monitorService.MessageReceived(eventMessage, this, this.IsCheckingForNewFiles)) {
                if (this.IsCheckingForNewFiles) {
                  this.LaunchApplication(filePath, String.Empty, eventMessage.EventType, eventMessage.User);

                  if (this.Sound != null) {
                    monitorService.PlaySound(this.Sound, this.LoopSound);
                  }
                }
              }
            }
          }
        }

        if (Directory.Exists(newDirectoryPath)) {
          foreach (string dirPath in Directory.GetDirectories(newDirectoryPath)) {
            this.QueueFilesInDirectory(watchPath, dirPath, monitorService);
          }
        }
      } catch (UnauthorizedAccessException uaEx) {
        LogManager.GetLogger().WarnException(Labels.DirectoryNotAcessibleMessage, uaEx);
      } catch (IOException ioEx) {
        LogManager.GetLogger().WarnException(Labels.DirectoryNotAcessibleMessage, ioEx);
      }
    }

    /// <summary>
    /// Builds a log name from the watched folder only when none is set, and stores it so later
    /// calls reuse it. For "C:\Data\Incoming", an existing "Incoming" plus the log extension in
    /// logPath leads to "Incoming1", "Incoming2" and so on; "C:\Data\My.Files" yields "My" because
    /// the extension is stripped.
    /// </summary>
    public string GenerateSpecificLogFileName(string logPath) {
      if (string.IsNullOrEmpty(this.LogFileName)) {
        int count = 0;
        string fileName = Path.Combine(logPath, Path.GetFileNameWithoutExtension(this.DirectoryPath));
        while (File.Exists((count == 0 ? fileName : fileName + count) + Labels.LogExtension)) {
          count++;
        }

        this.LogFileName = Path.GetFileName((count == 0 ? fileName : fileName + count) + Labels.LogExtension);
      }
      return this.LogFileName;
    }

    /// <summary>
    /// Each of these four properties tests one bit of the EventTypes flags value, so several can be
    /// true at once.
    /// </summary>
    public bool IsCheckingForNewFiles {
      get { return (this.EventTypes & DirectoryMonitorTypes.NewFile) == DirectoryMonitorTypes.NewFile; }
    }

    public bool IsCheckingForRenames {
      get { return (this.EventTypes & DirectoryMonitorTypes.Renamed) == DirectoryMonitorTypes.Renamed; }
    }

    public bool IsCheckingForModifications {
      get { return (this.EventTypes & DirectoryMonitorTypes.Modified) == DirectoryMonitorTypes.Modified; }
    }

    public bool IsCheckingForDeletions {
      get { return (this.EventTypes & DirectoryMonitorTypes.Deleted) == DirectoryMonitorTypes.Deleted; }
    }

    /// <summary>
    /// Without a watcher the item is never available. With event types selected, or with no path
    /// set yet, availability means events are being raised; with no types it only means the
    /// directory exists.
    /// </summary>
    public bool IsAvailable {
      get {
        if (this.fileSystemWatcher == null) {
          return false;
        }

        if (this.IsCheckingForNewFiles || this.IsCheckingForModifications || this.IsCheckingForDeletions || this.IsCheckingForRenames || string.IsNullOrEmpty(this.fileSystemWatcher.Path)) {
          return this.fileSystemWatcher.EnableRaisingEvents;
        } else {
          return Directory.Exists(this.fileSystemWatcher.Path);
        }
      }
      set {
        if (this.fileSystemWatcher != null) {
          // Re-applies the path when enabling, so a directory that disappeared and came back can
          // be watched again; the Path setter rejects directories that do not exist.
          if (value && Directory.Exists(this.DirectoryPath)) {
            this.fileSystemWatcher.Path = this.DirectoryPath;
          }

          try {
            this.fileSystemWatcher.EnableRaisingEvents = value;
          } catch (FileNotFoundException) {
            // Failures to enable leave the watcher off instead of throwing to the caller.
            this.fileSystemWatcher.EnableRaisingEvents = false;
          } catch (ArgumentException) {
            this.fileSystemWatcher.EnableRaisingEvents = false;
          }
        }
      }
    }

    /// <summary>
    /// One-line summary built from Labels text: state, path, subdirectory flag, event types, buffer
    /// size, launched program and sound.
    /// </summary>
    public override string ToString() {
      return (this.IsAvailable ? Labels.AvailableState : Labels.NotAvailableState) + ": " + this.DirectoryPath + Labels.DetailsSeparator + ((this.IncludeSubdirectories) ? Labels.IncludeSubdirectories : string.Empty) + Labels.EventTypesCaption + this.EventTypes + Labels.BufferSize + (this.fileSystemWatcher == null ? Labels.NullBufferSize : this.fileSystemWatcher.InternalBufferSize.ToString()) + Labels.EndBracket + (!string.IsNullOrEmpty(this.ExecuteApplication) ? Labels.OpenBracket + this.ExecuteApplication + Labels.Space + this.ExecuteApplicationParameters : string.Empty) + ((this.Sound != null) ? Labels.Sound + this.Sound.SoundLocation : string.Empty);
    }

    /// <summary>
    /// Reverse lookup of a session's client name; when it fails, the input is returned unchanged.
    /// </summary>
    private static string GetHostName(string ip) {
      try {
        ip = Dns.GetHostEntry(ip).HostName;
      } catch (Exception) {
        // Ignore
      }
      return ip;
    }

    /// <summary>
    /// Exclude patterns are checked first, so a path matching both lists is left out. Each pattern
    /// is escaped, its wildcard tokens are replaced with regex pieces, and it is matched anywhere
    /// in the full path, ignoring case.
    /// </summary>
    private static bool IsIncluded(string filePath) {
      foreach (string filter in Config.GetExcludePatterns()) {
        if (Regex.IsMatch(filePath, Regex.Escape(filter).Replace(Labels.FilterWild, Labels.RegexWild).Replace(Labels.FilterNonDelimitedWild, Labels.Match0PlusNonDelimiterContent), RegexOptions.IgnoreCase)) {
          return false;
        }
      }

      foreach (string filter in Config.GetIncludePatterns()) {
        if (Regex.IsMatch(filePath, Regex.Escape(filter).Replace(Labels.FilterWild, Labels.RegexWild).Replace(Labels.FilterNonDelimitedWild, Labels.Match0PlusNonDelimiterContent), RegexOptions.IgnoreCase)) {
          return true;
        }
      }

      // When no include pattern text is configured, every path that is not excluded counts;
      // otherwise a path must match at least one include pattern.
      return Config.GetIncludePatternsText().Length == 0;
    }

    /// <summary>
    /// Runs on the thread pool so the watcher thread never waits. After 500 ms it waits, for
    /// anything but deletions, until the file can be opened, then waits ExecuteDelay seconds, fills
    /// the placeholders and hands the start info to the dispatcher.
    /// </summary>
    private void LaunchApplication(string fullpath, string oldFullPath, DirectoryMonitorTypes type, string user) {
      if (!string.IsNullOrEmpty(this.ExecuteApplication)) {
        #region async

        ThreadPool.QueueUserWorkItem(delegate {
          Thread.Sleep(500);

          try {
            if (type != DirectoryMonitorTypes.Deleted) {
              if (File.Exists(fullpath) || Directory.Exists(fullpath)) {
                long last = 0;
                int count = 0;

                try {
                  FileInfo fi = new FileInfo(fullpath);
                  // Each pass compares the previous length with a fresh FileInfo; a changed size
                  // starts another pass at once. Directories skip this loop because File.Exists is
                  // false for them.
                  while (File.Exists(fullpath)) {
                    last = fi.Length;
                    fi = new FileInfo(fullpath);
                    if (fi.Length == last) {
                      try {
                        // Opening and closing the file at once only tests that nothing holds it
                        // exclusively.
                        using (File.OpenRead(fullpath)) {
                          break;
                        }
                      } catch (Exception) {
                        count++;
                        // Warnings go out at failures 5, 10 and 15; the fifteenth failure ends the
                        // wait without sleeping, so at most 14 sleeps of 1.5 s, about 21 s, are
                        // spent here.
                        if (count % 5 == 0) {
                          LogManager.GetLogger().Warn(Labels.ApplicationSkippedFileInUse, this.ExecuteApplication, fullpath, count);
                        }
                        if (count >= 15) {
                          break;
                        }

                        Thread.Sleep(1500);
                      }
                    }
                  }
                } catch (FileNotFoundException) {
                  LogManager.GetLogger().Warn(Labels.ApplicationFileNotFoundMessage, fullpath);
                }
              }
            }

            // A short in seconds times 1000 fits in an int, at most 32,767,000 ms; a negative
            // delay makes Thread.Sleep throw, and the catch below logs it.
            Thread.Sleep(this.ExecuteDelay * 1000);

            // Deletions launch although the path is gone; other events launch only if the path
            // still exists after the wait.
            if (type == DirectoryMonitorTypes.Deleted || File.Exists(fullpath) || Directory.Exists(fullpath)) {
              // Values are quoted before substitution so spaces or shell characters in them stay
              // one argument.
              fullpath = QuoteArgument(fullpath);
              oldFullPath = QuoteArgument(oldFullPath);
              user = QuoteArgument(user);

              // Placeholders are replaced in this order, ignoring case: path, then event type as
              // its lowercased description, then old path, then user.
              var startInfo = new ProcessStartInfo(this.ExecuteApplication,
                EnumDescriptor.Replace(
                  EnumDescriptor.Replace(
                    EnumDescriptor.Replace(
                      EnumDescriptor.Replace(this.ExecuteApplicationParameters, Labels.PathPattern, fullpath, StringComparison.OrdinalIgnoreCase),
                      Labels.TypePattern, EnumDescriptor.GetDescription(type).ToLowerInvariant(), StringComparison.OrdinalIgnoreCase),
                    Labels.OldPathPattern, String.IsNullOrEmpty(oldFullPath) ? String.Empty : oldFullPath, StringComparison.OrdinalIgnoreCase),
                  Labels.UsernamePattern, String.IsNullOrEmpty(user) ? String.Empty : user, StringComparison.OrdinalIgnoreCase));
              // Silent launches use no shell and no window; otherwise the defaults of
              // ProcessStartInfo apply.
              if (this.ExecuteSilent) {
                startInfo.CreateNoWindow = true;
                startInfo.UseShellExecute = false;
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;
              }

              // The watcher is read when the work item runs, so a replaced watcher's dispatcher is
              // used, and a disposed one means nothing is started.
              if (this.fileSystemWatcher != null) {
                var synchro = this.fileSystemWatcher.SynchronizingObject as EventDispatcher;
                synchro?.ProcessStarting(startInfo, this.ExecuteSilent);
              }
            }
          } catch (Exception ex) {
            LogManager.GetLogger().ErrorException(string.Format(Labels.MonitorExecuteApplicationErrorMessage, this.ExecuteApplication, EnumDescriptor.GetDescription(type), fullpath), ex);
          }
        });

        #endregion async
      }
    }

    /// <summary>
    /// Values without spaces, tabs, quotes or shell characters are returned as they are. Otherwise
    /// the value is wrapped in quotes. Backslashes before a quote are doubled plus one, and
    /// trailing backslashes are doubled. So a "b" becomes "a \"b\"", and C:\My Dir\ becomes "C:\My
    /// Dir\\".
    /// </summary>
    private static string QuoteArgument(string value) {
      if (string.IsNullOrEmpty(value) || value.IndexOfAny(new[] { ' ', '\t', '"', '&', '|', '<', '>', '^', '(', ')' }) < 0) {
        return value;
      }

      StringBuilder sb = new StringBuilder();
      sb.Append('"');
      int backslashes = 0;
      foreach (char c in value) {
        if (c == '\\') {
          backslashes++;
          continue;
        }
        if (c == '"') {
          sb.Append('\\', backslashes * 2 + 1);
        } else {
          sb.Append('\\', backslashes);
        }
        backslashes = 0;
        sb.Append(c);
      }
      sb.Append('\\', backslashes * 2);
      sb.Append('"');
      return sb.ToString();
    }

    /// <summary>
    /// The old player is always disposed. A player is created for any non-empty path so the path is
    /// kept, but looping and preloading happen only when the file exists; a missing file leaves
    /// LoopSound false.
    /// </summary>
    private void SetSound(string soundFilePath, bool soundLoop) {
      this.LoopSound = false;
      if (this.Sound != null) {
        this.Sound.Dispose();
        this.Sound = null;
      }

      if (!string.IsNullOrEmpty(soundFilePath)) {
        this.Sound = new SoundPlayer(soundFilePath);
        if (System.IO.File.Exists(soundFilePath)) {
          this.LoopSound = soundLoop;
          this.Sound.LoadAsync();
        }
      }
    }

    /// <summary>
    /// Disposes the current watcher and, only when a sync object is given, builds a new one. Its
    /// path is set only if CheckExists holds and the directory exists, since the Path setter
    /// rejects missing directories. Changed and Renamed are attached only when selected, while
    /// Created, Deleted and Error always are, so new directories are scanned and the dispatcher
    /// hears about unselected types.
    /// </summary>
    private void SetupMonitoring(ISynchronizeInvoke syncObject, bool includeUpdate) {
      if (this.fileSystemWatcher != null) {
        this.fileSystemWatcher.Dispose();
        this.fileSystemWatcher = null;
      }
      
      if (syncObject != null) {
        this.fileSystemWatcher = new FileSystemWatcher();

        if (includeUpdate) {
          this.fileSystemWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Size | NotifyFilters.LastWrite;
        }
        else {
          this.fileSystemWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.Size | NotifyFilters.LastWrite;
        }
        this.fileSystemWatcher.IncludeSubdirectories = this.IncludeSubdirectories;
        this.fileSystemWatcher.SynchronizingObject = syncObject;
        
        try {
          if (this.CheckExists && Directory.Exists(this.DirectoryPath)) {
            this.fileSystemWatcher.Path = this.DirectoryPath;
            this.fileSystemWatcher.EnableRaisingEvents = true;
          } else {
            this.fileSystemWatcher.EnableRaisingEvents = false;
          }
        } catch (FileNotFoundException) {
          this.fileSystemWatcher.EnableRaisingEvents = false;
        } catch (ArgumentException) {
          this.fileSystemWatcher.EnableRaisingEvents = false;
        }
        
        if (this.IsCheckingForModifications) {
          this.fileSystemWatcher.Changed +=this.FileChanged;
        }
        
        if (this.IsCheckingForRenames) {
          this.fileSystemWatcher.Renamed += this.FileRenamed;
        }
        
        this.fileSystemWatcher.Created += this.FileCreated;
        this.fileSystemWatcher.Deleted += this.FileDeleted;
        this.fileSystemWatcher.Error += this.HandleFileSystemWatcherError;
      }
    }

    /// <summary>
    /// Encrypts the UTF-16 bytes of the text with a 32-byte key and a 16-byte IV, drawn in that
    /// order from one derivation, and returns Base64; Decrypt must draw them in the same order.
    /// </summary>
    private static string Encrypt(string text) {
      var key = new Rfc2898DeriveBytes(ENCRYPTION_KEY, Encoding.ASCII.GetBytes(ENCRYPTION_KEY));
      var rijndael = new RijndaelManaged {
        Key = key.GetBytes(32),
        IV = key.GetBytes(16)
      };
      byte[] data = Encoding.Unicode.GetBytes(text);
      using (ICryptoTransform encryptor = rijndael.CreateEncryptor()) {
        using (MemoryStream ms = new MemoryStream()) {
          using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write)) {
            cs.Write(data, 0, data.Length);
            cs.FlushFinalBlock();

            return Convert.ToBase64String(ms.ToArray());
          }
        }
      }
    }

    /// <summary>
    /// Reverses Encrypt. The buffer is sized to the ciphertext, which is never shorter than the
    /// plaintext after padding; input that is not valid Base64 throws a FormatException out of
    /// ReadXml.
    /// </summary>
    private static string Decrypt(string text) {
      var rijndael = new RijndaelManaged();
      var data = Convert.FromBase64String(text);
      Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(ENCRYPTION_KEY, Encoding.ASCII.GetBytes(ENCRYPTION_KEY));
      using (ICryptoTransform decryptor = rijndael.CreateDecryptor(key.GetBytes(32), key.GetBytes(16))) {
        using (MemoryStream ms = new MemoryStream(data)) {
          using (CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read)) {
            byte[] decrypted = new byte[data.Length];
            int decryptedByteCount = cs.Read(decrypted, 0, decrypted.Length);

            return Encoding.Unicode.GetString(decrypted, 0, decryptedByteCount);
          }
        }
      }
    }


    #endregion Public Methods

    #region Serialization

    /// <summary>
    /// IXmlSerializable implementations return null here; the layout is defined by ReadXml and
    /// WriteXml alone.
    /// </summary>
    public XmlSchema GetSchema() {
      return null;
    }

    /// <summary>
    /// Expects the reader on this item's element: its attributes give the path, program and log
    /// name, and its descendants give properties, event types and credentials.
    /// </summary>
    public void ReadXml(XmlReader reader) {
      if (reader != null) {
        this.DirectoryPath = reader[Labels.DirectoryItemAttribute];

        if (reader[Labels.ExecuteItemAttribute] != null) {
          this.ExecuteApplication = reader[Labels.ExecuteItemAttribute];
          // A program saved without parameters gets the default parameter text.
          this.ExecuteApplicationParameters = reader[Labels.ExecuteParametersItemAttribute] ?? Labels.DefaultExecuteParameters;
        }
        if (reader[Labels.LogItemAttribute] != null) {
          this.LogFileName = reader[Labels.LogItemAttribute];
        }

        // Only this item's own element is read, so the items after it in a list keep their settings.
        int depth = reader.Depth;
        while (reader.Read() && reader.Depth > depth) {
          if (reader.NodeType == XmlNodeType.Element) {
            if (reader.LocalName == Labels.Properties) {
              // Convert.ToBoolean returns false for a missing attribute, so an absent flag reads
              // as off.
              this.IncludeSubdirectories = Convert.ToBoolean(reader[Labels.IncludeSubdirectoriesItemAttribute], CultureInfo.InvariantCulture);
              this.IncludeEventUser = Convert.ToBoolean(reader[Labels.IncludeEventUserItemAttribute], CultureInfo.InvariantCulture);
              // Optional values are reset first, so an attribute missing from this element does
              // not keep a value from earlier settings.
              this.ExecuteSilent = false;
              this.ExecuteNoLog = false;
              this.ExecuteDelay = 0;
              this.Sound = null;

              if (reader[Labels.ExecuteSilentItemAttribute] != null) {
                this.ExecuteSilent = Convert.ToBoolean(reader[Labels.ExecuteSilentItemAttribute], CultureInfo.InvariantCulture);
              }
              if (reader[Labels.ExecuteNoLogItemAttribute] != null) {
                this.ExecuteNoLog = Convert.ToBoolean(reader[Labels.ExecuteNoLogItemAttribute], CultureInfo.InvariantCulture);
              }
              if (reader[Labels.ExecuteDelayItemAttribute] != null) {
                this.ExecuteDelay = Convert.ToInt16(reader[Labels.ExecuteDelayItemAttribute], CultureInfo.InvariantCulture);
              }
              if (reader[Labels.SoundFilePathItemAttribute] != null) {
                this.SetSound(reader[Labels.SoundFilePathItemAttribute], reader[Labels.SoundLoopItemAttribute] != null ? Convert.ToBoolean(reader[Labels.SoundLoopItemAttribute], CultureInfo.InvariantCulture) : false);
              }
            } else if (reader.LocalName == Labels.EventTypes) {
              // The flags are rebuilt from scratch out of the four booleans written by WriteXml.
              this.EventTypes = DirectoryMonitorTypes.None;
              if (Convert.ToBoolean(reader[Labels.IsCheckedForNewFilesItemAttribute], CultureInfo.InvariantCulture)) {
                this.EventTypes |= DirectoryMonitorTypes.NewFile;
              }
              if (Convert.ToBoolean(reader[Labels.IsCheckedForModificationsItemAttribute], CultureInfo.InvariantCulture)) {
                this.EventTypes |= DirectoryMonitorTypes.Modified;
              }
              if (Convert.ToBoolean(reader[Labels.IsCheckedForDeletionsItemAttribute], CultureInfo.InvariantCulture)) {
                this.EventTypes |= DirectoryMonitorTypes.Deleted;
              }
              if (Convert.ToBoolean(reader[Labels.IsCheckedForRenamesItemAttribute], CultureInfo.InvariantCulture)) {
                this.EventTypes |= DirectoryMonitorTypes.Renamed;
              }
            } else if (reader.LocalName == Labels.ApplicationQueue) {
              // Data is no longer stored
            } else if (reader.LocalName == Labels.Credentials) {
              if (reader[Labels.UsernameItemAttribute] != null) {
                this.Username = reader[Labels.UsernameItemAttribute];
              }
              if (reader[Labels.PasswordItemAttribute] != null) {
                // Stored passwords are always encrypted by WriteXml, so one is decrypted before
                // use.
                this.Password = Decrypt(reader[Labels.PasswordItemAttribute]);
              }
            }
          }
        }
        // Consumes this item's end tag so the reader rests on the next sibling for the caller.
        if (reader.NodeType == XmlNodeType.EndElement && reader.Depth == depth) {
          reader.Read();
        }

        // Passing no sync object removes any watcher; monitoring starts only once EditItem
        // supplies a dispatcher.
        this.SetupMonitoring(null, true);
      }
    }

    /// <summary>
    /// Writes the attributes onto the element the serializer has opened, then a Properties element
    /// with EventTypes nested inside it, an empty ApplicationQueue and Credentials; ReadXml reads
    /// descendants at any depth, so the nesting is read back.
    /// </summary>
    public void WriteXml(XmlWriter writer) {
      if (writer != null) {
        // Labels.PathCleanupPattern is removed from paths before saving.
        writer.WriteAttributeString(Labels.DirectoryItemAttribute, this.DirectoryPath.Replace(Labels.PathCleanupPattern, string.Empty));
        if (!string.IsNullOrEmpty(this.ExecuteApplication)) {
          writer.WriteAttributeString(Labels.ExecuteItemAttribute, this.ExecuteApplication.Replace(Labels.PathCleanupPattern, string.Empty));
          writer.WriteAttributeString(Labels.ExecuteParametersItemAttribute, this.ExecuteApplicationParameters.Replace(Labels.PathCleanupPattern, string.Empty));
        }
        if (!string.IsNullOrEmpty(this.LogFileName)) {
          writer.WriteAttributeString(Labels.LogItemAttribute, this.LogFileName);
        }

        writer.WriteStartElement(Labels.Properties);
        writer.WriteAttributeString(Labels.IncludeSubdirectoriesItemAttribute, this.IncludeSubdirectories.ToString());
        writer.WriteAttributeString(Labels.IncludeEventUserItemAttribute, this.IncludeEventUser.ToString());
        // Silent and no-log are written only when true; ReadXml treats their absence as false.
        if (this.ExecuteSilent) {
          writer.WriteAttributeString(Labels.ExecuteSilentItemAttribute, this.ExecuteSilent.ToString());
        }
        if (this.ExecuteNoLog) {
          writer.WriteAttributeString(Labels.ExecuteNoLogItemAttribute, this.ExecuteNoLog.ToString());
        }
        // bool.ToString writes "True" or "False", both accepted by Convert.ToBoolean when reading
        // back.
        writer.WriteAttributeString(Labels.ExecuteDelayItemAttribute, this.ExecuteDelay.ToString());
        if (this.Sound != null) {
          writer.WriteAttributeString(Labels.SoundFilePathItemAttribute, this.SoundFilePath);
          writer.WriteAttributeString(Labels.SoundLoopItemAttribute, this.LoopSound.ToString());
        }

        writer.WriteStartElement(Labels.EventTypes);
        writer.WriteAttributeString(Labels.IsCheckedForNewFilesItemAttribute, this.IsCheckingForNewFiles.ToString());
        writer.WriteAttributeString(Labels.IsCheckedForRenamesItemAttribute, this.IsCheckingForRenames.ToString());
        writer.WriteAttributeString(Labels.IsCheckedForModificationsItemAttribute, this.IsCheckingForModifications.ToString());
        writer.WriteAttributeString(Labels.IsCheckedForDeletionsItemAttribute, this.IsCheckingForDeletions.ToString());
        writer.WriteEndElement();

        writer.WriteEndElement();

        writer.WriteStartElement(Labels.ApplicationQueue);
        writer.WriteEndElement();

        writer.WriteStartElement(Labels.Credentials);
        if (!string.IsNullOrEmpty(this.Username)) {
          writer.WriteAttributeString(Labels.UsernameItemAttribute, this.Username);
        }
        if (!string.IsNullOrEmpty(this.Password)) {
          // The password is encrypted with the same derived key that Decrypt uses in ReadXml.
          writer.WriteAttributeString(Labels.PasswordItemAttribute, Encrypt(this.Password));
        }
        writer.WriteEndElement();
      }
    }

    #endregion Serialization
    /// <summary>
    /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
    /// </summary>

    public void Dispose() {
      // Playback is stopped before the player is released, so a looping sound does not keep
      // running; the watcher and share connection follow.
      if (this.Sound != null) {
        this.Sound.Stop();
        this.Sound.Dispose();
        this.Sound = null;
      }

      if (this.fileSystemWatcher != null) {
        this.fileSystemWatcher.Dispose();
        this.fileSystemWatcher = null;
      }

      if (this.smbConnection != null) {
        this.smbConnection.Dispose();
        this.smbConnection = null;
      }
    }
  }
}
