using UnityEngine;

// Sits on a bay's trigger and marks whether the bus is inside it.
public class ZonaAparc : MonoBehaviour {
	public GameObject marca_normal, marca_dentro;

	public void setEnter()
	{
		marca_normal.SetActive(false);
		marca_dentro.SetActive(true);
	}

	public void setExit()
	{
		setNormal();
	}

	public void setNormal()
	{
		marca_normal.SetActive(true);
		marca_dentro.SetActive(false);
	}
}
