/*
 * Runs the title screen. It shows the version and stored account id, wires the continue and start
 * buttons, and can play a newspaper intro. Continue reads the first line of SaveFile.sav and
 * passes it to GameCenter.loadSave. Start asks for confirmation when a save exists, then either
 * starts a new game at once when isPlay is true or runs StartAintomar. StartAintomar chains
 * DOTween animations so that each click on btnNext moves to the next page and the last click
 * starts the game.
 */
using System.IO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class StartScene : BaseGmManage
{
    public ButtonExtend btnstart;
    public Transform HuanQiuRiBao;
    public Transform GuoMingRiBao;
    public Transform JinJiXunRiBao;
    public Transform KaoLaRiBao;
    public Transform TongZhiDan;
    public ButtonExtend btnNext;
    public ButtonExtend btnContinue;
    /// <summary>
    /// Chooses between starting immediately (true) and playing the intro first (false).
    /// </summary>
    public bool isPlay = true;

    public override void Init()
    {
        // Stays empty when no account id has been stored, so the label ends with an underscore.
        string id = string.Empty;
        if (PlayerPrefs.HasKey("id"))
        {
            id = PlayerPrefs.GetString("id");
        }
        transform.Find("vision").GetComponent<Text>().text = "当前版本:" + Unit.vision + "_" + id;
        btnstart = transform.Find("btnStart").GetComponent<ButtonExtend>();
        btnContinue = transform.Find("btnContinue").GetComponent<ButtonExtend>();
        btnContinue.onClick_AddListener(() =>
        {
            if (MudTool.RWLocalFile.IsHaveFile(GlobalData.SavePath() + "/SaveFile.sav"))
            {
                Stream fileStream = MudTool.RWLocalFile.ReadFile(GlobalData.SavePath() + "/SaveFile.sav");
                StreamReader read = new StreamReader(fileStream, System.Text.Encoding.UTF8);
                // Only the first line of the save is read and handed on as the whole save string.
                string str = read.ReadLine();
                read.Close();
                fileStream.Close();
                GameCenter.Single.loadSave(str);
                // The title object is destroyed after loadSave returns; load failures are handled
                // by loadSave's own hints.
                Destroy(gameObject);
            }
            else
            {
                ObjectManage.GM.GetObject<HintPanel>().ShowHint("提示", "没有读取到存档", new string[] { "确定" }, new UnityAction[] { () =>
                {
                    ObjectManage.GM.GetObject<HintPanel>().HideView();
                } });
            }
        });
        btnstart.onClick_AddListener(() =>
        {
            if (MudTool.RWLocalFile.IsHaveFile(GlobalData.SavePath() + "/SaveFile.sav"))
            {
                // Confirming overwrites the existing save by starting a new game; cancelling only
                // closes the hint.
                ObjectManage.GM.GetObject<HintPanel>().ShowHint("提示", "当前已有存档，是否覆盖重新开始!!!(将丢失所有游戏进度和充值内容)", new string[] { "确定", "取消" }, new UnityAction[] {
                    () =>
                    {
                        if (isPlay)
                        {
                            GameCenter.Single.StartGame(false);
                            Destroy(gameObject);
                        }
                        else
                        {
                            StartAintomar();
                            HuanQiuRiBao.parent.gameObject.SetActive(true);
                        }
                        ObjectManage.GM.GetObject<HintPanel>().HideView();
                    },
                    () =>
                    {
                        ObjectManage.GM.GetObject<HintPanel>().HideView();
                    } });
            }
            else
            {
                // This destroys the ButtonExtend component, not its game object.
                Destroy(btnstart);
                if (isPlay)
                {
                    GameCenter.Single.StartGame(false);
                    Destroy(gameObject);
                }
                else
                {
                    StartAintomar();
                    HuanQiuRiBao.parent.gameObject.SetActive(true);
                }
            }
        });
        btnNext = transform.Find("StartAnimation").GetComponent<ButtonExtend>();
        // Clicks on the intro surface are ignored until StartAintomar enables them.
        btnNext.image.raycastTarget = false;
        HuanQiuRiBao = transform.Find("StartAnimation/HuanQiuRiBao");
        GuoMingRiBao = transform.Find("StartAnimation/GuoMingRiBao");
        JinJiXunRiBao = transform.Find("StartAnimation/JinJiXunRiBao");
        KaoLaRiBao = transform.Find("StartAnimation/KaoLaRiBao");
        TongZhiDan = transform.Find("StartAnimation/TongZhiDan");
        // Loads the hint popup under the parent object, which the continue and start handlers
        // above rely on.
        MudTool.LoadResource.LoadResourceByPath<HintPanel>("Prefab/UI/Popup", transform.parent.gameObject);
    }

    public void SetDoTween(Transform tran, UnityAction OnClick)
    {
        // Listeners are cleared first and only re-added when the tween completes, so clicks during
        // the 0.6-second move and scale do nothing.
        btnNext.onClick_RemoveAllListener();
        tran.DOLocalMove(Vector3.zero + new Vector3(20f, 0f, 0f), 0.6f);
        // Each page scales from twice its size down to normal while moving to local position (20,
        // 0, 0).
        tran.localScale = Vector3.one * 2f;
        tran.DOScale(Vector3.one, 0.6f).OnComplete(() =>
        {
            OnClick();
        });
    }

    public void StartAintomar()
    {
        // Page order is HuanQiuRiBao, GuoMingRiBao, JinJiXunRiBao, KaoLaRiBao, TongZhiDan, then a
        // one-second fill of the Name image, after which one more click starts the game.
        btnNext.image.raycastTarget = true;
        SetDoTween(HuanQiuRiBao, () =>
        {
            btnNext.onClick_AddListener(() =>
            {
                SetDoTween(GuoMingRiBao, () =>
                {
                    btnNext.onClick_AddListener(() =>
                    {
                        SetDoTween(JinJiXunRiBao, () =>
                        {
                            btnNext.onClick_AddListener(() =>
                            {
                                SetDoTween(KaoLaRiBao, () =>
                                {
                                    btnNext.onClick_AddListener(() =>
                                    {
                                        SetDoTween(TongZhiDan, () =>
                                        {
                                            btnNext.onClick_AddListener(() =>
                                            {
                                                Image nameImage = TongZhiDan.Find("Name").GetComponent<Image>();
                                                // Clicking is blocked again while the Name image
                                                // fills, and it is re-enabled only when the fill
                                                // completes.
                                                btnNext.onClick_RemoveAllListener();
                                                nameImage.DOFillAmount(1f, 1f).OnComplete(() =>
                                                {
                                                    btnNext.onClick_AddListener(() =>
                                                    {
                                                        // The final click starts a new game and removes the
                                                        // title screen.
                                                        GameCenter.Single.StartGame(false);
                                                        Destroy(gameObject);
                                                    });
                                                });
                                            });
                                        });
                                    });
                                });
                            });
                        });
                    });
                });
            });
        });
    }
}
