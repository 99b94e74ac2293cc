/*
 * Each test starts the game as the example does, from a fresh data folder and a fresh engine,
 * with the scripts' static fields as a new start leaves them, then drives it with the example's
 * commands.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    protected readonly string Data = Path.Combine(Path.GetTempPath(), "dressup-" + Guid.NewGuid().ToString("N"));

    // The scripts' static fields as they stand before any game code has run.
    static readonly (FieldInfo, object)[] Statics = typeof(Splash).Assembly.GetTypes()
        .Where(t => !t.IsGenericTypeDefinition)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null))).ToArray();

    protected Play()
    {
        foreach ((FieldInfo field, object value) in Statics)
            field.SetValue(null, value is Array ? ((Array)value).Clone() : value);
        Engine.Output = TextWriter.Null;
        Host.Start(Data);
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines) Host.Run(line);
    }

    protected static GameObject Obj(string path) { return Engine.Find(path, true); }

    protected static T Get<T>(string path) where T : class { return Obj(path).GetComponent<T>(); }

    protected static string Show(string path) { return Host.Show(Obj(path)); }

    protected static bool Printed(string line) { return Engine.Lines.Contains(line); }

    protected static void NoErrors()
    {
        Assert.True(Engine.Errors == 0, string.Join("\n", Engine.Lines.Where(l => l.StartsWith("ERROR") || l.StartsWith("EXCEPTION"))));
    }

    public void Dispose()
    {
        try { Directory.Delete(Data, true); }
        catch (IOException) { }
    }
}
