using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

/// <summary>
/// One player's device: a save file, and the start run on it as its own process with typed
/// commands, as a player plays (each run is a launch of the game).
/// </summary>
sealed class Game
{
    readonly string folder = Directory.CreateTempSubdirectory("tycoon").FullName;
    public string Prefs => Path.Combine(folder, "prefs.json");
    public string RemoteConfig;
    /// <summary>The device's locale, such as "ru_RU.UTF-8"; the machine's own when null.</summary>
    public string Locale;

    /// <summary>A save as the game writes it: ints, and strings such as "money" and "cv".</summary>
    public Game(object save = null)
    {
        if (save != null) File.WriteAllText(Prefs, JsonSerializer.Serialize(save));
    }

    /// <summary>A returning New player with Argentina open and the given money.</summary>
    public static Game Returning(double money, string layout = "New") =>
        new Game(new Dictionary<string, object> { ["cv"] = layout, ["money"] = money.ToString(), ["Number"] = 1, ["ArgentinaOpen"] = 1 });

    public Game With(string key, object value)
    {
        var save = File.Exists(Prefs) ? JsonSerializer.Deserialize<Dictionary<string, object>>(File.ReadAllText(Prefs)) : new Dictionary<string, object>();
        save[key] = value;
        File.WriteAllText(Prefs, JsonSerializer.Serialize(save));
        return this;
    }

    public Output Play(params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", "Host.dll")
        {
            WorkingDirectory = AppContext.BaseDirectory,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["PLAYERPREFS_FILE"] = Prefs;
        if (Locale != null) start.Environment["LC_ALL"] = Locale;
        start.Environment["REMOTE_CONFIG_FILE"] = RemoteConfig == null ? "" : Path.Combine(folder, "remote.json");
        if (RemoteConfig != null) File.WriteAllText(Path.Combine(folder, "remote.json"), JsonSerializer.Serialize(new { TransportWindow = RemoteConfig }));
        using var host = Process.Start(start);
        host.StandardInput.Write(string.Join("\n", commands) + "\n");
        host.StandardInput.Close();
        var output = host.StandardOutput.ReadToEnd();
        Assert.True(host.WaitForExit(120000));
        Assert.DoesNotContain("Exception:", output);
        return new Output(output);
    }

    public string Saved(string key) =>
        JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(Prefs)).TryGetValue(key, out var v) ? v.ToString() : null;

    public double Money => double.Parse(Saved("money"));
}

/// <summary>What the start printed; Shown reads the last "show" of a path.</summary>
sealed class Output
{
    public readonly string Text;
    public Output(string text) { Text = text; }

    /// <summary>The output cut at each "show": [0] comes before the first, [i] is what the i-th printed.</summary>
    public string[] Shows => Text.Split("> show");

    public string Shown(string path) =>
        Lines.LastOrDefault(l => l.StartsWith(path + ": ") || l.Contains("/" + path + ": ")) is string line ? line.Substring(line.IndexOf(path + ": ") + path.Length + 2) : null;

    /// <summary>Whether the last "show" lists a line that ends with this (a picture, a button that is off).</summary>
    public bool Lists(string end) => Enumerable.Reverse(Lines).TakeWhile(l => l != "> show").Any(l => l.EndsWith(end));

    string[] Lines => Text.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();

    /// <summary>The money of each "show", in order.</summary>
    public double[] Money => Text.Split('\n').Where(l => l.StartsWith("money: ")).Select(l => double.Parse(l.Substring(7))).ToArray();

    public bool Has(string line) => Lines.Contains(line);
}
