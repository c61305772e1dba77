// Stand-in for the FDT frame application: its start. Frame.exe [--device NAME] [functionId]
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Stubs.Frame
{
	public static class Program
	{
		/// <summary>
		/// --device NAME: the device type of the DTM (default: the first of its list);
		/// functionId: the DTM function opened at start.
		/// </summary>
		[STAThread]
		public static int Main(string[] args)
		{
			string devicetype = null;
			int functionId = -1;

			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--device" && i + 1 < args.Length)
					devicetype = args[++i];
				else if (!int.TryParse(args[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out functionId))
				{
					Console.Error.WriteLine("Usage: Frame.exe [--device NAME] [functionId]");
					return 2;
				}
			}

			// Help.ShowHelp starts the help viewer named by MONO_HELP_VIEWER: the one beside the frame.
			if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("MONO_HELP_VIEWER")))
				Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HelpViewer.exe"));

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new FrameForm(devicetype, functionId));
			return 0;
		}
	}
}
