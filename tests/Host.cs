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
    public readonly string[] Lines;

    public Host(string commands, string screen = null)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "example.dll") + "\"" + (screen == null ? "" : " --screen " + screen))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            StandardOutputEncoding = Encoding.UTF8,
            UseShellExecute = false,
        };
        using (Process process = Process.Start(start))
        {
            process.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
            process.StandardInput.Close();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
            Lines = output.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
        }
        Assert.DoesNotContain(Lines, l => l.StartsWith("error") || l.StartsWith("unknown") || l.StartsWith("no "));
    }

    public int Index(string line, int from = 0)
    {
        for (int i = from; i < Lines.Length; i++)
            if (Lines[i] == line) return i;
        return -1;
    }

    public bool Has(string line) { return Index(line) >= 0; }

    public IEnumerable<string> Starting(string prefix) { return Lines.Where(l => l.StartsWith(prefix)); }

    // Each `screen` command's lines, in order.
    public List<string[]> Screens()
    {
        List<string[]> screens = new List<string[]>();
        for (int i = 0; i < Lines.Length; i++)
        {
            if (!Lines[i].StartsWith("screen ")) continue;
            int end = i + 1;
            while (end < Lines.Length && Lines[end].StartsWith("  ")) end++;
            screens.Add(Lines.Skip(i).Take(end - i).ToArray());
        }
        return screens;
    }

    public static string Object(string[] screen, string path)
    {
        return screen.FirstOrDefault(l => l.StartsWith("  object " + path + " at "));
    }

    // The numbers of a "(a, b, c)" after the word in a screen line.
    public static float[] Values(string line, string word)
    {
        Match m = Regex.Match(line, Regex.Escape(word) + @" \(([^)]*)\)");
        Assert.True(m.Success, word + " in " + line);
        return m.Groups[1].Value.Split(", ").Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
    }
}
