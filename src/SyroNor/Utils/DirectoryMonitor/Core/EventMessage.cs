/*
 * Holds one directory-monitor event: the watched directory, the event type, the full path, the
 * previous full path and the user. ToString turns it into a readable sentence, and
 * IXmlSerializable turns it into XML attributes and back. The constructor sets every string to an
 * empty string and the type to None, so any attribute that ReadXml does not find keeps that
 * default. WriteXml writes oldfullpath and user only when they are non-empty, and ReadXml reads
 * them only when they are present, so an event without them round-trips unchanged.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SyroNor.Utils.DirectoryMonitor.Core
{
    [Serializable]
    public class EventMessage : IXmlSerializable
    {
        public EventMessage()
        {
            DirectoryPath = string.Empty;
            EventType = DirectoryMonitorTypes.None;
            FullPath = string.Empty;
            OldFullPath = string.Empty;
            User = string.Empty;
        }

        public string DirectoryPath { get; set; }

        public DirectoryMonitorTypes EventType { get; set; }

        public string FullPath { get; set; }

        /// <summary>
        /// Returns only the last path segment. It returns an empty string for a null or empty
        /// FullPath, so Path.GetFileName is never called on it.
        /// </summary>
        public string FileName
        {
            get
            {
                if (string.IsNullOrEmpty(FullPath))
                {
                    return string.Empty;
                }
                return Path.GetFileName(FullPath);
            }
        }

        public string OldFullPath { get; set; }

        public string OldFileName
        {
            get
            {
                if (string.IsNullOrEmpty(OldFullPath))
                {
                    return string.Empty;
                }
                return Path.GetFileName(OldFullPath);
            }
        }

        public string User { get; set; }

        /// <summary>
        /// Builds the sentence from these parts in order: the description EnumDescriptor gives for
        /// EventType, the current local date and time, the parent directory of FullPath with
        /// exactly one trailing separator, and the file name. The user clause is added only when
        /// User is set.
        /// </summary>
        public override string ToString()
        {
            try
            {
                var builder = new System.Text.StringBuilder();
                builder.Append(EnumDescriptor.GetDescription(EventType));
                builder.AppendFormat(
                    CultureInfo.CurrentCulture, " event @ {0} {1} occurred in ",
                    DateTime.Now.ToShortDateString(),
                    DateTime.Now.ToLongTimeString());
                // The separator is trimmed before one is appended, so a root parent such as C:\
                // stays C:\ and does not end in two separators.
                builder.Append(Directory.GetParent(FullPath).FullName.TrimEnd(Path.DirectorySeparatorChar)
                               + Path.DirectorySeparatorChar);
                builder.Append(FileName);
                if (!string.IsNullOrEmpty(User))
                {
                    builder.Append(" as user (" + User + ").");
                }
                return builder.ToString();
            }
            catch (NotSupportedException)
            {
            }
            catch (ArgumentException)
            {
            }
            // Reached only when a NotSupportedException, or an ArgumentException for an empty or
            // invalid FullPath, is thrown while building the text; the caller then gets an empty
            // string instead of an exception.
            return string.Empty;
        }

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            if (reader != null)
            {
                DirectoryPath = reader["directorypath"];
                // eventtype is required. It is parsed by name, ignoring case, and Enum.Parse
                // throws when the attribute is absent or names no member.
                EventType = (DirectoryMonitorTypes) Enum.Parse(typeof (DirectoryMonitorTypes), reader["eventtype"], true);
                FullPath = reader["fullpath"];
                if (reader["oldfullpath"] != null)
                {
                    OldFullPath = reader["oldfullpath"];
                }
                if (reader["user"] != null)
                {
                    User = reader["user"];
                }
                // Moves past this element, so the content after it is read next.
                reader.Skip();
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            if (writer != null)
            {
                // Labels.PathCleanupPattern is removed from paths before they are written, so a
                // written path can differ from the value held in memory.
                writer.WriteAttributeString("directorypath", DirectoryPath.Replace(Labels.PathCleanupPattern, string.Empty));
                writer.WriteAttributeString("eventtype", EventType.ToString());
                writer.WriteAttributeString("fullpath", FullPath.Replace(Labels.PathCleanupPattern, string.Empty));
                if (!string.IsNullOrEmpty(OldFullPath))
                {
                    writer.WriteAttributeString("oldfullpath", OldFullPath.Replace(Labels.PathCleanupPattern, string.Empty));
                }
                if (!string.IsNullOrEmpty(User))
                {
                    writer.WriteAttributeString("user", User);
                }
            }
        }

        #endregion
    }
}
