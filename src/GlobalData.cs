/*
 * Gives the asset folder with a trailing '/' but the save folder without one, so save paths add
 * their own '/'.
 */
using UnityEngine;

public class GlobalData
{
    public static string AssetPath()
    {
        return Application.streamingAssetsPath + "/";
    }

    public static string SavePath()
    {
        return Application.persistentDataPath;
    }
}
