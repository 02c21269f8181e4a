/*
 * Wraps the protobuf PlayerData save and builds the helpers that work on it: warehouse, companies
 * and industries, unlocks, health and messages. Either constructor fills data and then calls Init.
 * Init builds the helpers and registers this object with ObjectManage, replacing any earlier
 * PlayerInfo. AccountOnDay advances the game one day, calls AettleAccounts on each industry, pays
 * wages from the shared cash and saves. The addition getters turn owned techs from the Tech table
 * into multipliers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Google.Protobuf;
using MudTool;
using SaveDataPacket;

/// <summary>
/// 玩家数据,包装存档PlayerData
/// </summary>
public class PlayerInfo
{
    public PlayerData data;
    public Packet packet;
    public MyProductLine myPLine;
    public UnLockManage unLockManage;
    public HospitalManage hospital;
    public MessageManage message;

    /// <summary>
    /// 新游戏,从startTime开始
    /// </summary>
    public PlayerInfo(DateTime startTime)
    {
        // Health starts at the value column of the hp row in the DefaultValue table; an unparsable
        // value gives 0.
        data = new PlayerData
        {
            NowTime = startTime.toSaveTime(),
            Satdata = new SATData(),
            Managers = new ManagerManageData(),
            Setting = new PlaySetting(),
            UnlockData = new UnLockData(),
            Hospital = new HospitalData { HpValue = MyConvert.StringToInt(new XmlData("DefaultValue")["hp"]["value"]) }
        };
        // Buy and sell prices are copied into the save once, so a loaded game keeps the prices it
        // started with.
        foreach (Dictionary<string, string> item in new XmlData("Item").Values)
        {
            data.ItemPrice.Add(new ItemPrice { Id = item["id"], BuyPrice = MyConvert.StringToFloat(item["buy"]), SellPrice = MyConvert.StringToFloat(item["sell"]) });
        }
        Init();
    }

    /// <summary>
    /// 读取存档(一行base64),存档损坏时抛出异常
    /// </summary>
    public PlayerInfo(string save)
    {
        // Expects base64 of the protobuf bytes, the format SaveData writes.
        data = PlayerData.Parser.ParseFrom(Convert.FromBase64String(save));
        Init();
    }

    private void Init()
    {
        // data must already be set, since MyProductLine reads data.Industry in its constructor.
        packet = new Packet(data);
        myPLine = new MyProductLine(this);
        unLockManage = new UnLockManage(data.UnlockData);
        hospital = new HospitalManage(data.Hospital);
        message = new MessageManage(this);
        ObjectManage.GM.AddObject(this);
    }

    public PlaySetting setting
    {
        get { return data.Setting; }
    }

    public double fixedMoney
    {
        get { return data.FixedMoney; }
        set { data.FixedMoney = value; }
    }

    public double flowMoney
    {
        // Cash changes only through GetMoney, which takes a negative amount to spend.
        get { return data.FlowMone; }
    }

    public DateTime GameTime()
    {
        return data.NowTime.ToDateTime();
    }

    public void GetMoney(double money)
    {
        data.FlowMone += money;
    }

    public double GetAllUseMoney()
    {
        return data.FlowMone;
    }

    /// <summary>
    /// 过一天:日期加一天,各产业结算,支付员工工资,保存
    /// </summary>
    public void AccountOnDay()
    {
        // The date moves on before the industries are processed, so the file saved at the end
        // holds the new day.
        data.NowTime = GameTime().AddDays(1).toSaveTime();
        foreach (Industry industry in myPLine.productLine)
        {
            industry.AettleAccounts();
            // Wages are staff count times wage for each industry, taken from the shared cash: 3
            // staff at 100 take 300.
            industry.com.UseMoney(industry.GetData().Staffs.Num * industry.GetData().Staffs.Wages);
        }
        SaveData();
    }

    /// <summary>
    /// 保存到SaveFile.sav,上一份存档留作SaveFile.bank
    /// </summary>
    public void SaveData()
    {
        string path = GlobalData.SavePath() + "/SaveFile.sav";
        if (RWLocalFile.IsHaveFile(path))
        {
            // The previous save overwrites the last backup; before the first save there is no
            // backup.
            File.Copy(path, GlobalData.SavePath() + "/SaveFile.bank", true);
        }
        RWLocalFile.WriteFile(path, Convert.ToBase64String(data.ToByteArray()));
    }

    public float GetItemBuyPrice(string id, string typeid)
    {
        // First throws when the id has no price entry.
        return data.ItemPrice.First(p => p.Id == id).BuyPrice;
    }

    public float GetItemSellPrice(string id)
    {
        return data.ItemPrice.First(p => p.Id == id).SellPrice;
    }

    public float GetMakeSpeedAddition(string productId, string typeid)
    {
        return GetAddition("makespeed", productId, typeid);
    }

    public float GetMakeCostAddition(string productId, string typeid)
    {
        return GetAddition("makecost", productId, typeid);
    }

    public float GetMakeByRawMoneyAddition(string itemId, string typeid)
    {
        return GetAddition("rawmoney", itemId, typeid);
    }

    public float GetMarketSellSpeedAddition(string productId)
    {
        // Only the product is passed, so techs aimed at a company type never apply to selling
        // speed.
        return GetAddition("sellspeed", productId);
    }

    public float GetMarketSellPriceAddition(string productId, string typeid)
    {
        return GetAddition("sellprice", productId, typeid);
    }

    /// <summary>
    /// 科技加成:1加上所持科技中种类和对象(产品或公司类型,空为全部)相符的 数值×等级
    /// </summary>
    private float GetAddition(string kind, params string[] targets)
    {
        XmlData tech = new XmlData("Tech");
        float addition = 1;
        foreach (ScienceATechnoloyData sat in data.Satdata.Data)
        {
            Dictionary<string, string> row = tech[sat.Id];
            // An empty target applies to everything; otherwise the target must equal one of the
            // ids passed in.
            if (row["kind"] == kind && (row["target"] == string.Empty || targets.Contains(row["target"])))
            {
                // A tech of value 0.1 at level 3 adds 0.3, so with only that tech the multiplier
                // is 1.3.
                addition += MyConvert.StringToFloat(row["value"]) * sat.Lv;
            }
        }
        return addition;
    }
}
