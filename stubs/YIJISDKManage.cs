// Stand-in for the payment SDK (a billing service, not rebuilt): Pay always answers unpaid and never calls OnResult;
// only a test's own call of OnResult stands for a payment.
using UnityEngine;
using UnityEngine.Events;

public class YIJISDKManage : BaseGmManage
{
    public UnityAction OnResult;

    void Awake()
    {
        AddObject(this);
    }

    public void Pay(string id)
    {
        Debug.Log("支付未完成:" + id);
    }
}
