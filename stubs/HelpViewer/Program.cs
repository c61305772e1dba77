// Stand-in for the help viewer that Mono's Help.ShowHelp starts (the program named by
// MONO_HELP_VIEWER, default chmsee): HelpViewer.exe "helpfile" or "helpfile::/topic". Shows the
// topic's html page (or the help file itself) as plain text in a window.
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Stubs.HelpViewer
{
	public static class Program
	{
		private const string CTOPICSEPARATOR = "::";

		[STAThread]
		public static int Main(string[] args)
		{
			string page = (args.Length > 0) ? FindPage(string.Join(" ", args)) : null;

			Application.EnableVisualStyles();
			if (page == null)
			{
				MessageBox.Show("No help page for: " + string.Join(" ", args), "Help", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return 1;
			}
			string html = File.ReadAllText(page);
			Application.Run(CreateWindow(GetTitle(html, page), ToText(html)));
			return 0;
		}

		/// <summary>
		/// The file of "helpfile::/topic": the topic (a path such as html\Page.html, as the pages
		/// name it) beside the help file or in the folder above it (the data path), else the help
		/// file itself when no topic is given. Null when there is none.
		/// </summary>
		public static string FindPage(string argument)
		{
			string helpfile = argument;
			string topic = "";
			int separator = argument.IndexOf(CTOPICSEPARATOR, StringComparison.Ordinal);

			if (separator >= 0)
			{
				helpfile = argument.Substring(0, separator);
				topic = argument.Substring(separator + CTOPICSEPARATOR.Length).TrimStart('/', '\\').Replace('\\', Path.DirectorySeparatorChar);
			}
			if (topic == "")
				return File.Exists(helpfile) ? helpfile : null;

			string folder = Path.GetDirectoryName(Path.GetFullPath(helpfile));
			string[] candidates = new string[] {
				Path.Combine(folder, topic),
				Path.Combine(Path.GetDirectoryName(folder) ?? folder, topic),
				Path.Combine(folder, Path.GetFileName(topic)) };
			foreach (string candidate in candidates)
			{
				if (File.Exists(candidate))
					return candidate;
			}
			return null;
		}

		/// <summary>
		/// The text of the page: blocks and line breaks as new lines, tags dropped, entities decoded.
		/// </summary>
		public static string ToText(string html)
		{
			string text = Regex.Replace(html, @"<(head|script|style)\b.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"\s+", " ");
			text = Regex.Replace(text, @"<(br|/p|/h[1-6]|/li|/tr|/div|/ul|/ol|/table)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"<li\b[^>]*>", "- ", RegexOptions.IgnoreCase);
			text = Regex.Replace(text, @"<[^>]*>", "");
			text = WebUtility.HtmlDecode(text);
			text = Regex.Replace(text, @"[ \t]*\n[ \t]*", "\n");
			return Regex.Replace(text, @"\n{3,}", "\n\n").Trim();
		}

		private static string GetTitle(string html, string page)
		{
			Match title = Regex.Match(html, @"<title>(.*?)</title>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			return title.Success ? WebUtility.HtmlDecode(title.Groups[1].Value.Trim()) : Path.GetFileName(page);
		}

		private static Form CreateWindow(string title, string text)
		{
			Form window = new Form();
			window.Text = title;
			window.Size = new Size(640, 480);

			TextBox box = new TextBox();
			box.Multiline = true;
			box.ReadOnly = true;
			box.WordWrap = true;
			box.ScrollBars = ScrollBars.Vertical;
			box.Dock = DockStyle.Fill;
			box.Text = text.Replace("\n", "\r\n");
			window.Controls.Add(box);
			window.Shown += delegate { box.Select(0, 0); };
			return window;
		}
	}
}
