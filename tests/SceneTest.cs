using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its own scene on the Unity stand-in, from an empty engine and fresh Vars.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        Vars.GiveMoney = false;
        Vars.Shot = false;
        Vars.CountMoney = 0;
        Vars.HPPlayer = 100;
        Vars.DragHP = 5;
        Vars.DragHPFire = 8;
        Vars.indexMonolog = 0;
    }

    /// <summary>
    /// An object of the scene with the given tag, its components and a collider.
    /// </summary>
    protected static GameObject Make(string tag, params System.Type[] components)
    {
        return new GameObject(tag, components.Append(typeof(Collider2D)).ToArray()) { tag = tag };
    }

    protected static Text Label()
    {
        return new GameObject("Label", typeof(Text)).GetComponent<Text>();
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Step(0.1f);
        }
    }
}
