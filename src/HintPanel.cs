/*
 * Shows a modal hint with a title, text, optional icon and a row of buttons cloned from a
 * template. Each ShowHint call pushes its content onto ShowStack and redraws the panel. HideView
 * drops the visible entry and, if another is left, redisplays it, so stacked hints come back
 * newest first. Buttons and callbacks are matched by position, and callers pass a callback that
 * calls HideView to close the hint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class HintPanel : PopupUIbase
{
   

    Text textHard;
    Text textContect;

    /// <summary>
    /// Template button, the first child of BG/Buttons; clones are parented next to it and
    /// activated, while the template itself is left as loaded.
    /// </summary>
    GameObject btnPrefab;

    /// <summary>
    /// Clones for the hint on screen; ClearButton destroys them before each redraw and on hide.
    /// </summary>
    List<GameObject> btns;

    Image imgMessage;

    /// <summary>
    /// Icons for the indexed ShowHint overload; the index passed must lie within this array.
    /// </summary>
    public Sprite[] icon;
    public HintPanel( ) { }

    /// <summary>
    /// The top entry is the hint on screen.
    /// </summary>
    public Stack<ShowContect> ShowStack;

    public override void Init()
    {

        ShowStack = new Stack<ShowContect>();
        AddObject(this);


        textHard = transform.Find("BG/Hand").GetComponent<Text>();
        textContect = transform.Find("BG/contect").GetComponent<Text>();

        btnPrefab = transform.Find("BG/Buttons").GetChild(0).gameObject;

        imgMessage = transform.Find("BG/icon").GetComponent<Image>();

        btns = new List<GameObject>();
        // Hidden before base.Init runs; ShowHint makes the panel visible through ShowView.
        gameObject.SetActive(false);
        base   .Init();
    }

    /// <summary>
    /// 弹出一个窗口
    /// </summary>
    /// <param name="title">标题</param>
    /// <param name="contect">内容</param>
    /// <param name="button">按钮</param>
    /// <param name="callBack">按钮回调委托</param>
   public  void ShowHint(string title, string contect, string[] button, params UnityAction[] callBack)
    {
        // index -1 marks an entry without an icon; HideView uses it to pick this overload when it
        // redisplays the entry.
        ShowContect sc = new ShowContect
        {
            title = title,index = -1,
            contect = contect, button = button, callBack = callBack
        };
        ShowStack.Push(sc);

        ClearButton();

        imgMessage.gameObject.SetActive(false);
        // callBack needs at least as many entries as button, or callBack[i] throws; extra
        // callbacks are ignored.
        for (int i = 0; i < button.Length; i++)
        {
            GameObject obj = Instantiate(btnPrefab);
            btns.Add(obj);
            obj.gameObject.SetActive(true);
            obj.transform.SetParent(btnPrefab.transform.parent,false);
            obj.transform.GetChild(0).GetComponent<Text>().text = button[i];
            obj.GetComponent<ButtonExtend>().onClick.AddListener(callBack[i]);
        }

        textHard.text = title;
        textContect.text = contect;

        ShowView();
        // The fitter is applied at once, while the BG layout group is rebuilt one frame later,
        // after the new buttons exist.
        StartCoroutine(layOut());
        textContect.GetComponent<ContentSizeFitter>().SetLayoutVertical();
    }

    IEnumerator layOut()
    {
        yield return 0;
        transform.Find("BG").GetComponent<VerticalLayoutGroup>().SetLayoutVertical();
    }
    public void ShowHint(string title, int index, string contect, string[] button, params UnityAction[] callBack)
    {
        ShowContect sc = new ShowContect
        {
            title = title,
            index = index,
            contect = contect,
            button = button,
            callBack = callBack
        };
        ShowStack.Push(sc);

        ClearButton();

        // index must lie within icon or this throws before anything is pushed back on screen.
        imgMessage.sprite = icon[index];
        imgMessage.gameObject.SetActive(true);
        for (int i = 0; i < button.Length; i++)
        {
            GameObject obj = Instantiate(btnPrefab);
            btns.Add(obj);
            obj.gameObject.SetActive(true);
            obj.transform.SetParent(btnPrefab.transform.parent, false);
            obj.transform.GetChild(0).GetComponent<Text>().text = button[i];
            obj.GetComponent<ButtonExtend>().onClick.AddListener(callBack[i]);
        }

        textHard.text = title;
        textContect.text = contect;

        ShowView();
        StartCoroutine(layOut());
        textContect.GetComponent<ContentSizeFitter>().SetLayoutVertical();
    }

    public override void HideView()
    {
        if(ShowStack.Count > 0)
        {
            // Pops the visible entry, then pops the next one and passes it to ShowHint, which
            // pushes it again, so the stack ends one entry shorter; with an empty stack it only
            // clears buttons and hides.
            ShowStack.Pop();
        }
        ClearButton();
        base.HideView();
        if (ShowStack.Count > 0)
        {
            ShowContect sc = ShowStack.Pop();
            if (sc.index < 0)
            {
                ShowHint(sc.title, sc.contect, sc.button, sc.callBack);
            }
            else
            {
                ShowHint(sc.title, sc.index, sc.contect, sc.button, sc.callBack);
            }
        }
    }

    public void ClearButton()
    {
        for (int i = 0; i < btns.Count; i++)
        {
            Destroy(btns[i]);
        }
        btns.Clear();
    }
}
