/*
 * Models a company's production lines and markets, which advance in fractional steps. Industry
 * holds the saved IndustryData, the owning company and the player. ProductLine turns raw items and
 * company money into product items, and Market turns product items into company money. Both add
 * OnFarem progress to data.Lastplan, act on its whole part and keep the fraction for later calls.
 * Per-item numbers come from the "Item" and "Company" XmlData tables, and staff count times speed
 * times player bonus gives the daily amount, recomputed in SetStaffs and AettleAccounts; StackBuff
 * reads timed event settings from the "Event" table.
 */
using Google.Protobuf;
using MudTool;
using SaveDataPacket;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Neither constructor sets com, so it must be assigned before SetStaffs, OnFarem or any call that
/// uses company money.
/// </summary>
public abstract class Industry
{
    public Company com;

    protected IndustryData data;

    public PlayerInfo player;

    /// <summary>
    /// Wraps an existing saved record; a null player falls back to the PlayerInfo held by
    /// ObjectManage.GM.
    /// </summary>
    public Industry(IndustryData data, PlayerInfo player = null)
    {
        if (player == null)
            player = ObjectManage.GM.GetObject<PlayerInfo>();
        this.player = player;
        
        this.data = data;
    }

    /// <summary>
    /// Starts a fresh record with an empty staff block, a start time from the player's game clock
    /// and zero progress.
    /// </summary>
    public Industry(PlayerInfo player = null)
    {
        if (player == null)
            player = ObjectManage.GM.GetObject<PlayerInfo>();
        this.player = player;
        data = new IndustryData();
        data.Staffs = new StaffInfo();

        data.StartTime = player.GameTime().toSaveTime();
        data.Lastplan = 0;

    }

    /// <summary>
    /// Reads and writes the saved Proudctid, so the product is kept in IndustryData.
    /// </summary>
    public string productId
    {
        get
        {
            return data.Proudctid;
        }
        protected set
        {
            data.Proudctid = value;
        }
    }

    public abstract void InitSelf();//数据初始化后调用的同步方法
    /// <summary>
    /// Moves staff between this unit and the company pool: going from 3 to 5 takes 2 from
    /// com.staffs.Num, and going back returns them.
    /// </summary>
    public virtual void SetStaffs(int num)
    {
        com.staffs.Num += data.Staffs.Num - num;
        data.Staffs.Num = num;
    }

    public virtual void SetProductId(string id)
    {
        productId = id;
    }

    /// <summary>
    /// Progress of 1 or more becomes -(1 - Lastplan), which equals Lastplan - 1: 1.4 becomes 0.4.
    /// </summary>
    public virtual void AettleAccounts()
    {
        if(data.Lastplan >= 1)
        {
            data.Lastplan = - (1- data.Lastplan);
        }
    }

    public virtual void OnFarem(float nowPlan)
    {
    }

    public virtual IndustryData GetData()
    {
        return data;
    }
}

/// <summary>
/// 生产线
/// </summary>
public class ProductLine : Industry
{

    public float makeSpeed;//每天每人生成的数量

    float makeCost;//生产的消耗,单位是钱
    public MakeNeedItem[] needitem;

    float num;//库存生产原料个数
    /// <summary>
    /// Daily output: makeSpeed times the player's speed bonus times staff.
    /// </summary>
    float makeNum;//最大生产数

    float lastNum;

    float getNum;//已经领取的数量

    /// <summary>
    /// A new line takes the first product in the company type's semicolon list from the Company
    /// table.
    /// </summary>
    public ProductLine(string typeid, PlayerInfo player = null) : base(player)
    {
        data.Typeid = typeid;
        data.IndutyType = IndustryType.Productline;
        XmlData cx = new XmlData("Company");
        SetProductId(cx[typeid]["product"].Split(';')[0]);
        InitSelf();
    }

    /// <summary>
    /// needitem and makeSpeed are fields of ProductLine rather than IndustryData, so they are
    /// rebuilt here from the stored product.
    /// </summary>
    public ProductLine(IndustryData data, PlayerInfo player = null) : base(data, player)
    {

        data.IndutyType = IndustryType.Productline;
        SetProductId(data.Proudctid);
        InitSelf();
    }
    public int GetStaffNum()
    {
        return data.Staffs.Num;
    }

