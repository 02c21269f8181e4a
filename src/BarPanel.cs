/*
 * Builds a shop list of purchasable offers and applies each purchase once it completes. BarPanel
 * fills its scroll content by taking BarMessageItem rows from an ItemManage built on a template
 * row, and gives each row a click callback. Paid offers go through SendMessage, which sends a
 * charge request, starts the SDK payment and, when the SDK reports a result, calls overCharge.
 * overCharge credits money, purchase flags or speed states on the shared PlayerInfo, saves,
 * reports to the server and rebuilds the list. Speed items that are already bought switch between
 * active and paused without payment and reapply the day speed through SetSpeed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// One row of the shop list; Init must run before InitShow because InitShow writes to the child
/// Text, Image and ButtonExtend that Init looks up by fixed paths under this transform.
/// </summary>
public class BarMessageItem : BaseGmManage {

    Text labtitle;
    Text labinfo;
    
    Text labBtn;
   Image imgIcon;
    ButtonExtend btnbuy;
    public BarMessageItem() { }
    public override void Init()
    {
        base.Init();
        // The child names are fixed; if a child is renamed, Find returns null and the GetComponent
        // call on it throws.
        labtitle = transform.Find("Mtype").GetComponent<Text>();
        labinfo = transform.Find("Accuracy").GetComponent<Text>();
        btnbuy = transform.Find("Button").GetComponent<ButtonExtend>();
        labBtn = transform.Find("Button/Text").GetComponent<Text>();
        imgIcon = transform.Find("Image").GetComponent<Image>();
    }

    public void InitShow(Sprite icon,string title,string info,string btn,UnityAction OnClick)
    {
        // A null button text hides the button, so any callback passed with it is never attached;
        // an empty string still shows the button.
        if(btn == null)
        {
            btnbuy.gameObject.SetActive(false);
        }else
        {
            btnbuy.gameObject.SetActive(true);
            // Listeners are cleared first so that a row shown again cannot also fire a callback
            // added by an earlier InitShow call.
            btnbuy.onClick_RemoveAllListener();
            btnbuy.onClick_AddListener(OnClick);
            labBtn.text = btn;
           
        }
        labtitle.text = title;
        labinfo.text = info;
        imgIcon.sprite = icon;
    }

    /// <summary>
    /// 从列表中取出一项并显示
    /// </summary>
    public static BarMessageItem Show(ItemManage<BarMessageItem> items, Sprite icon, string title, string info, string btn = null, UnityAction OnClick = null)
    {
        // Same order of steps as BarPanel.AddItme: take a row from items, bind its children, fill
        // it, then show it.
        BarMessageItem item = items.Instantiate();
        item.Init();
        item.InitShow(icon, title, info, btn, OnClick);
        item.ShowView();
        return item;
    }
}



public class BarPanel :BaseGmManage
{

    
    /// <summary>
    /// Indexed by the first argument of AddItme; RefreshView uses indexes 0, 1 and 2, so at least
    /// three sprites must be assigned.
    /// </summary>
    public Sprite[] icon;

    /// <summary>
    /// Created in Init from the template row under Content; Instantiate hands out rows and HideAll
    /// hides all of them before each rebuild.
    /// </summary>
    ItemManage<BarMessageItem> prefabItem;

    /// <summary>
    /// Cached on the first ShowView; RefreshView reads it directly, so ShowView must run before the
    /// first RefreshView.
    /// </summary>
    private PlayerInfo play;



    public BarPanel() { }

    public override void Init()
    {
        base.Init();

        prefabItem = new ItemManage<BarMessageItem>(transform.Find("Scroll View/Viewport").Find(
            "Content/BarItem").GetComponent<BarMessageItem>());
    }

    public override void ShowView()
    {
        
        if (play == null)
        {
            play = this.GetObject<PlayerInfo>();
        }
        base.ShowView();
        RefreshView();

    }
    /// <summary>
    /// Rebuilds the list from the current player flags in a fixed order; it runs again after every
    /// purchase and speed toggle so the labels match the state.
    /// </summary>
    public override void RefreshView()
    {
        base.RefreshView();

        prefabItem.HideAll();

        // The first-purchase offer appears only while Isfrist is true; overCharge case "1" clears
        // that flag, so the row drops out on the next refresh.
        if (this.GetObject<PlayerInfo>().unLockManage.Isfrist)
        {
            AddItme(0, "天使融资(每日双倍)", "获得2万现金,每日限购一次", "1元",()=> {

                SendMessage(1);

            });
        }
	    else
        {

        }
        // The first-charge suffix is added while the matching Charge flag is false; overCharge
        // sets the flag, so after the first purchase the title loses the suffix.
        AddItme(0, "小额融资"+(play.unLockManage.Charge1?string.Empty:"(首充双倍)"), "获得10万现金", "6元", ()=> {

            SendMessage(2);

        });
        AddItme(1, "中额融资"+ (play.unLockManage.Charge2 ? string.Empty : "(首充双倍)"), "获得100万现金", "45元", () => {
            SendMessage(3);
        });
        AddItme(1, "大额融资" + (play.unLockManage.Charge3 ? string.Empty : "(首充双倍)") , "获得1000万现金", "328元", ()=> {
            SendMessage(4);
        });

      

        // price is reused by both speed rows; a Speed value outside 0 to 2 leaves the first row's
        // label empty and gives the second row the first row's label.
        string price = string.Empty;
        //添加礼包项目

        if (!play.unLockManage.fund2)
        {
            // Fund rows disappear once overCharge sets fund2 or fund4; the click starts payment
            // only if the player owns a company of type "2", otherwise it shows a hint that closes
            // itself on its button.
            AddItme(1, "2倍基金", "获得300万,创办服装公司后开放购买", "68元", () =>
            {
                if (play.myPLine.isHaveTypeCom("2"))
                {
                    SendMessage(9);
                }
                else
                {
                    this.GetObject<HintPanel>().ShowHint("系统提示", "创办服装公司后开放购买", new string[] { "确定" }, new UnityAction(()=> { this.GetObject<HintPanel>().HideView(); }));
                }
            });
        }

        if (!play.unLockManage.fund4)
        {
            AddItme(1, "4倍基金", "获得8000万,创办汽车公司后开放购买", "648元", () =>
            {
                if (play.myPLine.isHaveTypeCom("3"))
                {
                    SendMessage(10);
                }
                else
                {
                    this.GetObject<HintPanel>().ShowHint("系统提示", "创办汽车公司后开放购买", new string[] { "确定" }, new UnityAction(() => { this.GetObject<HintPanel>().HideView(); }));
                }
            });
        }

        //时间沙漏
        switch (play.setting.Speed2)
        {
            case 0:
                price = "25元";
                break;
            case 1:
                price = "已激活";
                break;
            case 2:
                price = "未激活";
                break;
        }
        // Speed2 0 means not bought, so the click starts payment 5; 1 and 2 flip to each other
        // without payment, and SetSpeed reapplies the combined multiplier.
        AddItme(2, "时间沙漏", "时间加速50%（可叠加）", price, () => {

            switch (play.setting.Speed2)
            {
                case 0:
                    SendMessage(5);
                    break;
                case 1:
                    play.setting.Speed2 = 2;
                    SetSpeed();
                    break;
                case 2:
                    play.setting.Speed2 = 1;
                    SetSpeed();
                    break;
            }
            // For state 0 the payment has only been started here, so the row keeps its price until
            // overCharge refreshes again.
            RefreshView();

        });

        switch (play.setting.Speed4)
        {
            case 0:
                price = "50元";
                break;
            case 1:
                price = "已激活";
                break;
            case 2:
                price = "未激活";
                break;
        }
        // Same three states as the row above, applied to Speed4 and payment 6.
        AddItme(2, "时间沙漏", "时间加速100%（可叠加）", price, () => {

            switch (play.setting.Speed4)
            {
                case 0:
                    SendMessage(6);
                    break;
                case 1:
                    play.setting.Speed4 = 2;
                    SetSpeed();
                    break;
                case 2:
                    play.setting.Speed4 = 1;
                    SetSpeed();
                    break;
            }
            RefreshView();
        });
    }

    /// <summary>
    /// 判断是否是超级会员
    /// </summary>
    /// <returns></returns>
    public bool IsSuperVip(string id = "8")
    {
        // Looks through loginData["month_card"] for an entry whose "id" text equals id; returns
        // false when the login data, the key or the list is missing or empty.
        if(Unit.loginData != null)
        {
            if (Unit.loginData.ContainsKey("month_card"))
            {
                List<object> list = Unit.loginData["month_card"] as List<object>;
                if (list != null)
                {
                    if (list.Count > 0)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            // Each entry is expected to be a dictionary that has an "id" key; an
                            // entry that is not one makes vip null and the lookup throws.
                            Dictionary<string, object> vip = list[i] as Dictionary<string, object>;
                            if (vip["id"].ToString() == id)
                            {
                                return true;
                            }

                        }
                    }

                }

            }
        }
        return false;
    }

    /// <summary>
    /// 显示充值内容
    /// </summary>
    /// <param name="id"></param>
    public void SendMessage(int id)
    {
        // Sends the charge request, starts the SDK payment and registers the completion handler;
        // the purchase is credited only in that handler, not here.
        string orderid=string.Empty;
        //请求支付
        this.GetObject<HttpManage>().ChargeRequest(id, (Dictionary<string, object> data) => {
        });
        // The SDK receives id minus one as text, while the server calls use id itself; message 2,
        // for example, becomes "1".
        this.GetObject<YIJISDKManage>().Pay((id-1).ToString());

        // OnResult is assigned with =, so each SendMessage replaces the previous handler, and the
        // purchase started last is the one credited.
        this.GetObject<YIJISDKManage>().OnResult = () =>
        {
            //和服务器确认是否收到订单

            this.GetObject<HttpManage>().ChargeVerify(orderid, (id).ToString(), (Dictionary<string, object> Vdata) => {
            });

            overCharge(id.ToString());
        };
    }

    /// <summary>
    /// Pays one day of a monthly card: "7" grants 200000 and spends one VipDay, "8" grants 1000000
    /// and spends one SupVipDay; any other id grants nothing and reports 100 to the server.
    /// </summary>
    public void GetMonthOver(string id)
    {
        int number = 100;
        switch (id)
        {
            case "7":
                number = 200000;
                this.GetObject<PlayerInfo>().GetMoney(200000);
                play.unLockManage.VipDay-=1;
                break;
            case "8":
                number = 1000000;
                this.GetObject<PlayerInfo>().GetMoney(1000000);
                play.unLockManage.SupVipDay -= 1;
                break;
        }

        this.GetObject<HttpManage>().SendChargeGetReward(id, number);


        this.GetObject<HintPanel>().ShowHint("系统提示", "领取成功", new string[] { "确定" }, new UnityAction(() => { this.GetObject<HintPanel>().HideView(); }));
        RefreshView();
    }

    /// <summary>
    /// Credits a completed purchase by its message id, shows a success hint, saves the player,
    /// reports the id and num to the server and rebuilds the list; num is only the reported amount,
    /// and the money itself comes from the GetMoney calls.
    /// </summary>
    public void overCharge(string id,bool isFirst = false)
    {
        int num = 0;
        switch (id)
        {
            // While Isfrist is true the player gets 10000 twice, 20000 in total, and the flag is
            // then cleared for good.
            case "1":
                num = 10000;
                this.GetObject<PlayerInfo>().GetMoney(10000);
                if (this.GetObject<PlayerInfo>().unLockManage.Isfrist)
                {
                    this.GetObject<PlayerInfo>().GetMoney(10000);
                    num = 20000;
                    isFirst = false;
                }
                this.GetObject<PlayerInfo>().unLockManage.Isfrist = false;
                break;
            case "2":
                // Doubling depends on Charge1 before it is set: the first purchase gives 200000
                // and later ones give 100000.
                this.GetObject<PlayerInfo>().GetMoney(100000 * (!play.unLockManage.Charge1? 2:1));

                num = 100000*(!isFirst? 2:1);

                play.unLockManage.Charge1 = true;
                break;
            case "3":
                this.GetObject<PlayerInfo>().GetMoney(1000000 * (!play.unLockManage.Charge2 ? 2 : 1));
                play.unLockManage.Charge2 = true;
                num = 1000000 * (!isFirst ? 2 : 1);
                break;
            case "4":
                this.GetObject<PlayerInfo>().GetMoney(10000000 * (!play.unLockManage.Charge3 ? 2 : 1));
                play.unLockManage.Charge3 = true;

                num = 10000000 * (!isFirst ? 2 : 1);
                break;
            case "5":
                play.setting.Speed2 = 1;
                SetSpeed();
                break;
            case "6":
                play.setting.Speed4 = 1;
                SetSpeed();
                break;
            // Cards add 30 days to the counters that GetMonthOver spends one at a time.
            case "7":
                play.unLockManage.VipDay += 30;
                break;
            case "8":
                play.unLockManage.SupVipDay += 30;
                break;
            case "9":
                this.GetObject<PlayerInfo>().GetMoney(3000000);
                num = 3000000;
                play.unLockManage.fund2 = true;
                break;
            case "10":
                this.GetObject<PlayerInfo>().GetMoney(80000000);
                num = 80000000;
                play.unLockManage.fund4 = true;
                break;
            default:
                break;
        }
        this.GetObject<HintPanel>().ShowHint("系统提示", "购买成功", new string[] { "确定" }, new UnityAction(()=> { this.GetObject<HintPanel>().HideView(); }));

        // The save runs for every id, including ids that changed nothing.
        play.SaveData();
        this.GetObject<HttpManage>().SendChargeGetReward(id, num);

        RefreshView();
    }

    /// <summary>
    /// The multiplier starts at 1, adds 1 for an active Speed4 and 0.5 for an active Speed2, so
    /// both active gives 2.5; paused (2) or unbought (0) states add nothing.
    /// </summary>
    public void SetSpeed()
    {
        float add = 1;
        if (play.setting.Speed4 == 1)
            add += 1;
        if (play.setting.Speed2 == 1)
            add += 0.5f;
        GameCenter.Single.ChangADaySpeed(add);
    }


    /// <summary>
    /// Takes a row from prefabItem, binds it and fills it with icon[index]; index must lie within
    /// icon, and a null btn hides the button.
    /// </summary>
    public void AddItme(int index,string title,string info,string btn = null,UnityAction onclick = null)
    {
        BarMessageItem bar = prefabItem.Instantiate();

        bar.Init();
        bar.InitShow(icon[index], title, info, btn, onclick);
        bar.ShowView();

    }
}
