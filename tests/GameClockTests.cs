/*
 * Runs the game clock with Program.Wait and checks the figures each day leaves behind: the date,
 * the save written at the day's end, production, sales, wages, and the restore path for a broken
 * save. Other tests call the PlayerInfo, ProductLine, Market and StackBuff methods directly on a
 * save built by MakeSave, without waiting. Each test begins with TestGame.Start, which clears the
 * save folder and points the login at a port that no server answers.
 */
using System;
using System.IO;
using System.Linq;
using SaveDataPacket;
using Xunit;

public class GameClockTests
{
    [Fact]
    public void ANewGameShowsItsFiguresThenTheFirstTipThenTheGuide()
    {
        TestGame.Start();
        TestGame.Click("btnStart");
        // One short frame lets the new game finish its first step, so the first tip is already
        // shown and the day length is 60 seconds.
        Program.Wait(0.1f);
        Assert.Equal(60, GameCenter.Single.AdayTime);
        Assert.Equal("1", TestGame.Player.myPLine.companies.Single().typeid);
        Assert.Contains("2000年1月1日", TestGame.Texts());
        Assert.Contains("现金:100000", TestGame.Texts());
        Assert.Contains("食品公司", TestGame.Texts());
        Assert.Contains("欢迎来到商业世界!先去看看你的第一家公司吧。", TestGame.Texts());
        TestGame.Click("确定");
        Assert.Contains("点击「查看」", TestGame.Texts());
        TestGame.Click("查看");
        Assert.DoesNotContain("点击「查看」", TestGame.Texts());
        Assert.Contains("生产线 员工:0 日产:0 进度:0.00", TestGame.Texts());
        // Opening the company panel records first-use entry 7, the config row whose text names the
        // company, so the guide hint is gone and does not come back.
        Assert.Contains("7", TestGame.Player.data.UnlockData.FirstData);
    }

    [Fact]
    public void ADayOfGameTimeMovesTheDateAndSaves()
    {
        TestGame.Start();
        TestGame.Click("btnStart");
        Program.Wait(59f);
        // At 59 seconds into a 60 second day nothing has been saved yet. The next 2 seconds cross
        // the day boundary, and the save then holds January 2.
        Assert.False(File.Exists(TestGame.SavePath));
        Program.Wait(2f);
        Assert.Contains("2000年1月2日", TestGame.Texts());
        Assert.Equal(new SaveTime { Year = 2000, Month = 1, Day = 2 }, TestGame.ReadSave().NowTime);
    }

    [Fact]
    public void ALoadedSaveProducesAndSellsAsDaysPassAndPaysWages()
    {
        TestGame.Start();
        TestGame.MakeSave(100000, lineStaff: 2, marketStaff: 1, flour: 100);
        TestGame.Restart();
        TestGame.Click("btnContinue");
        // 121 seconds at 60 seconds per day pass two day ends, so the save reads day 3.
        Program.Wait(121f);
        PlayerData save = TestGame.ReadSave();
        float bread = save.Warehouses.Single(w => w.Itemid == "101").Num;
        // Each bread takes 2 flour from the 100 loaded, so halving the flour used gives the number
        // made. What was made but is not in the warehouse was sold.
        float made = (100 - save.Warehouses.Single(w => w.Itemid == "1").Num) / 2;
        float sold = made - bread;
        Assert.InRange(made, 38, 40);
        Assert.InRange(sold, 14, 16);
        // The money is 100000, minus a make cost of 5 per unit, plus 40 per unit sold, minus two
        // days of wages written as 2×100 plus 80.
        Assert.Equal(100000 - 5 * made + 40 * sold - 2 * (2 * 100 + 80), save.FlowMone);
        Assert.Equal(3, save.NowTime.Day);
    }

    [Fact]
    public void ABrokenSaveRestoresFromTheBankKeptByTheSaveBefore()
    {
        TestGame.Start();
        PlayerInfo player = TestGame.MakeSave(1234);
        // The first save kept 1234. Earning 1 and saving again makes that earlier state the
        // backup, so the restore below shows 1234, not 1235.
        player.GetMoney(1);
        player.SaveData();
        File.WriteAllText(TestGame.SavePath, "broken!");
        TestGame.Restart();
        TestGame.Click("btnContinue");
        Assert.Contains("上次保存数据异常尝试还原", TestGame.Texts());
        TestGame.Click("确定");
        Assert.Contains("现金:1234", TestGame.Texts());
    }

    [Fact]
    public void BothBrokenEndsTheGameAndTheStartScreenComesBack()
    {
        TestGame.Start();
        // The save is broken before any save has been made, so no backup exists. Restoring then
        // fails, and closing the failure hint returns to the start screen.
        File.WriteAllText(TestGame.SavePath, "broken!");
        TestGame.Click("btnContinue");
        TestGame.Click("确定");
        Assert.Contains("还原失败", TestGame.Texts());
        TestGame.Click("确定");
        Program.Wait(0.1f);
        Assert.Contains("当前版本:1.0.0_", TestGame.Texts());
        Assert.DoesNotContain("还原失败", TestGame.Texts());
    }

