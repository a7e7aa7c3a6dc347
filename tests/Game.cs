using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Runs the player as a new user would and reads what it prints and saves.</summary>
public static class Game
{
	/// <summary>From the first-run screen to the menu, whose loading overlay and intro then end.</summary>
	public const string ToMenu = "frames 150\n";

	public static string Play (string commands, params string[] options)
	{
		ProcessStartInfo start = new ProcessStartInfo ("dotnet");
		start.ArgumentList.Add (Path.Combine (AppContext.BaseDirectory, "Player.dll"));
		foreach (string o in options) {
			start.ArgumentList.Add (o);
		}
		if (!options.Contains ("--www-host")) {
			// The version check of an online phone asks this machine, where nothing answers.
			start.ArgumentList.Add ("--www-host");
			start.ArgumentList.Add ("127.0.0.1:9");
		}
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		start.UseShellExecute = false;
		using (Process p = Process.Start (start)) {
			p.StandardInput.Write (commands);
			p.StandardInput.Close ();
			string output = p.StandardOutput.ReadToEnd ();
			Assert.True (p.WaitForExit (60000), "the player did not end");
			Assert.Equal (0, p.ExitCode);
			Assert.DoesNotContain ("Exception in", output);
			return output;
		}
	}

	/// <summary>A prefs file that has passed the first-run screen, with these lines.</summary>
	public static string Prefs (params string[] lines)
	{
		string file = Path.GetTempFileName ();
		File.WriteAllLines (file, new[] { "iLoadingGrassEU=1", "v210=1" }.Concat (lines));
		return file;
	}

	/// <summary>A saved value with its three check values, as GlobalScript writes them.</summary>
	public static string[] Checked (string key, string checkKey, int value)
	{
		unchecked {
			int a = value * 3 + 14, b = value * 5 + 14;
			return new[] { key + "=" + value, checkKey + "100=" + a, checkKey + "200=" + b, checkKey + "300=" + (a + b + 14) };
		}
	}

	public static string[] Gold (int value)
	{
		return Checked ("iHighScore", "iHSData", value);
	}

	public static Dictionary<string, int> Saved (string file)
	{
		return File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (kv => kv [0], kv => int.Parse (kv [1]));
	}

	/// <summary>Each key=value line stands in the saved prefs.</summary>
	public static void AssertSaved (string file, IEnumerable<string> lines)
	{
		var saved = Saved (file);
		foreach (string line in lines) {
			string[] kv = line.Split ('=');
			Assert.Equal (int.Parse (kv [1]), saved [kv [0]]);
		}
	}

	/// <summary>The last line of the output that starts with the prefix, or null.</summary>
	public static string Line (string output, string prefix)
	{
		return output.Split ('\n').LastOrDefault (l => l.StartsWith (prefix));
	}

	/// <summary>Numbers in the last line that starts with the prefix, in order.</summary>
	public static float[] Numbers (string output, string prefix)
	{
		string line = Line (output, prefix);
		Assert.True (line != null, "no line starting with " + prefix);
		return Regex.Matches (line.Substring (prefix.Length), @"-?\d+(\.\d+)?").Select (m => float.Parse (m.Value)).ToArray ();
	}

	/// <summary>The output from the last `show` on.</summary>
	public static string LastShow (string output)
	{
		return output.Substring (output.LastIndexOf ("> show"));
	}
}
