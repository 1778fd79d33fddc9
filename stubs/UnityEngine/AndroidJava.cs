// Stand-in for Unity's AndroidJavaClass/AndroidJavaObject: the Java side of an Android device with no other
// apps installed. UnityPlayer.currentActivity gives the activity, getPackageManager its package manager, and
// getLaunchIntentForPackage answers null for every package (nothing to launch). Other calls throw.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string javaClass;

		public AndroidJavaObject(string className, params object[] args)
		{
			javaClass = className;
		}

		public T Call<T>(string methodName, params object[] args)
		{
			object result;
			switch (javaClass + "." + methodName)
			{
				case "android.app.Activity.getPackageManager":
					result = new AndroidJavaObject("android.content.pm.PackageManager");
					break;
				case "android.content.pm.PackageManager.getLaunchIntentForPackage":
					result = null; // no app is installed
					break;
				default:
					throw new InvalidOperationException("java.lang.NoSuchMethodError: no method " + methodName + " in " + javaClass);
			}
			return (T)result;
		}

		public T GetStatic<T>(string fieldName)
		{
			object result;
			switch (javaClass + "." + fieldName)
			{
				case "com.unity3d.player.UnityPlayer.currentActivity":
					result = new AndroidJavaObject("android.app.Activity");
					break;
				default:
					throw new InvalidOperationException("java.lang.NoSuchFieldError: no static field " + fieldName + " in " + javaClass);
			}
			return (T)result;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
			: base(className)
		{
		}
	}
}
