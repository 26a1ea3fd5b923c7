using System;
using UnityEngine;
using E = GlobalEventsName;

/// <summary>
/// This plays the host's part around the game's code: the engine, which loads the scene and runs
/// the frames, and the native Android app, which sends its messages as JSON. Unity and the app are
/// the stand-ins in stubs/.
/// </summary>
public static class Program
{
    private const float FRAME_TIME = 1f / 60f;

    public static void Main()
    {
        // The engine loads the scene: AppFacade becomes the start and opens the game screen. The
        // prefab brings the screen's three stars.
        AppFacade facade = new GameObject("AppFacade").AddComponent<AppFacade>();
        facade.FlavorId = "default";
        UICtrlGame game = UnityEngine.Object.FindObjectOfType<UICtrlGame>();
        for (int i = 0; i < 3; i++)
        {
            game.NewStarGoList.Add(new UICtrlGame.StarGoData { Anim = new GameObject().AddComponent<Animation>(), NormalStar = new GameObject(), HightLightStar = new GameObject() });
        }
        Console.WriteLine("Opened: Root active = " + game.Root.activeSelf);

        // The level in play and the native side's messages.
        LevelManager.Instance.StarScoreList.AddRange(new[] { 100, 200, 400 });
        EventDispatcher.Notify(E.Events_EnterGame);
        User.Instance.GameStatusData = JsonConvertHelper.Convert<GameStatusData>("{\"head_image_url\":\"\",\"highest_level\":12,\"coin_value\":3450}");
        EventDispatcher.Notify(E.Events_Receive_GameStatus);

        LevelManager.Instance.CurLevelCore = 150;
        EventDispatcher.Notify(E.Events_DestroyBlokcer);
        RunFrames(1f);
        Console.WriteLine("Entered: Root active = " + game.Root.activeSelf + ", level " + game.NewCurrentLevel_txt.text + ", score " + game.NewCurrentScore_txt.text
            + ", progress " + game.NewScoreSlider_progress.Fill_img.fillAmount + ", first star playing = " + game.NewStarGoList[0].Anim.isPlaying
            + ", coins " + game.GetMoneyMono.CoinCount_txt.text);

        game.Head.onClick.Invoke();

        EventDispatcher.Notify(E.Events_Receive_OnRedPacketRain, JsonConvertHelper.Convert<int>("3"));
        for (int second = 0; second <= 4; second++)
        {
            RunFrames(1f);
            Console.WriteLine("Red packet rain after " + (second + 1) + " s: countdown " + game.RedPackageRain_TimeCount_txt.text
                + " shown = " + game.RedPackageRain_TimeCount_obj.activeSelf + ", receive signal = " + game.RedPackageRain_ReceiveSignal_obj.activeSelf);
        }

        Console.WriteLine("Calls the native side received:");
        foreach (string call in AndroidJavaClass.Calls)
        {
            Console.WriteLine("  " + call);
        }
    }

    private static void RunFrames(float seconds)
    {
        for (float time = 0f; time < seconds; time += FRAME_TIME)
        {
            Engine.Frame(FRAME_TIME);
        }
    }
}
