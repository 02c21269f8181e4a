/*
 * Base for panels and managers: ShowView and HideView toggle the object's own active flag, and the
 * object helpers forward to the shared ObjectManage.GM registry, so any subclass can fetch
 * PlayerInfo or another registered object by type.
 */
using UnityEngine;

/// <summary>
/// 所有界面和管理脚本的基类
/// </summary>
public class BaseGmManage : MonoBehaviour
{
    public virtual void Init()
    {
    }

    public virtual void ShowView()
    {
        gameObject.SetActive(true);
    }

    public virtual void HideView()
    {
        gameObject.SetActive(false);
    }

    public virtual void RefreshView()
    {
    }

    public bool IsActive()
    {
        // activeSelf ignores parents, so this stays true for a shown panel that sits under a
        // hidden parent.
        return gameObject.activeSelf;
    }

    public void AddObject(object obj)
    {
        ObjectManage.GM.AddObject(obj);
    }

    public void RemoveObject(object obj)
    {
        ObjectManage.GM.RemoveObject(obj);
    }

    public T GetObject<T>() where T : class
    {
        return ObjectManage.GM.GetObject<T>();
    }
}
