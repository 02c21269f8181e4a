using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SaveDataPacket;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the host does: the Init scene, frames, clicks on what is shown.</summary>
public static class TestGame
{
    static string port;

    static TestGame()
    {
        SceneManager.sceneLoaded += (scene, mode) => Program.BuildInitScene(port);
    }

    /// <summary>A new user: an empty save folder and the Init scene with its config loaded. Port 1: no server answers.</summary>
    public static void Start(string serverPort = "1")
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        port = serverPort;
        Restart();
    }

    /// <summary>The program started again on the same save folder.</summary>
    public static void Restart()
    {
        foreach (Transform root in Engine.Roots.ToList())
        {
            UnityEngine.Object.Destroy(root.gameObject);
        }
        Unit.loginData = null;
        Program.BuildInitScene(port);
        Program.Wait(1f);
    }

    public static PlayerInfo Player
    {
        get { return ObjectManage.GM.GetObject<PlayerInfo>(); }
    }

    public static string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, "SaveFile.sav"); }
    }

    public static PlayerData ReadSave()
    {
        return PlayerData.Parser.ParseFrom(Convert.FromBase64String(File.ReadAllText(SavePath)));
    }

    public static List<string> Texts()
    {
        return Program.ActiveObjects().Select(t => t.gameObject.TryGetComponent(out Text text) ? text.text : string.Empty).Where(s => s != string.Empty).ToList();
    }

    public static T Find<T>() where T : Component
    {
        return Program.ActiveObjects().Select(t => t.gameObject.TryGetComponent(out T c) ? c : null).First(c => c != null);
    }

    /// <summary>Clicks the first reachable button of that name or with that label, then runs a frame.</summary>
    public static void Click(string nameOrLabel)
    {
        List<Button> buttons = Program.Buttons();
        Button button = buttons.First(b => b.name == nameOrLabel || Label(b.transform) == nameOrLabel);
        Program.Click((buttons.IndexOf(button) + 1).ToString());
    }

    static string Label(Transform t)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            if (t.GetChild(i).gameObject.TryGetComponent(out Text text))
            {
                return text.text;
            }
        }
        return null;
    }

    /// <summary>A save made with the program's own PlayerInfo: company "1" with staff, flour and money.</summary>
    public static PlayerInfo MakeSave(double money, int lineStaff = 0, int marketStaff = 0, float flour = 0)
    {
        PlayerInfo player = new PlayerInfo(Unit.StartTime);
        player.GetMoney(money);
        Company com = new Company(player, "1");
        player.myPLine.AddIndustry(com);
        com.staffs.Num = lineStaff + marketStaff;
        com.industries[0].SetStaffs(lineStaff);
        com.industries[1].SetStaffs(marketStaff);
        player.packet.AddItem("1", flour);
        player.SaveData();
        return player;
    }
}
