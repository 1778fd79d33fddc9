/*
 * Static helpers that ask the Android package manager, through the current Unity activity, whether
 * packages have a launch intent, and collect package ids still to install. getListApk calls
 * checkAPKInstall for each id and skips ids already listed, empty, installed, or present in the
 * JSON array read from the Sys preference. Results build up in apkToInstall across calls.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

public class StaticValue
{
    public static List<object> AppData = new List<object>();
    public static string[] checkAPK(string[] ids)
    {
        // Each slot matches ids by index: the id itself when it has a launch intent, empty when it
        // has none, and left null when the id is empty.
        string[] tmpAPK = new string[ids.Length];
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");


        Debug.Log(" ********LaunchOtherApp ");
        AndroidJavaObject launchIntent = null;
        for (int i = 0; i < ids.Length; i++)
        {
            if (!ids[i].Equals(string.Empty))
            {
                try
                {
                    launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", ids[i]);
                }
                catch (System.Exception ex)
                {
                    Debug.Log("exception" + ex.Message);
                    launchIntent = null;
                }

                // A missing launch intent counts as not installed, whether the call returned null
                // or threw.
                if (launchIntent == null)
                {
                    tmpAPK[i] = string.Empty;
                }
                else
                {
                    tmpAPK[i] = ids[i];
                }
            }
        }
        return tmpAPK;

    }

    public static List<string> apkInstall = new List<string>();
    public static List<string> apkToInstall = new List<string>();
    public static bool checkAPKInstall(string id)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
        Debug.Log(" ********LaunchOtherApp ");
        AndroidJavaObject launchIntent = null;
        try
        {
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", id);
        }
        catch (System.Exception ex)
        {
            Debug.Log("exception" + ex.Message);
        }

        // Any package with a launchable entry counts as installed; a throwing call ends here as
        // false.
        if (launchIntent == null)
        {
            return false;
        }
        else
        {
            return true;
        }

    }

    public static void getListApk(string[] id)
    {
        string dataSys = PlayerPrefs.GetString("Sys", string.Empty);
        List<object> apkData = new List<object>();

        if (!dataSys.Equals(string.Empty))
        {
            dataSys = Encryption.Decrypt(dataSys);
            // The Sys preference holds an encrypted JSON array of ids; ids listed there are
            // excluded in the loop below.
            apkData = Json.Deserialize(dataSys) as List<object>;
        }
        for (int i = 0; i < id.Length; i++)
        {
            Debug.Log(id[i]);
            // Ids already in apkToInstall are skipped, so repeated calls only append new ids.
            if (!apkToInstall.Contains(id[i]) && !checkAPKInstall(id[i])
               && !id[i].Equals(string.Empty) && !apkData.Contains(id[i]))
            {
                apkToInstall.Add(id[i]);
            }
        }
    }
}
