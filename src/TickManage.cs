using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 每帧推进所有计时器
/// </summary>
public class TickManage : MonoBehaviour
{
    private static readonly List<Tick> ticks = new List<Tick>();
    private static TickManage runner;
    private static Tick deaultTick;

    public static Tick DeaultTick
    {
        get
        {
            if (deaultTick == null)
            {
                deaultTick = new Tick(1, 10);
                deaultTick.Play();
            }
            return deaultTick;
        }
    }

    public static void Add(Tick tick)
    {
        if (runner == null)
        {
            GameObject obj = new GameObject("TickManage");
            DontDestroyOnLoad(obj);
            runner = obj.AddComponent<TickManage>();
        }
        ticks.Add(tick);
    }

    public static void Remove(Tick tick)
    {
        ticks.Remove(tick);
    }

    void Update()
    {
        foreach (Tick tick in ticks.ToArray())
        {
            tick.Update(Time.deltaTime * 1000f);
        }
    }
}
