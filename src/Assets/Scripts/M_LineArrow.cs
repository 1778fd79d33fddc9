/*
 * Fires arrow objects along the current wave's paths. The first FixedUpdate after enabling
 * reserves six inactive arrows per path from arrowStack, creating inactive ones under it to cover
 * any shortfall. Later ticks, every 0.1 s, activate one arrow per path carrying that path's points
 * until the reserve runs out, then the object disables itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class M_LineArrow : MonoBehaviour {
	public List<GameObject> arrows;
	public List<object> ways;
	public GameObject arrowStack;
	public GameObject arrowPrefab;
	private bool isSpawm;
	private GameObject arrow;
	public int numberArrow;
	public int num;
	public int index;
	private float timeDelay = 0.1f;

	// Use this for initialization
	void Start () {

	}
	
	void OnEnable () {
		isSpawm = false;
	}
	
	void FixedUpdate () {
		if (!isSpawm) {
			index = 0;
			num = 0;
			// E.g. two paths reserve 12 arrows, released two per tick over six ticks.
			numberArrow = ways.Count * 6;
			arrows.Clear();
			while (index < arrowStack.transform.childCount && num < numberArrow) {
				arrow = arrowStack.transform.GetChild(index).gameObject;
				if (!arrow.activeInHierarchy) {
					arrows.Add(arrow);
					num++;
				}
				index++;
			}
			if (num < numberArrow) {
				for (int i = 0; i < numberArrow - num; i++) {
					arrow = Instantiate(arrowPrefab) as GameObject;
					arrow.SetActive(false);
					arrow.transform.parent = arrowStack.transform;
					arrows.Add(arrow);
				}
				num = numberArrow;
			}
			isSpawm = true;
		}else{
			if (timeDelay > 0) {
				timeDelay -= Time.deltaTime;
			}else{
				if (arrows.Count > 0) {
					for (int i = 0; i < ways.Count; i++) {
						arrow = arrows[0];
						arrow.GetComponent<M_Arrow>().listPoint = ways[i] as List<Vector3>;
						arrows.RemoveAt(0);
						arrow.SetActive(true);
					}
					timeDelay = 0.1f;
				}else{
					gameObject.SetActive(false);
				}
			}
		}
	}
}