    [Fact]
    public void FocusStopsAndPlaysTheClockAndTheSpeedChangeKeepsTheDaysProgress()
    {
        TestGame.Start();
        TestGame.Click("btnStart");
        UnityEngine.Engine.Focus(false);
        Program.Wait(10f);
        // Without focus, 10 seconds add no ticks. After focus returns, 30.5 seconds count as 30.
        Assert.Equal(0, GameCenter.Single.nowTick);
        UnityEngine.Engine.Focus(true);
        Program.Wait(30.5f);
        Assert.Equal(30, GameCenter.Single.nowTick);
        // Doubling the speed turns the 60 second day into a 31 second one. Tick 30 was half of the
        // old day, and 16 keeps roughly that half of the new day.
        GameCenter.Single.ChangADaySpeed(2);
        Assert.Equal(31, GameCenter.Single.AdayTime);
        Assert.Equal(16, GameCenter.Single.nowTick);
    }

    [Fact]
    public void ALoadedSaveRunsAtTheHourglassSpeedsBought()
    {
        TestGame.Start();
        PlayerInfo player = TestGame.MakeSave(100);
        player.setting.Speed2 = 1;
        player.SaveData();
        TestGame.Restart();
        TestGame.Click("btnContinue");
        // Loading with Speed2 bought gives a 41 second day. Adding Speed4 and loading again gives
        // 25.
        Assert.Equal(41, GameCenter.Single.AdayTime);
        TestGame.Player.setting.Speed4 = 1;
        TestGame.Player.SaveData();
        TestGame.Restart();
        TestGame.Click("btnContinue");
        Assert.Equal(25, GameCenter.Single.AdayTime);
    }

    [Fact]
    public void AMakeCostLevelChangesTheRawMaterialsUsed()
    {
        TestGame.Start();
        PlayerInfo player = TestGame.MakeSave(1000, lineStaff: 1, flour: 100);
        player.data.Satdata.Data.Add(new ScienceATechnoloyData { Id = "2", Lv = 2 });
        ((ProductLine)player.myPLine.productLine[0]).ProductNum(10);
        // Making 10 bread at 2 flour each would use 20 of the 100 flour. With tech 2 at level 2 it
        // uses 18, leaving 82.
        Assert.Equal(82, player.packet.getNum("1"), 3);
    }

    [Fact]
    public void UseItemTakesNothingWhenTooFew()
    {
        TestGame.Start();
        PlayerInfo player = new PlayerInfo(Unit.StartTime);
        player.packet.AddItem("1", 3);
        // A request for 4 when only 3 are held fails and takes nothing. Asking for exactly 3
        // succeeds and empties the stack.
        Assert.False(player.packet.UseItem("1", 4));
        Assert.Equal(3, player.packet.getNum("1"));
        Assert.True(player.packet.UseItem("1", 3));
        Assert.Equal(0, player.packet.getNum("1"));
    }

    [Fact]
    public void WithIsAutoALineBuysMissingRawMaterialsAtTheBuyPrice()
    {
        TestGame.Start();
        PlayerInfo player = TestGame.MakeSave(1000, lineStaff: 3, flour: 1);
        ProductLine line = (ProductLine)player.myPLine.productLine[0];
        // With 3 staff and 1 flour the line makes nothing. With IsAuto on, it makes 3 bread and
        // pays 5×5 and 3×5 out of the 1000.
        line.OnFarem(0.1f);
        Assert.Equal(0, player.packet.getNum("101"));
        player.setting.IsAuto = true;
        line.OnFarem(0.1f);
        Assert.Equal(3, player.packet.getNum("101"));
        Assert.Equal(0, player.packet.getNum("1"));
        Assert.Equal(1000 - 5 * 5 - 3 * 5, player.flowMoney);
    }

    [Fact]
    public void ScienceLevelsAddToTheMatchingFigures()
    {
        TestGame.Start();
        PlayerInfo player = new PlayerInfo(Unit.StartTime);
        player.data.Satdata.Data.Add(new ScienceATechnoloyData { Id = "1", Lv = 2 });
        player.data.Satdata.Data.Add(new ScienceATechnoloyData { Id = "5", Lv = 1 });
        // Tech 1 at level 2 gives a 1.2 make speed factor for item 102 in company 2. Tech 5 at
        // level 1 raises the sell price of item 101 in company 1 only, and leaves the make cost at
        // 1.
        Assert.Equal(1.2f, player.GetMakeSpeedAddition("102", "2"));
        Assert.Equal(1.05f, player.GetMarketSellPriceAddition("101", "1"));
        Assert.Equal(1f, player.GetMarketSellPriceAddition("102", "2"));
        Assert.Equal(1f, player.GetMakeCostAddition("101", "1"));
    }

    [Fact]
    public void TodaysSalesTakeADaysGoodsOnce()
    {
        TestGame.Start();
        PlayerInfo player = TestGame.MakeSave(0);
        player.packet.AddItem("101", 20);
        Market market = (Market)player.myPLine.productLine[1];
        // The market sells 8 of the 20 bread at 40 each, earning 320. A second call on the same
        // day sells nothing more.
        market.GetTodayNum();
        Assert.Equal(12, player.packet.getNum("101"));
        Assert.Equal(8 * 40, player.flowMoney);
        market.GetTodayNum();
        Assert.Equal(12, player.packet.getNum("101"));
    }

    [Fact]
    public void TheStockEventRollsItsValueWithinItsRange()
    {
        TestGame.Start();
        StackBuff buff = new StackBuff("1", new System.Collections.Generic.List<StockInfo>());
        buff.OnStart(new DateTime(2000, 1, 1));
        Assert.True(buff.isEnable);
        // Event 1 lasts 3 days, and its value is drawn from the 0.1;0.3 range given in the Event
        // config.
        Assert.Equal(3, buff.time);
        Assert.InRange(buff.tempValue, 0.1f, 0.3f);
    }
}
