/*
 * Shows a pooled effect at a given position and hides it once 0.8 seconds of game time have passed
 * since activation, checking every frame.
 */
using UnityEngine;

public class Explosion : MonoBehaviour 
{
	float timeToDie;
	float life = 0.8f;
	
	void Update () 
	{
		CountDown ();
	}
	
	public void Activate(Vector3 pos)
	{
		timeToDie = Time.time + life;
		this.transform.position = pos;
		this.gameObject.SetActive (true);
	}
	
	void Deactivate()
	{
		this.gameObject.SetActive (false);
	}
	
	void CountDown()
	{
		if (timeToDie < Time.time)
		{
			Deactivate ();
		}
	}

}
