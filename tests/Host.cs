/*
 * Runs the built example in its own process and feeds it all the commands at once. Output is split
 * at each echoed '> ' line, so entry i holds what command i printed, and anything printed before
 * the first echo, in the startup frame, is dropped.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

/// <summary>Starts the example host afresh, types the commands and returns what each one printed.</summary>
static class Host {
	public static string[] Run (params string[] commands) {
		var start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "example.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
		using var host = Process.Start(start);
		host.StandardInput.Write(string.Join("\n", commands) + "\n");
		// Closing input ends the host's read loop, so ReadToEnd returns once every command has
		// run.
		host.StandardInput.Close();
		var printed = new List<string>();
		foreach (var line in host.StandardOutput.ReadToEnd().Split('\n', System.StringSplitOptions.RemoveEmptyEntries)) {
			if (line.StartsWith("> ")) printed.Add("");
			else if (printed.Count > 0) printed[^1] += line + "\n";
		}
		host.WaitForExit();
		return printed.ToArray();
	}
}
