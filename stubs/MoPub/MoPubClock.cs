// Stand-in only (no MoPub type): the clock of the MoPub stand-in. Work is due at a time of unscaled game
// time and runs at the start of a later frame (Engine.FrameStarted), never in the frame that asked for it.
// When the host or a test runs Engine.Reset (time goes backwards or persistentDataPath changes), pending
// work and the SDK state are forgotten.
using System;
using System.Collections.Generic;
using UnityEngine;

internal static class MoPubClock
{
    private static readonly List<(float due, Action run)> pending = new List<(float, Action)>();
    private static bool hooked;
    private static float lastTime;
    private static int lastFrame;
    private static string lastDataPath;

    // Runs `run` at the start of the first frame whose unscaled time is `seconds` past now (0: next frame).
    public static void After(float seconds, Action run)
    {
        Sync();
        if (!hooked)
        {
            hooked = true;
            Engine.FrameStarted += OnFrameStarted;
        }
        pending.Add((Time.unscaledTime + seconds, run));
    }

    // Called before every SDK call and every frame: notices an Engine.Reset since the last look.
    public static void Sync()
    {
        if (Time.unscaledTime < lastTime || Time.frameCount < lastFrame || Application.persistentDataPath != lastDataPath)
        {
            pending.Clear();
            MoPub.Forget();
        }
        lastTime = Time.unscaledTime;
        lastFrame = Time.frameCount;
        lastDataPath = Application.persistentDataPath;
    }

    private static void OnFrameStarted()
    {
        Sync();
        var now = Time.unscaledTime;
        var due = pending.FindAll(p => p.due <= now);
        pending.RemoveAll(p => p.due <= now);
        foreach (var item in due)
        {
            try
            {
                item.run();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
