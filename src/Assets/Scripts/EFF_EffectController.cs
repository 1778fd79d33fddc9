/*
 * Runs a timed effect. Enabling the object shows four child effects and starts a two-second
 * countdown, and when the countdown ends the object sends DestroyEffect to itself.
 */
using UnityEngine;
using System.Collections;

public class EFF_EffectController : MonoBehaviour {

	public float timeEffect;
	public int numberIce;
	public int nameBullet;
	public GameObject[] effect = new GameObject[4];
	void Start () 
	{
		
	}
	
void OnEnable()
	{
		// Expects at least four entries in effect, all assigned.
		for(int i = 0; i < 4; i ++)
		{
			effect[i].SetActive(true);
		}
		numberIce = 0;
		timeEffect = 2.0f;
	}
	// Update is called once per frame
	void Update () 
	{
		if(timeEffect > 0)
		{
			timeEffect -= Time.deltaTime;
		}else
		{
			// timeEffect is not reset here, so this message is sent again on every later frame.
			gameObject.SendMessage("DestroyEffect");
		}
	}
	public void DestroyEffect()
	{
		StartCoroutine (Destroy ());
	}
	public IEnumerator Destroy()
	{
		// After a 0.2 second wait, sets every child Animator back to normal speed.
		yield return new WaitForSeconds (0.2f);
		Animator[] animators = GetComponentsInChildren<Animator>();
		for(int i = 0; i < animators.Length; i ++)
		{
			animators[i].speed = 1;
		}
	}
}
