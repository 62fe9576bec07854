// Stand-in for R.NET's REngine (R.NET is not served here): only the members that the program
// calls. It does the real work by handing every statement on to one long-lived R process.
using System;
using System.Diagnostics;

namespace RDotNet
{
	public class REngine : IDisposable
	{
		private const string DoneMark = "<<REngine done>>";
		private const string ErrorMark = "<<REngine error>>";
		// R on Linux has no win.metafile (Windows' EMF device): this one writes a blank but valid
		// EMF file of the given size (EMR_HEADER and EMR_EOF records) and draws on a null device.
		private const string WinMetafile = "if (!exists(\"win.metafile\")) win.metafile <- function(filename = \"\", width = 7, height = 7, ...) { con <- file(filename, \"wb\"); writeBin(as.integer(c(1, 88, 0, 0, round(c(width, height) * 96) - 1, 0, 0, round(c(width, height) * 2540), 0x464D4520, 0x10000, 108, 2)), con, size = 4, endian = \"little\"); writeBin(as.integer(c(1, 0)), con, size = 2, endian = \"little\"); writeBin(as.integer(c(0, 0, 0, 960, 960, 254, 254, 14, 20, 0, 16, 20)), con, size = 4, endian = \"little\"); close(con); pdf(NULL, width = width, height = height) }";

		private static string rPath_;
		private static string rHome_;
		private static REngine instance_;
		private Process process_;

		public static void SetEnvironmentVariables(string rPath, string rHome)
		{
			rPath_ = rPath;
			rHome_ = rHome;
		}

		public static REngine GetInstance()
		{
			if (instance_ == null) instance_ = new REngine();
			return instance_;
		}

		public void Initialize()
		{
			if (this.process_ != null) return;
			var info = new ProcessStartInfo(System.IO.Path.Combine(rPath_, "R"), "--vanilla --slave")
			{
				UseShellExecute = false,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true
			};
			if (rHome_ != null) info.EnvironmentVariables["R_HOME"] = rHome_;
			this.process_ = Process.Start(info);
			this.process_.ErrorDataReceived += (sender, e) => { if (e.Data != null) Console.Error.WriteLine(e.Data); };
			this.process_.BeginErrorReadLine();
			this.Evaluate(WinMetafile);
		}

		public void Evaluate(string statement)
		{
			var text = statement.Replace("\\", "\\\\").Replace("\"", "\\\"");
			this.process_.StandardInput.WriteLine("tryCatch(invisible(eval(parse(text = \"" + text + "\"), envir = globalenv())), error = function(e) cat(\"\\n" + ErrorMark + "\", conditionMessage(e), \"\\n\"))");
			this.process_.StandardInput.WriteLine("cat(\"\\n" + DoneMark + "\\n\"); flush(stdout())");
			this.process_.StandardInput.Flush();
			string error = null;
			for (var line = this.process_.StandardOutput.ReadLine(); line != DoneMark; line = this.process_.StandardOutput.ReadLine())
			{
				if (line == null) throw new InvalidOperationException("R has ended");
				if (line.StartsWith(ErrorMark)) error = line.Substring(ErrorMark.Length).Trim();
			}
			if (error != null) throw new InvalidOperationException(error);
		}

		public void Dispose()
		{
			if (this.process_ != null && !this.process_.HasExited)
			{
				this.process_.StandardInput.WriteLine("q(\"no\")");
				this.process_.WaitForExit();
			}
			if (instance_ == this) instance_ = null;
		}
	}
}
