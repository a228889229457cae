using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

// Runs the host as a user does, with its commands on standard input, and reads what it reports.
public class Host
{
    /// <summary>
    /// The program answers "sync" as an unknown command. Reading up to this reply means every
    /// earlier command has been handled.
    /// </summary>
    const string Sync = "unknown command: sync";
    readonly Process process;
    readonly List<string> lines = new List<string>();

    public string[] Lines { get { return lines.ToArray(); } }

    // Runs the commands to the end of the input.
    public Host(string commands, string screen = null) : this(screen)
    {
        Do(commands);
        Finish();
    }

    Host(string screen)
    {
        // --screen passes a WIDTHxHEIGHT size, such as 2048x1536. Without it the program picks its
        // own size.
        ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "example.dll") + "\"" + (screen == null ? "" : " --screen " + screen))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            StandardOutputEncoding = Encoding.UTF8,
            UseShellExecute = false,
        };
        process = Process.Start(start);
    }

    // A host that takes its commands a few at a time, as a user answers what the program shows.
    public static Host Started(string screen = null) { return new Host(screen); }

    // Runs the commands and gives back the lines they printed.
    public string[] Do(string commands)
    {
        int from = lines.Count;
        // "; " separates commands. The trailing sync gives Do a line to wait for.
        process.StandardInput.Write(commands.Replace("; ", "\n") + "\nsync\n");
        process.StandardInput.Flush();
        string line;
        while ((line = process.StandardOutput.ReadLine()) != null && line != Sync) lines.Add(line);
        return lines.Skip(from).ToArray();
    }

    public void Finish()
    {
        process.StandardInput.Close();
        // Output left unread after input closes. Sync replies are dropped here, as in Do.
        lines.AddRange(process.StandardOutput.ReadToEnd().Split('\n').Where(l => l.Length > 0 && l != Sync));
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
        // Any error, unknown command or "no ..." line fails the test. This is why Sync lines must
        // never be kept.
        Assert.DoesNotContain(lines, l => l.StartsWith("error") || l.StartsWith("unknown") || l.StartsWith("no "));
        process.Dispose();
    }

    public int Index(string line, int from = 0)
    {
        // Searches from from inclusive and gives -1 when no line matches exactly.
        for (int i = from; i < lines.Count; i++)
            if (lines[i] == line) return i;
        return -1;
    }

    public bool Has(string line) { return Index(line) >= 0; }

    public IEnumerable<string> Starting(string prefix) { return lines.Where(l => l.StartsWith(prefix)); }

    // Each `screen` command's lines, in order.
    public List<string[]> Screens() { return Screens(Lines); }

    public static List<string[]> Screens(string[] lines)
    {
        List<string[]> screens = new List<string[]>();
        for (int i = 0; i < lines.Length; i++)
        {
            // A screen is its header line plus the lines after it indented by two spaces.
            if (!lines[i].StartsWith("screen ")) continue;
            int end = i + 1;
            while (end < lines.Length && lines[end].StartsWith("  ")) end++;
            screens.Add(lines.Skip(i).Take(end - i).ToArray());
        }
        return screens;
    }

    public static string Object(string[] screen, string path)
    {
        // Null when no object has this exact path.
        return screen.FirstOrDefault(l => l.StartsWith("  object " + path + " at "));
    }

    // The caption of the card in view: the screen's label that is not the version label.
    public static string Caption(string[] screen)
    {
        string label = screen.LastOrDefault(l => l.StartsWith("  gui label ") && !l.EndsWith("版本V3.0"));
        // The text after the ") " that closes the label's rectangle.
        return label == null ? null : label.Substring(label.IndexOf(')') + 2);
    }

    // The numbers of a "(a, b, c)" after the word in a screen line.
    public static float[] Values(string line, string word)
    {
        Match m = Regex.Match(line, Regex.Escape(word) + @" \(([^)]*)\)");
        Assert.True(m.Success, word + " in " + line);
        // Invariant culture, so "0.50" parses the same on any machine's locale.
        return m.Groups[1].Value.Split(", ").Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
    }
}
