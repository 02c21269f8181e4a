// The host: does Unity's part for the Init scene (builds it, runs frames) and takes commands from standard input:
// show, click <number|path>, wait <seconds>, focus on|off, quit.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Length of every frame the host runs: 'wait 1' runs 30 frames, and 'wait 0.5' runs 15.
    /// </summary>
    public const float FrameTime = 1f / 30f;

    public static void Main(string[] args)
    {
        // The first argument, or 8989 when none is given, becomes the HttpManage port of every
        // Init object built.
        string port = args.Length > 0 ? args[0] : "8989";
        // Rebuilds the Init object with the same port whenever a scene named Init is loaded; the
        // direct call below builds the first one.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name == "Init")
            {
                BuildInitScene(port);
            }
        };
        BuildInitScene(port);
        // Runs 30 frames before the first command is read, so start-up work done on frames, such
        // as InitScene.Start, has run.
        Wait(1f);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Splitting into at most two parts keeps everything after the first space as one
            // argument, so 'click Root/Top Bar/OK' passes the whole path.
            string[] words = line.Trim().Split(' ', 2);
            switch (words[0])
            {
                case "show":
                    Show();
                    break;
                case "click":
                    Click(words.Length > 1 ? words[1] : string.Empty);
                    break;
                case "wait":
                    // Without a number, waits one second; the invariant culture parses '0.5' the
                    // same on any locale, and text that is not a number throws out of Main.
                    Wait(float.Parse(words.Length > 1 ? words[1] : "1", System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "focus":
                    // Any word but 'on', or no word, turns focus off; one frame then runs.
                    Engine.Focus(words.Length > 1 && words[1] == "on");
                    Engine.RunFrame(FrameTime);
                    break;
                default:
                    Console.WriteLine("commands: show, click <number|path>, wait <seconds>, focus on|off, quit");
                    break;
            }
        }
    }

    /// <summary>The Init scene: one object holding the game centre, the config loader, the server client, the payment SDK and the start script.</summary>
    public static GameObject BuildInitScene(string port)
    {
        GameObject init = new GameObject("Init");
        // Components are added while the object is inactive, so their Awake runs only at
        // SetActive(true), after the HttpManage address and port are set.
        init.SetActive(false);
        init.AddComponent<GameCenter>();
        init.AddComponent<AssetsLoadScript>();
        HttpManage http = init.AddComponent<HttpManage>();
        http.ipAddress = HttpManage.AddressEnum.Loopback;
        http.port = port;
        init.AddComponent<YIJISDKManage>();
        init.AddComponent<InitScene>();
        init.SetActive(true);
        return init;
    }

    public static void Wait(float seconds)
    {
        // The frame count is seconds divided by FrameTime, rounded: 0.01 s gives 0.3 and so no
        // frames, and a negative time also runs none.
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
        {
            Engine.RunFrame(FrameTime);
        }
    }

    /// <summary>Every active object, parents before children, in sibling order.</summary>
    public static List<Transform> ActiveObjects()
    {
        List<Transform> list = new List<Transform>();
        foreach (Transform root in new List<Transform>(Engine.Roots))
        {
            AddActive(root, list);
        }
        return list;
    }

    static void AddActive(Transform t, List<Transform> list)
    {
        // An inactive object is skipped together with its whole subtree.
        if (t.gameObject.activeInHierarchy)
        {
            list.Add(t);
            for (int i = 0; i < t.childCount; i++)
            {
                AddActive(t.GetChild(i), list);
            }
        }
    }

    /// <summary>The buttons a click can reach: active, with a target for the pointer.</summary>
    public static List<Button> Buttons()
    {
        List<Button> buttons = new List<Button>();
        foreach (Transform t in ActiveObjects())
        {
            // A Button counts unless its object also has an Image whose raycastTarget is off; a
            // Button with no Image counts.
            if (t.gameObject.TryGetComponent(out Button button) && !(t.gameObject.TryGetComponent(out Image image) && !image.raycastTarget))
            {
                buttons.Add(button);
            }
        }
        return buttons;
    }

    public static string PathOf(Transform t)
    {
        // Joins names from the root down with '/', as in 'Root/Panel/OK'; siblings with equal
        // names give equal paths, and Click by path takes the first of them.
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    static void Show()
    {
        foreach (Transform t in ActiveObjects())
        {
            if (t.gameObject.TryGetComponent(out Text text) && text.text != string.Empty)
            {
                Console.WriteLine(PathOf(t) + ": " + text.text);
            }
        }
        List<Button> buttons = Buttons();
        for (int i = 0; i < buttons.Count; i++)
        {
            // Numbers start at 1 and follow Buttons() order, which Click recomputes, so a number
            // holds only while the reachable buttons are unchanged.
            Console.WriteLine("[" + (i + 1) + "] " + PathOf(buttons[i].transform));
        }
    }

    public static void Click(string which)
    {
        List<Button> buttons = Buttons();
        // A number within 1..Count picks by position. Anything else, including '0' or a number
        // past the end, is matched as a whole path, and Find gives null when nothing matches.
        Button button = int.TryParse(which, out int number) && number >= 1 && number <= buttons.Count
            ? buttons[number - 1]
            : buttons.Find(b => PathOf(b.transform) == which);
        if (button == null)
        {
            Console.WriteLine("no such button: " + which);
            return;
        }
        // An exception from a listener is logged instead of ending the session, and a frame still
        // runs afterwards.
        try
        {
            button.onClick.Invoke();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
        Engine.RunFrame(FrameTime);
    }
}
