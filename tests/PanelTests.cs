/*
 * Checks the tab buttons and the company panel. Opening one tab hides the other panels, and an
 * open panel redraws only when a day ends.
 */
using Xunit;

public class PanelTests
{
    [Fact]
    public void ATabOpensItsPanelAndHidesTheOthers()
    {
        TestGame.Start();
        TestGame.Click("btnStart");
        GameCenter game = GameCenter.Single;
        TestGame.Click("医院");
        Assert.True(game.hospital.IsActive());
        Assert.False(game.commpanyList.IsActive());
        Assert.Contains("健康:100", TestGame.Texts());
        TestGame.Click("商城");
        Assert.True(game.barPanel.IsActive());
        Assert.False(game.hospital.IsActive());
        TestGame.Click("投资");
        Assert.True(game.investPanel.IsActive());
        Assert.False(game.barPanel.IsActive());
        TestGame.Click("公司");
        Assert.True(game.commpanyList.IsActive());
        Assert.False(game.investPanel.IsActive());
    }

    [Fact]
    public void TheDayChangeRefreshesTheOpenPanel()
    {
        TestGame.Start();
        TestGame.MakeSave(100000, lineStaff: 2, flour: 100);
        TestGame.Restart();
        TestGame.Click("btnContinue");
        TestGame.Click("查看");
        Assert.Contains(TestGame.Texts(), s => s.StartsWith("生产线 员工:2 日产:20 "));
        // The change to 3 staff stays hidden at 59 seconds. It appears, with a daily output of 30,
        // only once the day turns at 60.
        TestGame.Player.myPLine.productLine[0].SetStaffs(3);
        Program.Wait(59f);
        Assert.Contains(TestGame.Texts(), s => s.StartsWith("生产线 员工:2 日产:20 "));
        Program.Wait(2f);
        Assert.Contains(TestGame.Texts(), s => s.StartsWith("生产线 员工:3 日产:30 "));
    }
}