    /// <summary>
    /// Must run after SetProductId because it reads productId; it reads makespeed again as a float,
    /// replacing the integer read in SetProductId, and takes wages from the Company table.
    /// </summary>
    public override void InitSelf()
    {
        XmlData item = new XmlData("Item");
        XmlData comx = new XmlData("Company");
        string[] need = item[productId]["makeneed"].Split(';');
        makeCost = MyConvert.StringToFloat(item[productId]["makecost"]);//消耗
        makeSpeed = MyConvert.StringToFloat(item[productId]["makespeed"]);//生产速度
        data.Staffs.Wages = MyConvert.StringToInt(comx[data.Typeid]["makewages"]);
        makeNum = makeSpeed * player.GetMakeSpeedAddition(productId, data.Typeid) * data.Staffs.Num;
    }

    public override void SetStaffs(int num)
    {
        base.SetStaffs(num);
        makeNum = makeSpeed * player.GetMakeSpeedAddition(productId, data.Typeid) * data.Staffs.Num;
    }
    public float GetAdayMakeNum()
    {
        return makeNum;
    }

    

    /// <summary>
    /// makeneed is a semicolon list of id|count pairs; each pair becomes a MakeNeedItem holding a
    /// raw item id and the amount needed per product.
    /// </summary>
    public override void SetProductId(string productid)
    {
        

        base.SetProductId(productid);
        XmlData item = new XmlData("Item");
        string[] need = item[productId]["makeneed"].Split(';');

        needitem = new MakeNeedItem[need.Length];
        makeSpeed = MyConvert.StringToInt(item[productId]["makespeed"]);//生产速度
       
        for (int i = 0; i < need.Length; i++)
        {
            needitem[i] = new MakeNeedItem();
            needitem[i].Id = need[i].Split('|')[0];
            needitem[i].Num = MyConvert.StringToInt(need[i].Split('|')[1]);
        }
    }

    /// <summary>
    /// Without auto mode and without a manager, production stops and progress resets to 0 when
    /// nothing can be afforded or daily output is zero; with either one it continues, and
    /// ProductNum pays for missing raw items with company money.
    /// </summary>
    public override void OnFarem(float nowPlan)
    {
        if (!player.setting.IsAuto)
        {
            if (com.manager.Id == string.Empty|| com.manager.Id == null)
            {
                if (CanProductNum() == 0)
                {
                    base.OnFarem(nowPlan);
                    data.Lastplan = 0;
                    return;
                }

                if (makeNum <= 0)
                {
                    base.OnFarem(nowPlan);
                    data.Lastplan = 0;
                    return;
                }
            }
        }

        // Example: makeNum 10 and nowPlan 0.25 add 2.5; a Lastplan of 2.5 produces 2 items and
        // keeps 0.5.
        float times = nowPlan;

        float num = times * makeNum;
        data.Lastplan += num;

        // The test is > 1, so a Lastplan of exactly 1.0 waits for a later call.
        if (data.Lastplan > 1)
        {
            ProductNum((int)Math.Floor(data.Lastplan), player.setting.IsAuto || (com.manager.Id != string.Empty && com.manager.Id != null));
            data.Lastplan-= Mathf.Floor(data.Lastplan);
        }
        base.OnFarem(nowPlan);
    }

    public float GetNowProductPanel()
    {
        return data.Lastplan;
    }

    /// <summary>
    /// 可领取的商品数量
    /// </summary>
    public int GetProductNum()
    {
        // Takes the whole part of num + lastNum - getNum, uses raw items for that many, keeps the
        // fraction in num and resets getNum.
        int inum = Mathf.FloorToInt(num+lastNum - getNum);
        string log = "  已取:" + getNum + "  消耗:";
        for (int i = 0; i < needitem.Length; i++)
        {
            needitem[i].Use = inum * needitem[i].Num * player.GetMakeCostAddition(productId,data.Typeid);
            player.packet.UseItem(needitem[i].Id, needitem[i].Use);
            log += "--" + needitem[i].Id + ":" + needitem[i].Use+"个";
        }

        float v = inum * makeCost * player.GetMakeCostAddition(productId, data.Typeid);

        num = num+ lastNum - getNum- inum;
        getNum = 0;


        return inum;
    }
    /// <summary>
    /// With isNeedRaw false, output is capped by CanProductNum and raw items come from the packet;
    /// with true, a shortfall is bought at GetItemBuyPrice, and the GetMakeByRawMoneyAddition
    /// factor applies only when stock is zero.
    /// </summary>
    public void ProductNum(int gnum, bool isNeedRaw = false)
    {
        if (!isNeedRaw) {
            if (gnum > CanProductNum())
                gnum = CanProductNum();
        }

        //扣除原料
        for (int i = 0; i < needitem.Length; i++)
        {
            needitem[i].Use = gnum * needitem[i].Num * player.GetMakeCostAddition(productId, data.Typeid);
            if (!isNeedRaw)
            {
                player.packet.UseItem(needitem[i].Id, needitem[i].Use);
            }
            else
            {
              
                if (player.packet.getNum(needitem[i].Id) > 0)
                {
                    if(!player.packet.UseItem(needitem[i].Id, needitem[i].Use)) {
                        int cost = (int)player.packet.getNum(needitem[i].Id);
                        player.packet.UseItem(needitem[i].Id, cost);
                        float value = player.GetItemBuyPrice(needitem[i].Id, com.typeid) * (needitem[i].Use - cost);
                        com.UseMoney(value);

                    }
                }
                else
                {

                    float value = player.GetItemBuyPrice(needitem[i].Id, com.typeid) * needitem[i].Use;
                    value *= player.GetMakeByRawMoneyAddition(needitem[i].Id, com.typeid);
                    com.UseMoney(value);
                }
            }
               
        }




        // The making cost is charged in both modes; the products go to the packet and are counted
        // in getNum.
        float v = gnum * makeCost * player.GetMakeCostAddition(productId, data.Typeid);
        com.UseMoney(v);
        player.packet.AddItem(productId, gnum);
        getNum += gnum;
    }

