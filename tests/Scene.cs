using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>
/// Runs the example host on one of its scenes in a process of its own, so that no test sees the
/// stand-ins' static state left by another, and returns what it printed.
/// </summary>
static class Scene
{
    public static string Play(string scene, params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "Example.dll")}\" {scene}")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using var host = Process.Start(start);
        host.StandardInput.Write(string.Join("\n", commands) + "\n");
        host.StandardInput.Close();
        string output = host.StandardOutput.ReadToEnd();
        host.WaitForExit();
        return output;
    }

    /// <summary>What each "screen" command printed: the active objects under Canvas.</summary>
    public static string[][] Screens(string output) =>
        output.Split("screen:\n").Skip(1)
            .Select(part => part.Split('\n').TakeWhile(line => line.StartsWith("  ")).Select(line => line.Trim()).ToArray())
            .ToArray();
}
