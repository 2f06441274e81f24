using System;
using System.IO;
using UnityEngine;
using Vnml;
using Xunit;

// The tests share the engine's static state (the scene, Time, Input, singletons): one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene in Japanese, with the console captured in log.
/// </summary>
public abstract class SceneTest : IDisposable
{
    static readonly TextWriter stdout = Console.Out;
    static readonly TextWriter stderr = Console.Error;
    protected readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        Host.Clear();
        VnmlLocale.currentLanguage = VnmlLocale.Language.Japanese;
        Console.SetOut(log);
        Console.SetError(log);
    }

    public void Dispose()
    {
        Console.SetOut(stdout);
        Console.SetError(stderr);
    }

    protected static void RunFrames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Host.RunFrame();
        }
    }
}
