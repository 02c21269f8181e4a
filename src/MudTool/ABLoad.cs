/*
 * Loads AssetBundles from files and keeps those loaded with isKeep in a static cache keyed by the
 * exact path string. A cached path is returned from the cache whatever isKeep says, and an unkept
 * bundle is loaded again on every call.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MudTool
{
    public class ABLoad
    {
        private static readonly Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();

        /// <summary>
        /// 加载资源包,isKeep为true时保留,下次同一路径直接取用
        /// </summary>
        public static AssetBundle LoadAssetBundles(string path, bool isKeep)
        {
            if (bundles.TryGetValue(path, out AssetBundle ab))
            {
                return ab;
            }
            ab = AssetBundle.LoadFromFile(path);
            if (isKeep)
            {
                bundles[path] = ab;
            }
            return ab;
        }
    }
}
