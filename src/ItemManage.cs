/*
 * Recycles list rows cloned from a template: HideAll hides every clone, and Instantiate hands back
 * the first hidden clone or makes a new one beside the template.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 列表项管理:由模板复制,隐藏的项优先复用
/// </summary>
public class ItemManage<T> where T : BaseGmManage
{
    private readonly T prefab;
    private readonly List<T> items = new List<T>();

    public ItemManage(T prefab)
    {
        this.prefab = prefab;
        // Hiding the template keeps it out of view and makes every clone start hidden, so the
        // caller must show what it gets.
        prefab.gameObject.SetActive(false);
    }

    public void HideAll()
    {
        foreach (T item in items)
        {
            item.HideView();
        }
    }

    public T Instantiate()
    {
        // A clone that stays hidden after being handed out is handed out again on the next call.
        T item = items.Find(i => !i.IsActive());
        if (item == null)
        {
            item = Object.Instantiate(prefab);
            // Parented like the template without keeping world position, so the clone takes the
            // template's local layout.
            item.transform.SetParent(prefab.transform.parent, false);
            items.Add(item);
        }
        return item;
    }
}
