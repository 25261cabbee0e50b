// Stand-in for the error report that the program mails to its maker. No mail or web service is
// reached from here: Send writes the report, its recipients and its attachments into a file in
// the program's DataFiles folder, beside the other data files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SyroNor.Utils.DirectoryMonitor.Helpers;

internal sealed class ErrorReportSender : IDisposable
{
	private readonly string subject;
	private readonly string body;
	private readonly RecipientList recipients = new RecipientList();
	private readonly List<string> attachments = new List<string>();

	public ErrorReportSender(string subject, string body)
	{
		this.subject = subject;
		this.body = body;
	}

	public RecipientList GetRecipients()
	{
		return recipients;
	}

	public List<string> GetAttachments()
	{
		return attachments;
	}

	public void Send()
	{
		var report = new StringBuilder();
		report.AppendLine("To: " + string.Join(", ", recipients.GetAddresses()));
		report.AppendLine("Subject: " + subject);
		foreach (string attachment in attachments)
		{
			report.AppendLine("Attachment: " + attachment);
		}
		report.AppendLine().AppendLine(body);
		File.WriteAllText(Config.GetAppDataPath("ErrorReport-" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".txt"), report.ToString());
	}

	public void Dispose()
	{
	}

	internal sealed class RecipientList
	{
		private readonly List<string> addresses = new List<string>();

		public void AddAddress(string address)
		{
			addresses.Add(address);
		}

		public IEnumerable<string> GetAddresses()
		{
			return addresses;
		}
	}
}
