/*
 * Lights four arrow objects one at a time, each for 0.25 seconds, so one pass from f1 to f4 takes
 * a second and then restarts by launching the coroutine again.
 */
using UnityEngine;
using System.Collections;

public class anima_flecha : MonoBehaviour {

	private float nextTime;
	public GameObject f1,f2,f3,f4;
	private int interval = 1;

	void Start () {
		StartCoroutine(anima_flechi());
	}
	
	IEnumerator anima_flechi(){
		
		desactiva_todas_fle();
		f1.SetActive (true);
		
		yield return new WaitForSeconds(0.25f);
		
		desactiva_todas_fle();
		
		f2.SetActive (true);
		
		
		yield return new WaitForSeconds(0.25f);
		
		desactiva_todas_fle();
		
		f3.SetActive (true);
		
		yield return new WaitForSeconds(0.25f);
		
		desactiva_todas_fle();
		
		f4.SetActive (true);
		
		yield return new WaitForSeconds(0.25f);
		
		
		StartCoroutine(anima_flechi());
		
	}
	
	/// <summary>
	/// Clearing all four before each step keeps exactly one arrow visible.
	/// </summary>
	void desactiva_todas_fle(){
		f1.SetActive (false);
		f2.SetActive (false);
		f3.SetActive (false);
		f4.SetActive (false);
		
	}

	void Update () {
	}
}
