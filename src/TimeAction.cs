using UnityEngine.Events;

/// <summary>
/// 计时器上的一个定时任务
/// </summary>
public class TimeAction
{
    public UnityAction<object> action;
    public object param;
    public long time;//下次执行的时间(毫秒)
    public int interval;//循环间隔(毫秒),0为只执行一次
}
