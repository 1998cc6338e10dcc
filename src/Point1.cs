/*
 * Moves a pooled object along its up direction at 100 units per second and hides it half a second
 * after Activate, after which Update no longer runs.
 */
using UnityEngine;

public class Point1 : MonoBehaviour 
{
	float timeToDie;
	float life = 0.50f;
	float speed = 100f;

	void Update () 
	{
		CountDown ();
		AutoMove ();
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
	
	void AutoMove()
	{
		Vector3 increment = speed * Time.deltaTime * this.transform.up;
		
		this.transform.Translate (increment);
	}
}
