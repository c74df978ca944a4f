using System.Diagnostics;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace Tests;

/// <summary>Starts the host as a user would, types the commands and returns what it printed.</summary>
public sealed class HostRun : IDisposable
{
    public readonly string DataDir = Directory.CreateTempSubdirectory("card-battle-").FullName;

    public string Run(params string[] commands) {
        string host = typeof(Host.Program).Assembly.Location;
        var start = new ProcessStartInfo("dotnet", $"\"{host}\" --data \"{DataDir}\" --seed 1") {
            RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false,
        };
        using Process p = Process.Start(start);
        Task<string> output = p.StandardOutput.ReadToEndAsync();
        foreach (string c in commands) p.StandardInput.WriteLine(c);
        p.StandardInput.Close();
        if (!p.WaitForExit(300_000)) { p.Kill(); throw new TimeoutException(output.Result); }
        return output.Result;
    }

    /// <summary>
    /// The same in this process, so a test can reach the stand-ins' state (tests that do share the
    /// "in-process host" collection); a "#" line, which the host skips, runs atComment first.
    /// </summary>
    public string RunHere(IEnumerable<string> commands, Action atComment = null) {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetIn(new Lines(commands, atComment));
        Console.SetOut(output);
        // Main leaves the engine's quit flag set; clear it so each in-process run reads its commands.
        StandIn.Engine.QuitRequested = false;
        try { Host.Program.Main(new[] { "--data", DataDir, "--seed", "1" }); }
        finally { Console.SetOut(console); StandIn.Engine.QuitRequested = false; }
        return output.ToString();
    }

    sealed class Lines(IEnumerable<string> lines, Action atComment) : TextReader
    {
        readonly Queue<string> queue = new(lines);
        public override string ReadLine() {
            if (queue.Count == 0) return null;
            string line = queue.Dequeue();
            if (line.StartsWith("#")) atComment();
            return line;
        }
    }

    /// <summary>A host whose first start made the profile (tutorial prompt skipped), then changed as given.</summary>
    public static HostRun WithProfile(params (string field, object value)[] changes) {
        var host = new HostRun();
        host.Run("click TutorialSkipButton");
        host.EditProfile(changes);
        return host;
    }

    /// <summary>Changes fields of the saved profile, as a long-played profile would hold them.</summary>
    public void EditProfile(params (string field, object value)[] changes) {
        string path = Path.Combine(DataDir, "playerInfo.dat");
        object profile;
        using (FileStream f = File.OpenRead(path)) profile = new BinaryFormatter().Deserialize(f);
        foreach (var (field, value) in changes)
            profile.GetType().GetField(field, BindingFlags.Public | BindingFlags.Instance).SetValue(profile, value);
        using (FileStream f = File.Create(path)) new BinaryFormatter().Serialize(f, profile);
    }

    public void Dispose() { Directory.Delete(DataDir, true); }
}
