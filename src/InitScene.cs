/*
 * On its first frame, starts loading the configs and only then asks GameCenter for the start
 * screen.
 */
using UnityEngine;

/// <summary>
/// Init场景的启动脚本
/// </summary>
public class InitScene : MonoBehaviour
{
    void Start()
    {
        GetComponent<AssetsLoadScript>().StartLoadConfig();
        GameCenter.Single.ShowStart();
    }
}
