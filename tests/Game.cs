using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

// Plays the game as a player would: the example in a process of its own (the game keeps its state in
// static fields), in a folder of its own (PlayerPrefs), seeded, with commands separated by "; ".
static class Game
{
    /// <summary>
    /// Each call makes a new temp folder; prefs, when given, become playerprefs.txt before the game
    /// starts.
    /// </summary>
    public static string NewFolder(string prefs = null)
    {
        string folder = Directory.CreateTempSubdirectory("stuntman").FullName;
        if (prefs != null) File.WriteAllText(Path.Combine(folder, "playerprefs.txt"), prefs);
        return folder;
    }

    public static string[] Play(int seed, string commands, string folder = null)
    {
        var start = new ProcessStartInfo("dotnet")
        {
            WorkingDirectory = folder ?? NewFolder(),
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "example.dll"));
        start.ArgumentList.Add(seed.ToString());
        using Process game = Process.Start(start);
        // Commands arrive one per line. Closing the input ends the list, and ReadToEnd returns
        // only once the game closes its output.
        game.StandardInput.Write(commands.Replace("; ", "\n"));
        game.StandardInput.Close();
        string output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        // Empty entries are dropped, so a trailing newline adds no line.
        return output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// Repeat("wait 0.1", 2) gives "wait 0.1; wait 0.1; ", so more commands can follow it directly.
    /// </summary>
    public static string Repeat(string command, int times) => string.Concat(Enumerable.Repeat(command + "; ", times));

    // The line printed after each command, as its key=value pairs.
    public static List<Dictionary<string, string>> States(string[] lines) => lines.Where(l => l.StartsWith("t="))
        .Select(l => l.Split(' ').Select(p => p.Split('=')).ToDictionary(p => p[0], p => p[1])).ToList();

    /// <summary>
    /// Invariant culture, so "0.37" parses the same under any machine locale.
    /// </summary>
    public static float Number(this Dictionary<string, string> state, string key) =>
        float.Parse(state[key], CultureInfo.InvariantCulture);
}
