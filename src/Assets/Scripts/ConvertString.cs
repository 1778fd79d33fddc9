/*
 * Joins strings with "/" and splits them back apart on "/".
 */
using UnityEngine;
public class ConvertString : MonoBehaviour
{
	public static string graftedString(params string[] children)
	{
		string result = string.Empty;
		print ("count" + children.Length);
		// The separator goes only between items, so ("a","b") gives "a/b" and no arguments give an
		// empty string.
		for (int i = 0; i < children.Length; i++)
		{
			if(i != children.Length - 1)
			{
				result += children[i]+"/";
			}else
			{
				result += children[i];
			}
		}
		return result;
	}

	public static string[] detachedString(string parent)
	{
		string[] detacheds = null;
		// A null input returns null, not an empty array.
		if (parent != null)
		{
			detacheds = parent.Split('/');
		}
		return detacheds;
	}
}