    /// <summary>
    /// 商品可生产的现金个数
    /// </summary>
    /// <returns></returns>
    public int CanProductNum()
    {
        // Takes the smallest of what company money affords and what each raw item's stock covers,
        // floors it and clamps it at 0: money for 12.7 and stock for 8.2 gives 8.
        float money = MoneyCanMake();
        for (int i = 0; i < needitem.Length; i++)
        {
            
            float num = player.packet.getNum(needitem[i].Id)
                / (needitem[i].Num * player.GetMakeCostAddition(productId, data.Typeid));
            if (money > num)
            {
                money = num;
            }
        }
        if (money < 0)
            money = 0;

        return (int)Math.Floor(money);
    }

    public float MoneyCanMake()
    {
        // Company money divided by the cost of one unit after the player's cost bonus.
        return (float)com.money / (makeCost * player.GetMakeCostAddition(productId, data.Typeid));
    }

    public override void AettleAccounts()
    {
        base.AettleAccounts();
        // Settles progress, then recomputes makeNum from the current staff and bonuses.
        makeNum = makeSpeed * player.GetMakeSpeedAddition(productId, data.Typeid) * data.Staffs.Num;
        
    }
}

/// <summary>
/// 市场
/// </summary>
public class Market : Industry
{
    public float sellSpeed;//单名员工每天销售的产品数量

    /// <summary>
    /// Daily sales: sellSpeed times the sell speed bonus times staff.
    /// </summary>
    public float sellNum;

    public Market(IndustryData data , PlayerInfo player = null):base(data , player)
    {
        InitSelf();
      
    }

    /// <summary>
    /// A new market takes the first product in the company type's list, then sets its type and
    /// wages in InitSelf.
    /// </summary>
    public Market(string typeid, PlayerInfo player = null): base(player)
    {
        data.Typeid = typeid;
        
        XmlData com = new XmlData("Company");
        SetProductId(com[typeid]["product"].Split(';')[0]);
        InitSelf();
    }

    public override void SetProductId(string id)
    {
        base.SetProductId(id);
        XmlData item = new XmlData("Item");
        sellSpeed = MyConvert.StringToInt(item[productId]["sellspeed"]);//销售速度
        sellNum = sellSpeed * player.GetMarketSellSpeedAddition(productId) * data.Staffs.Num;
    }

    /// <summary>
    /// Sets the market type and wages from sellwages, and sets sellNum only when a product is set.
    /// </summary>
    public override void InitSelf()
    {
        if (player == null)
            player = ObjectManage.GM.GetObject<PlayerInfo>();
        data.IndutyType = IndustryType.Market;
        XmlData com = new XmlData("Company");
        XmlData item = new XmlData("Item");
        data.Staffs.Wages = MyConvert.StringToInt(com[data.Typeid]["sellwages"]);
        if (productId != null)
        {
            sellSpeed = MyConvert.StringToInt(item[productId]["sellspeed"]);//销售速度
            sellNum = sellSpeed * player.GetMarketSellSpeedAddition(productId) * data.Staffs.Num;
        }
    }

    public override void SetStaffs(int num)
    {
        base.SetStaffs(num);
        sellNum = sellSpeed * player.GetMarketSellSpeedAddition(productId) * data.Staffs.Num;
    }

