/*
 * Applies a timed status to `enemy`. Non-ice mode sends damage every `defaultTimeOut` seconds for
 * `defaultTimeEffect` seconds, then deactivates. Ice mode stops the enemy's movement and animator
 * for the duration, then restarts its own animator and stays active. `OnDisable` sends `EndEffect`
 * and clears the target.
 */
using UnityEngine;

public class BLT_BulletEffect : MonoBehaviour {
	public float timeEffect;
	public float damage;
	public float defaultTimeOut;
	public float defaultTimeEffect;
	private float timeOut;
	public GameObject enemy;
	public bool isIce;
	public int nameBullet;
	private Sprite currentSprite;
	void Awake()
	{
		currentSprite = GetComponent<SpriteRenderer>().sprite;
	}
	void OnEnable()
	{
		timeEffect = defaultTimeEffect;
		// Restores the sprite recorded in `Awake`, in case the animator changed it.
		GetComponent<SpriteRenderer>().sprite = currentSprite;
		if(isIce)
		{
			GetComponent<Animator>().StopPlayback();
			GetComponent<Animator>().enabled =false;
		}
	}
	// Update is called once per frame
	void Update () {
		if(enemy != null )
		{
			if(timeEffect > 0)
			{
				
				timeEffect -= Time.deltaTime;
				// `timeOut` starts at 0, so the first tick fires at once. Example: interval 0.5
				// over 2 s gives about four damage ticks.
				if(timeOut > 0)
				{
					timeOut -= Time.deltaTime;
				}
				else
				{
					if(!isIce)
					{
						string data = ConvertString.graftedString(new string[]{nameBullet+"", damage+""});
						enemy.SendMessage("ApplyDam",data,SendMessageOptions.DontRequireReceiver);
					}
					timeOut = defaultTimeOut;
				}
				if(isIce)
				{
					// Reapplied every frame so the enemy stays frozen for the whole duration.
					enemy.GetComponent<Monster>().isMove = false;
					enemy.GetComponent<Animator>().speed= 0;
				}
			}
			else if(isIce)
			{
				// The enabled check makes the animator restart happen once.
				if(!GetComponent<Animator>().enabled)
				{
					gameObject.GetComponent<Animator>().enabled = true;
					gameObject.GetComponent<Animator>().speed = 1;
					gameObject.GetComponent<Animator>().Play(0);
					Debug.Log("OK");
				}


			}
			else
			{
				gameObject.SetActive(false);
			}
		}
	}

	void OnDisable()
	{
		if(enemy != null)
		{
			enemy.SendMessage("EndEffect",SendMessageOptions.DontRequireReceiver);
		}
		enemy = null;
	}
}
