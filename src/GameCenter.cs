/*
 * Acts as the singleton game controller: it survives scene loads, builds the main UI panels, and
 * drives game time through a Tick. StartGame reads the day length from the DefaultValue table and
 * loads the panels. It then registers two loops on the tick: OnDayAccout advances nowTick and
 * rolls to the next day when it reaches AdayTime, and OnLogicAction advances frameTick to fill the
 * day progress bar and push timeRate into every production line. loadSave builds a PlayerInfo from
 * a save string, falling back to a backup file on failure. OverGame clears both loops and reloads
 * the Init scene.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using MudTool;

public class GameCenter : BaseGmManage
{
    public GameObject loading;
    /// <summary>
    /// Set in Awake, so the most recently awakened instance is the one other classes reach.
    /// </summary>
    public static GameCenter Single;
    /// <summary>
    /// Created in StartGame; it is null before that, which is why the pause and resume methods
    /// check it.
    /// </summary>
    private Tick gameTick;
    /// <summary>
    /// Handles returned by InvokeLoop, kept so OverGame can clear both loops.
    /// </summary>
    private TimeAction OnDayAction;
    private TimeAction logicFrame;


    private PlayerInfo player;

    /// <summary>
    /// Logic frames per day tick; it sets both timeRate and the 1000 / Frame loop period, which is
    /// 33 with the default 30 because of integer division.
    /// </summary>
    public int Frame = 30;

    public Sprite[] headIcon;
    public CommpanyList commpanyList;
    public HomeFrame homeFrame;
    public IndustryInfo industryInfo;
    public ScienceAndTechnologyPanel SATPanel;
    public InvestPanel investPanel;
    public BarPanel barPanel;
    public HospitalPanel hospital;
    private MessagePanel messagepanel;
    public MessagePanel messagePanel
    {
        get
        {
            if (messagepanel == null)
            {
                messagepanel = MudTool.LoadResource.LoadResourceByPath<MessagePanel>("Prefab/UI/Popup", gameObject);
            }
            return messagepanel;
        }
        set
        {
            messagepanel = value;
        }
    }
    /// <summary>
    /// Number of OnDayAccout calls that make one game day; nowTick counts those calls within the
    /// current day and frameTick counts logic frames since the last one.
    /// </summary>
    private int adayTime;
    public int nowTick;
    /// <summary>
    /// Fraction of a whole day that one logic frame represents.
    /// </summary>
    private float timeRate;
    private float leaveTime;
    private bool isStoplock;
	public int frameTick;
    public Dictionary<string, Sprite> icons;

    [SerializeField]
    public int AdayTime
    {
        get
        {
            return adayTime;
        }
        set
        {
            adayTime = value;
            // With AdayTime 60 and Frame 30 this gives 1/1800, so 30 logic frames add up to one
            // tick's 1/60 of a day; changing Frame alone does not recompute it.
            timeRate = 1f / AdayTime / Frame;
        }
    }
	
    void Awake()
    {
        Single = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy()
    {
        ObjectManage.GM.Destroy();
        if (gameTick != null)
        {
            gameTick.Destroy();
        }
    }

    public void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            // Resumes only while the hospital hp is above 1; otherwise the tick stays stopped
            // after focus returns.
            if (gameTick != null && player.hospital.hosHp>1)
            {
               
                gameTick.Play();
            }
        }
        else
        {
            if (gameTick != null)
            {
                leaveTime = Time.time;
                gameTick.Stop();
            }
        }
    }
    public void StopGame()
    {
        if (gameTick != null)
        {
            gameTick.Stop();
        }
    }
    public void PlayGame()
    {
        if (gameTick != null)
        {
            gameTick.Play();
        }
    }
    public void ShowStart()
    {
        StartScene t= MudTool.LoadResource.LoadResourceByPath<StartScene>("Prefab/UI", gameObject);
        t.gameObject.SetActive(true);
    }
    public void StartGame(bool haveSave = false)
    {
        // The day length comes from the real_time entry of the DefaultValue table.
        AdayTime = MudTool.MyConvert.StringToInt(new MudTool.XmlData("DefaultValue")["real_time"]["value"]);

        gameTick = new Tick(1, 10);
        homeFrame = MudTool.LoadResource.LoadResourceByPath<HomeFrame>("Prefab/UI", gameObject);
        homeFrame.ShowView();

        commpanyList = MudTool.LoadResource.LoadResourceByPath<CommpanyList>("Prefab/UI", gameObject);
        commpanyList.ShowView();

        industryInfo = MudTool.LoadResource.LoadResourceByPath<IndustryInfo>("Prefab/UI", gameObject);
        industryInfo.HideView();

        industryInfo = MudTool.LoadResource.LoadResourceByPath<IndustryInfo>("Prefab/UI", gameObject);
        industryInfo.HideView();

        investPanel = MudTool.LoadResource.LoadResourceByPath<InvestPanel>("Prefab/UI", gameObject);
        investPanel.HideView();

        SATPanel = MudTool.LoadResource.LoadResourceByPath<ScienceAndTechnologyPanel>("Prefab/UI", gameObject);
        SATPanel.HideView();

        barPanel = MudTool.LoadResource.LoadResourceByPath<BarPanel>("Prefab/UI", gameObject);
        barPanel.HideView();

        hospital = MudTool.LoadResource.LoadResourceByPath<HospitalPanel>("Prefab/UI", gameObject);
        hospital.HideView();

        MudTool.LoadResource.LoadResourceByPath<ChangeValuePanel>("Prefab/UI/Popup", gameObject);
        timeRate = 1 / (float)AdayTime / (float)Frame;
        homeFrame.InitButtons(0);
        // OnDayAccout is registered with 1000 for both numeric arguments and OnLogicAction with 0
        // and 1000 / Frame, which keeps Frame logic calls per day call.
        OnDayAction = gameTick.InvokeLoop(OnDayAccout, 1000, 1000, null);
        logicFrame = gameTick.InvokeLoop(OnLogicAction, 0, 1000 / Frame, null);
        // A new game builds its player here; loadSave assigns player before calling
        // StartGame(true).
        if (!haveSave)
        {
            InitPlayerInfo();
        }
        // Speed settings divide the day length: Speed2 alone gives 1.5, Speed4 alone gives 2, and
        // both together give 2.5.
        if (player.setting.Speed2 == 1 && player.setting.Speed4 != 1)
        {
            ChangADaySpeed(1.5f);
        }
        else if (player.setting.Speed4 == 1)
        {
            ChangADaySpeed(player.setting.Speed2 == 1 ? 2.5f : 2);
        }
        homeFrame.SetYearMonthDay(player.GameTime());
        homeFrame.SetFixedMoney(player.fixedMoney);
        homeFrame.SetFlowMoney(player.flowMoney);
        homeFrame.AddDeglet();
        commpanyList.RefreshList();

        gameTick.Play();
        // Zeroed after the HUD has already been given the current value.
        player.fixedMoney = 0;

        if (!haveSave)
        {
            // For a new game, TickManage invokes this with 10 as its second argument; it sets
            // first-use tip 7, whose completion action points the guide at the first company
            // button.
            TickManage.DeaultTick.Invoke((o) => { player.unLockManage.SetShowFirstTips("7",
                () =>
                {
                    GetObject<Guide>().ShowGuide(commpanyList.GetFirstItmeButton());
                }); }
            , 10);
        }
        // The server login is sent only once the guide has reached step 4.
        if (player.unLockManage.GetGuideStep() >= 4)
        { 
            GetObject<HttpManage>().SendLogin();
        }
    }

    public void loadSave(string str)
    {
        try
        {
            // An exception from the save parser or from StartGame itself lands in the catch below.
            player= new PlayerInfo(str);
            StartGame(true);
        }
        catch
        {
           // The first button tries to restore from the SaveFile.bank backup, and the second ends
           // the game.
           GetObject<HintPanel>().ShowHint("系统提示", "上次保存数据异常尝试还原", new string[] { "确定","取消" },
               new UnityAction[] { 
                   () => {
                       GetObject<HintPanel>().HideView();
                       try
                       {
                           if (MudTool.RWLocalFile.IsHaveFile(GlobalData.SavePath() + "/SaveFile.bank"))
                           {
                               var fileStream = MudTool.RWLocalFile.ReadFile(GlobalData.SavePath() + "/SaveFile.bank");
                               StreamReader read = new StreamReader(fileStream, System.Text.Encoding.UTF8);
                               // Only the first line is read, matching the format of the normal
                               // save file.
                               str = read.ReadLine();
                               fileStream.Close();
                               read.Close();
                                player = new PlayerInfo(str);
                               StartGame(true);
                           }else
                           {
                               // A missing backup goes to the same failure hint as an unreadable
                               // one.
                               throw new Exception("cant find bank save");
                           }
                       }
                       catch(Exception e) {
                           Debug.Log(e.Data);
                           GetObject<HintPanel>().ShowHint("系统提示", "还原失败", new string[] { "确定" }, new UnityAction[] { () => { GetObject<HintPanel>().HideView(); OverGame(); } });
                       }
                   },
                   () =>
                   {
                       GetObject<HintPanel>().HideView();
                       OverGame();
                   }
               });
        }
    }
    
    public void OnDayAccout(object o)
    {
        lock (this)
        {
                nowTick++;
                frameTick = 0;
                // Forces a generation-0 collection halfway through the day; with adayTime 61,
                // integer division fires it at nowTick 30.
                if (nowTick == adayTime / 2)
                {
                    
                    System.GC.Collect(0, System.GCCollectionMode.Forced);
                }
                // Uses >= so that a day shortened by ChangADaySpeed still rolls over when nowTick
                // is already past the new length.
                if (nowTick >= AdayTime)
                {
                    GOToNextDay();
                }
        }
    }
    public void GOToNextDay()
    {
        // Counters are reset before the daily accounting so the progress bar restarts from zero.
        frameTick = 0;
        nowTick = 0;
        player.AccountOnDay();
        homeFrame.SetDayChange(player.GameTime());
        RefeshView();
    }
    public void RefeshView()
    {
        // Only panels that are currently visible are refreshed.
        if (industryInfo.IsActive())
        {
            industryInfo.RefreshLabel(false);
            industryInfo.RefreshManager();
        }
        if (investPanel.IsActive())
        {
            investPanel.RefreshView();
        }
        if (SATPanel.IsActive())
        {
            SATPanel.RefreshView();
        }
        if (hospital.IsActive())
        {
            hospital.RefreshView();
        }
        if (messagePanel !=null&&messagePanel.IsActive())
        {
            messagePanel.RefreshView();
        }

    }
    public void Pause(bool value)
    {
        isStoplock = value;
    }

    public void OnLogicAction(object obj)
    {
        frameTick++;
        // Fill is the day fraction, for example with adayTime 60, Frame 30, nowTick 30 and
        // frameTick 15: 15/1800 + 30/60 ≈ 0.508.
        homeFrame.SetImageFillAmount((frameTick * timeRate) + ((float)nowTick / adayTime));
        for (int i = 0; i < player.myPLine.productLine.Count; i++)
        {
            // Each production line advances by one frame's share of a day.
            player.myPLine.productLine[i].OnFarem(timeRate);
        }
    }

    private void InitPlayerInfo()
    {
        player = new PlayerInfo(Unit.StartTime);
        {
            MudTool.XmlData xmlData = new MudTool.XmlData("DefaultValue");

            // The starting cash is the start_money entry of the DefaultValue table.
            player.GetMoney(MudTool.MyConvert.StringToInt(xmlData["start_money"]["value"]));

            MudTool.XmlData Com = new MudTool.XmlData("Company");

            // A new player starts owning company id 1.
            Company com = new Company(player, "1");
            player.myPLine.AddIndustry(com);
            player.fixedMoney = 0;
            // Clearing all PlayerPrefs removes the stored account id, so the next SendLogin
            // creates a new account.
            PlayerPrefs.DeleteAll();
        }
    }

    public void ShowTalentPanel()
    {
        HideAllPanel();
        ShowPanel(4);
        homeFrame.InitButtons(4);
        investPanel.ShowTalentPanel();
    }
    public void ShowBarPanel()
    {
        HideAllPanel();
        ShowPanel(3);
        homeFrame.InitButtons(3);
    }
    /// <summary>
    /// Index mapping: 0 company list, 1 hospital, 2 technology, 3 bar, 4 invest; any other value
    /// shows nothing but still enables the home button.
    /// </summary>
    public void ShowPanel(int i)
    {
        if (i == 0)
        {
            commpanyList.ShowView();
        }else
        if (i == 1)
        {
            hospital.InitShowView();
        }
        else if (i == 2)
            SATPanel.ShowView();
        else if (i == 3)
        {
            barPanel.ShowView();
        }else if (i == 4)
        {
            investPanel.ShowView();
        }
        homeFrame.SetButton(true);
    }

    public void HideAllPanel()
    {
        homeFrame.SetButton(false);
        commpanyList.HideView();
        investPanel.HideView();
        industryInfo.HideView();
        barPanel.HideView();
        SATPanel.HideView();
        hospital.HideView();
    }
    public void OverGame()
    {
        // Both loops are cleared before the managers and this object are destroyed and the Init
        // scene is loaded.
        if (OnDayAction != null)
        {
            gameTick.ClearInvoke(OnDayAction);
        }
        if (logicFrame != null)
        {
            gameTick.ClearInvoke(logicFrame);
        }
        ObjectManage.GM.Destroy();
        Destroy(gameObject);
        SceneManager.LoadScene("Init", LoadSceneMode.Single);
    }
    public Sprite LoadIcon(string name)
    {
        // Sprites are cached by name from Resources ItemIcon/item_<name>; a name with no sprite is
        // cached as null and returns null afterwards.
        if (icons == null)
        {
            icons = new Dictionary<string, Sprite>();
        }
        if (icons.ContainsKey(name))
        {
            return icons[name];
        }
        else
        {

            icons.Add(name,Resources.Load<Sprite>("ItemIcon/item_" + name));
            return icons[name];
        }
    }

    public void ChangADaySpeed(float i)
    {
        // Keeps the player at the same point in the day. Base length is reread from config, so
        // speeds don't compound: real_time 60, i 2, nowTick 30 gives percent 0.5, AdayTime 31,
        // nowTick 16.
        float percent = (float)nowTick / (float)AdayTime;
        AdayTime =(int)(MudTool.MyConvert.StringToInt(new MudTool.XmlData("DefaultValue")["real_time"]["value"]) / i)+1;
        nowTick = (int)(percent * AdayTime)+1;
    }
}
