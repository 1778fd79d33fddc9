/*
 * Reveals the curves objects one by one, then closes itself. Every 1.5 seconds of frame time,
 * Update enables the first inactive curve. doneCurve hides all curves, plays a sound, deactivates
 * this object and sets isDone on ManageSpawnMonster. A click calls doneCurve early and also counts
 * a call-out in the achievement system.
 */
using UnityEngine;

public class M_ButtonSpawn : MonoBehaviour {

	public GameObject[] curves;
	private float timeInterval;
	private bool isCurveDone ;
	private float countTime;
	private int countCurveActive;

	public GameObject dir;

	// Use this for initialization
	void Start () {

	}
	void OnEnable(){
		timeInterval =1.5f;
		countCurveActive = 0;
		countTime = 0f;
		isCurveDone = false;
	}
	// Update is called once per frame
	void Update () {
		if (!isCurveDone) {
			if(countTime >= timeInterval)
			{
				countTime = 0;
				for(int i = 0;i < curves.Length;i++)
				{
					
					// With three curves, successive ticks enable indices 0, 1 and 2. On the next
					// tick curve 0 is already active and index 2 was the last one enabled, so
					// doneCurve runs.
					if(!curves[i].activeSelf)
					{
						curves[i].SetActive(true);
						countCurveActive = i;
						print("i"+i);
						break;
					}
					else if(countCurveActive == curves.Length-1)
					{
						isCurveDone = true;
						
						doneCurve();
						break;
					}
				}
			}
			else
			{
				countTime +=Time.deltaTime;
			}
		}
	}
	private void OnMouseUpAsButton()
	{
		isCurveDone = false;
		doneCurve();

		GameObject.Find ("Achivement").GetComponent<AchivementSystem>().countCallOutMonster();
	}
	private void doneCurve()
	{
		GameObject.Find ("Sound").GetComponent<SoundGame>().playSound(18);
		for(int i = 0;i < curves.Length;i++)
		{
			curves[i].SetActive(false);
		}
		this.gameObject.SetActive(false);
		GameObject dataHolder = GameObject.Find ("ManageSpawnMonster");
		if(dataHolder != null)
		{
			dataHolder.GetComponent<M_ManageSpawnMonster>().isDone = true;
		}
	}
}
