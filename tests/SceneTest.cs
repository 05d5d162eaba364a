using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts its scene through the start's own scene code, in a data folder of its own.</summary>
public abstract class SceneTest : IDisposable
{
    protected readonly string data = Path.Combine(Path.GetTempPath(), "scene-test-" + Guid.NewGuid().ToString("N"));

    public void Dispose() => Directory.Delete(data, true);

    protected void Start(string script) => Scena.Start(script, data);

    protected static void Click(string name) => Assert.True(Scena.Click(name), "nothing named " + name);

    protected static string Texture(string name) => Scena.Find(name).renderer.material.mainTexture?.name;

    protected static string Played(string name) => Scena.Find(name).animation.lastPlayed;

    protected static string LastSound(string name) => Scena.Find(name).audio.played.LastOrDefault();

    protected static bool Drawn(string label) => Host.drawn.Any(d => d.label == label);

    protected static string[] Calls => AndroidJavaObject.calls.ToArray();

    /// <summary>The width and height that a PNG file's header gives.</summary>
    protected static (int, int) PngSize(string path)
    {
        byte[] png = File.ReadAllBytes(path);
        Assert.Equal(0x89, png[0]);
        return ((png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19], (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23]);
    }
}
