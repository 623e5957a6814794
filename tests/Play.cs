using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a clean engine with the example's home scene, and plays through its commands.</summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Engine.Reset();
        Scenes.Register();
        Engine.Load(1);
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands) Commands.Run(command);
    }

    protected static bool Banner => AdsManager.Instance.bannerView.visible;
    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
