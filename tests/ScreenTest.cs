/*
 * Test base class that gives each test a freshly built game screen and ways to drive it. The
 * constructor clears the recorded native calls, their answers and the event listeners before
 * AppFacade starts, so nothing from an earlier test leaks in. Tests then raise events through
 * Notify and advance the engine either by a fixed number of frames (Frames) or until a condition
 * holds (FramesUntil). HeadServer lets a test decide which HTTP statuses a head image download
 * receives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program anew: fresh static state, then AppFacade as the scene creates it,
/// which opens the game screen; the three stars and thresholds 100/200/400 as the prefab and level set them.
/// </summary>
public abstract class ScreenTest
{
    protected UICtrlGame Game;
    /// <summary>
    /// Native is the same list object as AndroidJavaClass.Calls, so it shows the native calls made
    /// during the test; the constructor clears that list instead of replacing it, so this alias
    /// stays valid.
    /// </summary>
    protected List<string> Native = AndroidJavaClass.Calls;

    protected ScreenTest()
    {
        Engine.Reset();
        AndroidJavaClass.Calls.Clear();
        AndroidJavaClass.Answers.Clear();
        ((IDictionary)typeof(EventDispatcher).GetField("s_listeners", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        User.Instance = new User();
        LevelManager.Instance = new LevelManager();
        UIManager.Instance = new UIManager();
        ResourcePool.Instance = new ResourcePool();
        new GameObject("AppFacade").AddComponent<AppFacade>();
        Game = UnityEngine.Object.FindObjectOfType<UICtrlGame>();
        for (int i = 0; i < 3; i++)
        {
            Game.NewStarGoList.Add(new UICtrlGame.StarGoData { Anim = new GameObject().AddComponent<Animation>(), NormalStar = new GameObject(), HightLightStar = new GameObject() });
        }
        LevelManager.Instance.StarScoreList.AddRange(new[] { 100, 200, 400 });
    }

    protected static void Notify(string eventName)
    {
        EventDispatcher.Notify(eventName);
    }

    protected static void Frames(int count, float deltaTime = 0.1f, params KeyCode[] keysDown)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(deltaTime, keysDown);
        }
    }

    protected static void FramesUntil(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        // The loop ends when done returns true or after 10 seconds of real time, and it never
        // fails on its own, so the test must assert afterwards. Each pass runs a 0.02 s frame,
        // then sleeps 5 ms so background work can make progress.
        while (!done() && watch.ElapsedMilliseconds < 10000)
        {
            Engine.Frame(0.02f);
            Thread.Sleep(5);
        }
    }

    protected static Vector3 Pos(float x, float y)
    {
        return new Vector3(x, y, 0);
    }

    /// <summary>A head image server on this machine that answers with the given statuses in turn, then 200.</summary>
    protected sealed class HeadServer : IDisposable
    {
        public readonly byte[] Image = { 137, 80, 78, 71 };
        public int Requests;
        public string Url;
        private HttpListener m_listener = new HttpListener();

        public HeadServer(params int[] statuses)
        {
            Queue<int> answers = new Queue<int>(statuses);
            int port = new Random().Next(20000, 60000);
            Url = "http://127.0.0.1:" + port + "/head.png";
            m_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_listener.Start();
            Task.Run(async () =>
            {
                while (m_listener.IsListening)
                {
                    HttpListenerContext context = await m_listener.GetContextAsync();
                    Interlocked.Increment(ref Requests);
                    // For example, HeadServer(404, 500) answers 404, then 500, then 200 to every
                    // later request. Requests counts each answer, failures included.
                    context.Response.StatusCode = answers.Count > 0 ? answers.Dequeue() : 200;
                    await context.Response.OutputStream.WriteAsync(Image);
                    context.Response.Close();
                }
            });
        }

        public void Dispose()
        {
            // Closing the listener ends the serving loop.
            m_listener.Close();
        }
    }
}
