/*
 * A timer with its own clock in milliseconds. Update turns elapsed milliseconds, scaled by speed,
 * into whole steps of step milliseconds, and each step runs every action whose time has come.
 * Actions are scheduled relative to that clock. Nothing runs until Play, and time passed while
 * stopped is dropped. Each Tick adds itself to TickManage on construction and removes itself on
 * Destroy.
 */
using System.Collections.Generic;

/// <summary>
/// 计时器:随帧推进游戏时间,按毫秒执行定时任务
/// </summary>
public class Tick
{
    private readonly float speed;
    private readonly int step;
    private readonly List<TimeAction> actions = new List<TimeAction>();
    private long now;
    private float pending;
    private bool isPlay;

    /// <param name="speed">时间倍率</param>
    /// <param name="step">每步推进的毫秒数</param>
    public Tick(float speed, int step)
    {
        this.speed = speed;
        this.step = step;
        TickManage.Add(this);
    }

    public TimeAction InvokeLoop(UnityEngine.Events.UnityAction<object> action, int delay, int interval, object param)
    {
        // delay counts from the current clock; an interval of 0 runs once, and a positive interval
        // repeats.
        TimeAction timeAction = new TimeAction { action = action, param = param, time = now + delay, interval = interval };
        actions.Add(timeAction);
        return timeAction;
    }

    public TimeAction Invoke(UnityEngine.Events.UnityAction<object> action, int delay)
    {
        // A delay of 0 runs at the next step, not at once.
        return InvokeLoop(action, delay, 0, null);
    }

    public void Play()
    {
        isPlay = true;
    }

    public void Stop()
    {
        isPlay = false;
    }

    public void ClearInvoke(TimeAction timeAction)
    {
        actions.Remove(timeAction);
    }

    public void Destroy()
    {
        Stop();
        actions.Clear();
        TickManage.Remove(this);
    }

    public void Update(float milliseconds)
    {
        if (isPlay)
        {
            // With speed 2 and step 100, Update(80) adds 160: one step runs, and 60 waits for the
            // next call.
            pending += milliseconds * speed;
        }
        // Stop called inside an action ends the loop after the rest of this step's actions.
        while (isPlay && pending >= step)
        {
            pending -= step;
            now += step;
            // Iterating a copy lets an action add or clear actions. One cleared earlier in the
            // same step is skipped by the Contains check, and one added here runs no earlier than
            // the next step.
            foreach (TimeAction timeAction in actions.ToArray())
            {
                if (timeAction.time <= now && actions.Contains(timeAction))
                {
                    if (timeAction.interval > 0)
                    {
                        // A repeating action moves by one interval per step, so it fires at most
                        // once a step even when its interval is shorter.
                        timeAction.time += timeAction.interval;
                    }
                    else
                    {
                        // A one-shot action is removed before its call, so it can schedule itself
                        // again.
                        actions.Remove(timeAction);
                    }
                    timeAction.action(timeAction.param);
                }
            }
        }
    }
}
