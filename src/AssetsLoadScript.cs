/*
 * Loads a fixed list of XML configuration tables out of asset bundles, one table per frame, then
 * releases unused assets and forces a garbage collection. StartLoadConfig fills DataConfig with
 * name triples and starts the LoadAsset coroutine. LoadAsset walks the list in order and hands
 * each triple to LoadDataConfig, which opens the bundle and parses one text asset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AssetsLoadScript : MonoBehaviour
{
   /// <summary>
   /// Each entry is a triple of asset bundle file name, text asset name inside that bundle, and the
   /// name the parsed XML is registered under; null until StartLoadConfig runs.
   /// </summary>
   List<string[]> DataConfig = null;

    public void StartLoadConfig()
    {
        DataConfig = new List<string[]>();
        DataConfig.Add(new string[] { "data", "Item", "Item" });
        DataConfig.Add(new string[] { "data", "Item", "Company" });
        DataConfig.Add(new string[] { "data", "Default", "DefaultCom" });
        DataConfig.Add(new string[] { "data", "Default", "Stocktech" });
        DataConfig.Add(new string[] { "data", "RndEvent", "Event" });
        DataConfig.Add(new string[] { "data", "RndEvent", "Msg" });
        DataConfig.Add(new string[] { "data", "Tech", "Tech" });
        DataConfig.Add(new string[] { "data", "Default", "DefaultValue" });
        DataConfig.Add(new string[] { "data", "House", "House" });
        DataConfig.Add(new string[] { "data", "Auction", "Auction" });
        DataConfig.Add(new string[] { "data", "Auction", "Manager" });
        DataConfig.Add(new string[] { "data", "Auction", "Skill" });
        DataConfig.Add(new string[] { "data", "Hospital", "Hosevent" });
        DataConfig.Add(new string[] { "data", "Hospital", "Hosfee" });
        DataConfig.Add(new string[] { "data", "Hospital", "Hosstatus" });
        DataConfig.Add(new string[] { "data", "Hospital", "Hostech" });
        DataConfig.Add(new string[] { "data", "Unlock", "Unlock" });
        DataConfig.Add(new string[] { "data", "Unlock", "FirstUse" });

        StartCoroutine(LoadAsset());
    }

    IEnumerator LoadAsset()
    {
        for (int i = 0; i < DataConfig.Count; i++)
        {
            // Yielding before each load spreads the 18 loads over 18 frames instead of doing them
            // all in one frame.
            yield return 0;
            LoadDataConfig(DataConfig[i][0], DataConfig[i][1], DataConfig[i][2]);
        }

        // Runs once, only after the last table has been parsed.
        Resources.UnloadUnusedAssets();
        System.GC.Collect(0, System.GCCollectionMode.Forced);
    }

    void LoadDataConfig(string abFileName, string configFileName, string ConfigName)
    {
        // The bundle path is GlobalData.AssetPath() joined directly to the file name, so any
        // separator has to come from AssetPath.
        AssetBundle ab = MudTool.ABLoad.LoadAssetBundles(GlobalData.AssetPath() + abFileName, true);
        // For the entry {data, Item, Company}, the text asset Item from bundle data is parsed and
        // registered under the name Company.
        MudTool.XmlLoad.LoadByString(ab.LoadAsset<TextAsset>(configFileName).text, ConfigName);
    }
}
