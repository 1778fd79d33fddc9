/*
 * While timeEffect counts down, sends ApplyDam to enemy with nameBullet and dam joined by
 * ConvertString, first on the initial frame and then every 0.5 seconds.
 */
using UnityEngine;

public class EFF_BulletEffect : MonoBehaviour {

	public float timeEffect;
	private float timeOut;
	public GameObject enemy;
	public float dam;
	public int nameBullet = 3;
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(timeEffect > 0)
		{
			timeEffect -= Time.deltaTime;
			if(timeOut > 0)
			{
				timeOut -= Time.deltaTime;
			}else
			{
				enemy.SendMessage("ApplyDam",ConvertString.graftedString(new string[]{nameBullet+"", dam+""}), SendMessageOptions.DontRequireReceiver);
				timeOut = 0.5f;
			}
		}
	}
}
