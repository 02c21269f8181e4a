/*
 * Sends JSON requests to a game server as HTTP GET URLs and hands the parsed replies to callbacks.
 * Awake builds the base address from the Description of the selected AddressEnum plus the port and
 * registers this object. SendLogin creates an account when no id is stored, saving the returned id
 * and calling itself again. Otherwise it logs in, processes month card, first-login subsidy and
 * daily charge flags, and stores the reply in Unit.loginData. The charge and reward calls need
 * loginData and otherwise log in first with a retry. All requests go through SendMessage and the
 * StartSend coroutine.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using UnityEngine;
using UnityEngine.Events;

public class HttpManage : BaseGmManage
{
    public string port = "8989";
    public AddressEnum ipAddress;
    public const string HttpCMD = "/gm_server/dataserver ";

    private string httpAddress;
    /// <summary>
    /// Each member's Description attribute holds the base URL for that choice; Awake reads it
    /// through GetEnumDescription.
    /// </summary>
    public enum AddressEnum
    {
        [Description("http://192.168.100.151")]
        local = 1,
        [Description("http://203.0.113.2")]
        OutSever = 2,
        [Description("http://127.0.0.1")]
        Loopback = 3,
    }
    public void Awake()
    {
        // The address is the description, a colon and the port, for example the chosen URL
        // followed by :8989.
        httpAddress = MudTool.OtherTool.GetEnumDescription(ipAddress) + ":" + port;
        AddObject(this);
    }
    //登录
    public void SendLogin(UnityAction action=null)
    {
      
                if (!PlayerPrefs.HasKey("id"))
                {
                    Dictionary<string, object> dictionary = new Dictionary<string, object>();
                    // Request parameters are joined with $; account creation sends the channel id
                    // and the device identifier.
                    dictionary.Add("params", Unit.channel_id + "$" + SystemInfo.deviceUniqueIdentifier);
                    SendMessage("CreateAccount", dictionary, (callback) =>
                     {

                         if (callback != null)
                         {
                             Debug.Log(callback["result"].ToString());
                             // Once the id is stored, the recursive SendLogin takes the login
                             // branch.
                             PlayerPrefs.SetString("id", callback["result"].ToString());
                             SendLogin(action);
                             try
                             {
                                 // Any failure deleting the backup save is ignored so the new save
                                 // is still written.
                                 MudTool.RWLocalFile.DelectFile(GlobalData.SavePath() + "/SaveFile.bank");
                             }
                             catch
                             {

                             }
                             GetObject<PlayerInfo>().SaveData();
                         }
                     });
                }
                else
                {
                    Dictionary<string, object> dictionary = new Dictionary<string, object>();
                    dictionary.Add("params", Unit.channel_id + "$" + PlayerPrefs.GetString("id"));
                    SendMessage("Login", dictionary, (callback) =>
                    {
                        // The result entry must be a dictionary; month_card is replaced by its
                        // parsed JSON unless it is an empty string.
                        Dictionary<string, object> content = (callback["result"]) as Dictionary<string, object>;
                        string monthCard = content["month_card"].ToString();
                        if (monthCard != string.Empty)
                        {

                            content["month_card"] = MiniJSON.Json.Deserialize(monthCard);
                        }
                        if (content.ContainsKey("is_first"))
                        {

                            // Compares against true.ToString(), so the server value must print as
                            // True.
                            if (content["is_first"].ToString() == true.ToString())
                            {
                                GetObject<PlayerInfo>().fixedMoney = 0;
                                // After fixedMoney is set to 0, the subsidy is offered only when
                                // total usable money is below 10000.
                                if (GetObject<PlayerInfo>().fixedMoney + GetObject<PlayerInfo>().GetAllUseMoney() < 10000)
                                {
                                    GetObject<HintPanel>().ShowHint("系统提示", "政府给予补助资金", new string[1] { "领取" }, new UnityAction[] { () => {
                                        // Computed when the button is pressed, from fixedMoney at
                                        // that moment; with fixedMoney 0 the player receives
                                        // 10000.
                                        float needMoney = 10000 - (float)GetObject<PlayerInfo>().fixedMoney;
                                        GetObject<PlayerInfo>().GetMoney(needMoney);
                                        GetObject<HintPanel>().HideView();
                                        GetObject<PlayerInfo>().message.addMessage("政府给予补助资金" + (int)needMoney, SaveDataPacket.MessageType.System);
                                    } });
                                }
                            }
                        }
                        if (content.ContainsKey("can_daily_charge"))
                        {
                            // Matches only a boxed boolean true, not a string form of it.
                            if (content["can_daily_charge"].Equals(true))
                            {
                                GetObject<PlayerInfo>().unLockManage.Isfrist = true;
                            }
                            else
                            {
                                GetObject<PlayerInfo>().unLockManage.Isfrist = false;
                            }
                        }
                        if (action != null)
                        {
                            action();
                        }
                        Unit.loginData = content;
                    });
                }
    }
    //请求充值
    public void ChargeRequest(int chargeID, UnityAction<Dictionary<string, object>> CallBack)
    {
        // Without login data, it logs in first and repeats this same request from the login
        // callback.
        if (Unit.loginData != null)
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("params", Unit.channel_id + "$" + PlayerPrefs.GetString("id") + "$" + chargeID);
            SendMessage("ChargeRequest", dictionary, (callback) =>
            {
                Dictionary<string, object> content = (callback["result"]) as Dictionary<string, object>;
                CallBack(content);
            });

        }
        else
        {
            SendLogin(() =>
            {
                ChargeRequest(chargeID, CallBack);
            });
        }
    }
    //充值验证
    public void ChargeVerify(string orderID, string id, UnityAction<Dictionary<string, object>> CallBack)
    {
        if (Unit.loginData != null)
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("params", Unit.channel_id + "$" + PlayerPrefs.GetString("id") + "$" + id);
            SendMessage("ChargeVerify", dictionary, (callback) =>
             {
                 Dictionary<string, object> content = (callback["result"]) as Dictionary<string, object>;
                 if (CallBack != null && content != null)
                 {
                     CallBack(content);
                 }
             });
        }else
        {
            SendLogin(() =>
            {
                ChargeVerify(orderID, id, CallBack);
            });
        }
    }
    //月卡物品check
    public void GetMonthRaward(string id,UnityAction<Dictionary<string, object>> CallBack)
    {
        if (Unit.loginData != null)
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("params", Unit.channel_id + "$" + PlayerPrefs.GetString("id") + "$" + id);
            SendMessage("getCardReward", dictionary, (callback) =>
            {
                Dictionary<string, object> content = (callback["result"]) as Dictionary<string, object>;
                CallBack(content);
            });
        }else
        {
            SendLogin(() =>
            {
                GetMonthRaward(id, CallBack);
            });
        }
        
    }

    //发送复活消息
    public void SendReviveMessage(UnityAction<Dictionary<string,object>> CallBack)
    {
        // Uses the ChargeRequest method with the fixed charge id 11, and the callback receives the
        // full reply dictionary rather than its result entry.
        int id = 11;
        if (Unit.loginData != null)
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("params", Unit.channel_id + "$" + PlayerPrefs.GetString("id") + "$" + id);
            SendMessage("ChargeRequest", dictionary, (callback) =>
            {
                Dictionary<string, object> content = (callback["result"]) as Dictionary<string, object>;
                CallBack(callback);
            });

        }
        else
        {
            SendLogin(() => {
                SendReviveMessage(CallBack);
            });
        }
    }
    //充值发送信息
    public void SendChargeGetReward(string id, double num)
    {
        Dictionary<string, object> dictionary = new Dictionary<string, object>();
        // Sent without a login check; num is appended in its default text form.
        dictionary.Add("params", Unit.channel_id + "$" + PlayerPrefs.GetString("id") +"$"+ id + "$" + num);
        SendMessage("ChargeGetReward", dictionary, (callback) =>
        {
            Dictionary<string,object> content=(callback["result"]) as Dictionary<string, object>;
        });
    }
    public void SendMessage(string method, Dictionary<string, object> value, UnityAction<Dictionary<string, object>> CallBack = null)
    {
        StartCoroutine(StartSend(method, value, CallBack));
    }
    private IEnumerator StartSend(string method, Dictionary<string, object> value, UnityAction<Dictionary<string, object>> CallBack = null)
    {
        // Fields are added to the caller's dictionary, so each call needs a fresh dictionary
        // because Add throws on a key already present.
        value.Add("gm_server", "1.0");
        value.Add("method", method);
        value.Add("id", 1);
        // The whole JSON object is URL-escaped and appended after the command path.
        string content = System.Uri.EscapeDataString(JsonMapper.ToJson(value));
        // The WWW object is disposed when the block exits, after the reply has been handled.
        using (WWW www = new WWW(httpAddress+HttpCMD + content))
        {
            Debug.Log(www.url);
            yield return www;
            // On a network error only a hint is shown and the callback is not called.
            if (www.error != null)
            {
                GetObject<HintPanel>().ShowHint("系统提示", "网络连接失败", new string[] { "确定" }, new UnityAction[] { () => { GetObject<HintPanel>().HideView(); } });
            }
            else
            {
                Debug.Log(www.text);
                // Without a callback, the reply is only logged and not parsed.
                if (CallBack != null)
                {
                    Dictionary<string, object> dictio = MiniJSON.Json.Deserialize(www.text) as Dictionary<string, object>;
                    // A reply carrying an error object shows its message and skips the callback.
                    if (dictio.ContainsKey("error"))
                    {
                        GetObject<HintPanel>().ShowHint("系统提示", (dictio["error"] as Dictionary<string, object>)["message"].ToString(), new string[] { "确定" }, new UnityAction[] {
                    () =>{
                        GetObject<HintPanel>().HideView();
                         }
                            });
                    }
                    else
                    { 
                        CallBack(dictio);
                    }
                }
            }
        }
    }
    void OnDestroy()
    {
        // Unregisters the object that Awake added.
        RemoveObject(this);
    }
}
