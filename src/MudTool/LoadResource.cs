/*
 * Loads a prefab whose name comes from the type: T Guide with path Prefab/UI/Popup loads
 * Prefab/UI/Popup/Guide. The clone keeps its local layout under parent, and Init runs before it is
 * returned. A missing prefab makes Instantiate throw.
 */
using UnityEngine;

namespace MudTool
{
    public class LoadResource
    {
        /// <summary>
        /// 加载 path/类型名 的预制体放到parent下,找到其上的T并初始化
        /// </summary>
        public static T LoadResourceByPath<T>(string path, GameObject parent) where T : BaseGmManage
        {
            GameObject obj = Object.Instantiate(Resources.Load<GameObject>(path + "/" + typeof(T).Name));
            obj.transform.SetParent(parent.transform, false);
            T t = obj.GetComponent<T>();
            t.Init();
            return t;
        }
    }
}