    public override void OnFarem(float nowPlan)
    {
        // With no stock or a non-positive sellNum it does nothing; progress is kept, unlike
        // ProductLine, which resets it.
        if (player.packet.getNum(productId) == 0)
        {
            base.OnFarem(nowPlan);
            return;
        }
        
            float times = nowPlan;

        if (sellNum <= 0)
        {
            base.OnFarem(nowPlan);
            return;
        }
            float num = times * sellNum;
            data.Lastplan += num;
            // Sells the whole part of Lastplan; if fewer items are in stock, UseItem fails and the
            // remaining stock is sold instead, but Lastplan still drops by the whole part: 3.6
            // with 2 in stock sells 2 and leaves 0.6.
            if (data.Lastplan > 1)
            {

                int value = (int)Mathf.Floor(data.Lastplan);
            if (player.packet.UseItem(productId, value))
            {
                // Revenue is sell price times count times the company's price bonus.
                float number = (player.GetItemSellPrice(productId)) * value;
                
                number *= player.GetMarketSellPriceAddition(productId, com.typeid);//添加加成
                com.GetMoney(number);
            }
            else {
                float cost = player.packet.getNum(productId);
                player.packet.UseItem(productId, cost);
                float number = (player.GetItemSellPrice(productId)) * cost;

                number *= player.GetMarketSellPriceAddition(productId, com.typeid);//添加加成
                com.GetMoney(number);
            }

            data.Lastplan -= value;

                
            }
    }
    /// <summary>
    /// Offers days times sellSpeed times the speed bonus, without the staff count; 3 days at speed
    /// 5 offers 15, which is then capped by stock.
    /// </summary>
    public void GetTodayNum()
    {
        //销售金钱
        float unitPrice = player.GetItemSellPrice(productId)* player.GetMarketSellPriceAddition(productId, com.typeid);
        

        // Days are counted from StartTime, including the current day; afterwards the stored start
        // day moves forward by one.
        int days =(player.GameTime()- data.StartTime.ToDateTime()).Days +1;

        float num = days * sellSpeed * player.GetMarketSellSpeedAddition(productId);//库存能卖的数量

        
        if (player.packet.getNum(productId) < num)//默认
        {
            num = player.packet.getNum(productId);
        }
        Debug.Log("出售:speed:"+sellSpeed+":" + num);
        player.packet.UseItem(productId, num);
        float price = unitPrice * num;
        com.GetMoney(price);
        data.StartTime.Day++;
    }

    public override void AettleAccounts()
    {
        // sellNum is recomputed before progress is settled.
        sellNum = sellSpeed * player.GetMarketSellSpeedAddition(productId) * data.Staffs.Num;
        base.AettleAccounts();
    }
}

/// <summary>
/// Timed effect record: OnStart stamps the start time and enables it, and OnOver disables it; the
/// base constructor sets nothing.
/// </summary>
public class BuffClassBase
{

    public float time;
    public DateTime startTime;
    public DateTime endTime;
    public string buffID;
    public int buffType;

    public float tempValue;
    public bool isEnable;//是否可用；是否生效
    public BuffClassBase(string id)
    {

    }
    

    public virtual void OnStart( DateTime start)
    {
        startTime = start;
        isEnable = true;
    }

    public virtual void OnOver()
    {
        isEnable = false;
    }

}
//广告类buff
internal class AdvertBuff : BuffClassBase
{
    public AdvertBuff(string id) : base(id)
    {
    }
}

/// <summary>
/// Reads its settings from the Event table row for id; time holds the row's days.
/// </summary>
internal class StackBuff : BuffClassBase
{


    public string stackBuffType;

    public string affectcom;
    public string gloable;
    public string odds;
    public string dces;
    public string range;
    public int cd;
    public List<StockInfo> stocks;

    public StackBuff(string id,List<StockInfo> stocks) : base(id)
    {
        
        this.buffID = id;
        buffType = 1;
        this.stocks = stocks;

        XmlData xml = new XmlData("Event");
        stackBuffType = xml[id]["type"];
        // cd and days go through int.Parse, so non-numeric table text throws here.
        cd = int.Parse(xml[id]["cd"]);
        affectcom = xml[id]["affectcom"];
        odds = xml[id]["odds"];
        time = int.Parse(xml[id]["days"]);

        gloable = xml[id]["gloable"];
        range = xml[id]["range"];

    }

    public override void OnStart( DateTime start)
    {
        base.OnStart(start);

        // range holds two numbers separated by ';'; tempValue is a random value drawn between them
        // by RandomTool.
        string[] ss = range.Split(';');
        this.tempValue = (float)RandomTool.GetRandom(MyConvert.StringToFloat(ss[0]), MyConvert.StringToFloat(ss[1]));
    }

}
