using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using MiniJSON;
using System;

public class CheckApplication : MonoBehaviour {

	string path;
	public int index = 0;

	public string[] ids;
	public int numberApp = -1;
	void Start () {
		path = Application.persistentDataPath+"/App";
		if (!Directory.Exists(path)) {
			Directory.CreateDirectory(path);
		}
		if (InternetStatus ()) {
			string url = "http://203.0.113.10/apps/admin/installListIcon.php?cmd=3&typeos=1";
			StartCoroutine(getListApp(url));
		} else {
			Preloading preload = FindObjectOfType (typeof(Preloading)) as Preloading;
			preload.isLoadData = true;
		}
	}

	float timeLoading = 6;
	// Update is called once per frame
	void Update () {
		// After 6 seconds preloading is released whether or not the list arrived, and it is set
		// again every frame after that.
		if(timeLoading > 0)
		{
			timeLoading -= Time.deltaTime;
		}
		else
		{
			Preloading preload = FindObjectOfType (typeof(Preloading)) as Preloading;
			preload.isLoadData = true;
		}

		// numberApp stays -1 until the list is parsed. index counts icon requests that finished,
		// failed ones included, so equality means all icons are done.
		if (numberApp > 0) {
			if(index == numberApp )
			{
				StaticValue.getListApk(ids);
				Preloading preload = FindObjectOfType (typeof(Preloading)) as Preloading;
				preload.isLoadData = true;

			}

		}
	}
	public static bool InternetStatus()
	{
		if (Application.internetReachability!=NetworkReachability.NotReachable)
			return true;
		return false;
		
	}

	public IEnumerator getListApp(string url)
	{
			WWW www = new WWW (url);
			yield return www;
			Debug.Log (www.text);
			// On error numberApp stays -1, and only the timeout in Update releases preloading.
			if (www.error != null && www.error.Length > 0) {
				yield break;
			}

		List<object> listApp = Json.Deserialize (www.text) as List<object>;
		numberApp = listApp.Count;
		ids = new string[listApp.Count];
		for (int i = 0; i < listApp.Count; i++) {
			Dictionary<string,object> appDict = listApp[i] as Dictionary<string,object> ;
			string id = appDict["id"] +string.Empty;

			string name = appDict["name"]+string.Empty;

			string iconLink = appDict["icon"]+string.Empty;
			if(iconLink.Contains("=w300-rw"))
			{
				iconLink = iconLink.Replace("=w300-rw","=w133-h133-p");
			}

			string apkLink = appDict["linkApk"]+string.Empty;

			string coin = appDict["coin"]+string.Empty;
			ids[i] = id;
			if(StaticValue.checkAPKInstall(id))
			{
				// Installed apps keep an empty slot so ids stays aligned with the list positions.
				ids[i] = string.Empty;
			}
			
			StartCoroutine(getImage(iconLink,id));
		}

		for(int i = 0 ; i < ids.Length ; i ++)
		{
			if(ids[i].Equals(string.Empty))
			{
				for(int j = 0 ; j < listApp.Count ; j ++)
				{
					Dictionary<string,object> appDict = listApp[j] as Dictionary<string,object> ;
					string id = appDict["id"] +string.Empty;
					if(StaticValue.checkAPKInstall(id))
					{
						listApp.RemoveAt(j);
					}
				}
			}
		}
		StaticValue.AppData = listApp;
	}

	public IEnumerator getImage(string link, string id)
	{
		Debug.Log (link);
		 WWW www  = new WWW (link);
		yield return www;
		if (www.error != null && www.error.Length > 0) {
			index +=1;
				yield break;
		} else {
				byte[] bytes = www.texture.EncodeToPNG();
				System.IO.File.WriteAllBytes(path + "/[" + id + "].png", bytes);
				index +=1;
		}

	}
}
