/*
 * Resets several per-game counters in the saved Variable record. It then loads GameScene2 in the
 * background and lets it activate only after at least five seconds have passed and loading has
 * reached its ready point.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

public class LoadingScene : MonoBehaviour
{
    private float timeLoad;
    private AsyncOperation async;
    // Use this for initialization
    void Start()
    {
        // With no saved record, a default JSON list of single-key counters at zero is used;
        // otherwise the stored string goes through Encryption.Decrypt before parsing.
        string variable = PlayerPrefs.GetString("Variable", string.Empty);
        if (variable.Equals(string.Empty))
        {
            variable = "[{\"c_KillMonster\":0},{\"c_CallOutMonster\":0},{\"c_SetFullTower\":0},{\"c_StoneThrow\":0},{\"c_Star\":0},{\"c_Pass\":0},{\"c_Demolition\":0},{\"c_DiffentTowerInOneGame\":0},{\"c_StoneInGame\":0},{\"c_TowerInOneGame\":0},{\"c_FirstThunderTower\":0},{\"c_FirstVolcanoTower\":0},{\"c_FirstFrozenTower\":0},{\"c_MonsterKillByThunder\":0},{\"c_MonsterKillByIce\":0},{\"c_MonsterKillByFire\":0},{\"c_MonsterKillByChaos\":0},{\"c_UpgradeFullThunder\":0},{\"c_UpgradeFullIce\":0},{\"c_UpgradeFullFire\":0},{\"c_Easy\":0},{\"c_Normal\":0},{\"c_Hard\":0}]";
        }
        else
        {
            variable = Encryption.Decrypt(variable);
        }
        var list = Json.Deserialize(variable) as List<System.Object>;
        Dictionary<string, System.Object> dictionary = null;
        // Entries are addressed by position, matching the default list's order: index 1 holds
        // c_CallOutMonster, 6 holds c_Demolition, 7 holds c_DiffentTowerInOneGame and 9 holds
        // c_TowerInOneGame.
        dictionary = list[1] as Dictionary<string, System.Object>;
        dictionary["c_CallOutMonster"] = "0";
        dictionary = list[6] as Dictionary<string, System.Object>;
        dictionary["c_Demolition"] = "0";
        dictionary = list[7] as Dictionary<string, System.Object>;
        dictionary["c_DiffentTowerInOneGame"] = 0 + string.Empty;
        dictionary = list[9] as Dictionary<string, System.Object>;
        dictionary["c_TowerInOneGame"] = 0 + string.Empty;
        string json = Json.Serialize(list);
        PlayerPrefs.SetString("Variable", Encryption.Encrypt(json));
        PlayerPrefs.Save();
        // Minimum loading-screen time in seconds, counted down in Update.
        timeLoad = 5;
        StartCoroutine("loading");
        Time.timeScale = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        if (timeLoad > 0)
        {
            timeLoad -= Time.deltaTime;
        }
        else
        {
            // While allowSceneActivation is false, Unity holds progress at 0.9 until activation is
            // allowed, so this comparison is the ready check.
            if (async.progress >= 0.9f)
            {
                activateScene();
            }
        }
    }

    IEnumerator loading()
    {
        async = Application.LoadLevelAsync("GameScene2");
        async.allowSceneActivation = false;
        yield return async;
    }

    public void activateScene()
    {
        async.allowSceneActivation = true;
    }
}
