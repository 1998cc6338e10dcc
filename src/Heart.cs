/*
 * Runs a collectible heart's life: Activate places it and plays appear, two seconds later it
 * shakes, and two seconds after that it plays disappear. DisappearHeart hides it and restarts the
 * PoolObjects spawn timer. Entering a trigger collider collects the heart instead, which shows
 * HeartBig and marks a heart as held.
 */
using UnityEngine;

public class Heart : MonoBehaviour 
{
	private Animator anim;

	private void Awake()
	{
		anim = GetComponent<Animator>();
	}
	
	void Update () 
	{
		
	}
	
	public void Activate(Vector3 pos)
	{
		anim.SetTrigger("heart_small_invisible");
		
		this.transform.position = pos;
		this.gameObject.SetActive (true);

		anim.SetTrigger("heart_small_appear");
		
		Invoke("CountDown", 2.0f);
	}
	
	void Deactivate()
	{
		this.gameObject.SetActive (false);
	}
	
	void CountDown()
	{
		StopAllCoroutines();

		anim.SetTrigger("heart_small_shake");

		Invoke("DisappearTriggerCall", 2.0f);
	}

	public void DisappearTriggerCall()
	{
		StopAllCoroutines();
		anim.SetTrigger("heart_small_disappear");
	}
	public void DisappearHeart()
	{
		StopAllCoroutines();

		anim.SetTrigger("heart_small_invisible");

		PoolObjects.poolObjects.timeToShowHeart = PoolObjects.poolObjects.heartFixedTimeToShow + Time.time;
		PoolObjects.poolObjects.startCounDownHeartShow = true;

		Deactivate();
	}
	void OnTriggerEnter2D(Collider2D other) 
	{
		StopAllCoroutines();
		// Cancels any pending CountDown or DisappearTriggerCall, so the timed animation chain does
		// not continue on a collected heart.
		CancelInvoke();
		anim.SetTrigger("heart_small_invisible");

		SoundsFX.soundsFx.PlaySoundFX (5);

		PoolObjects.poolObjects.explosion_heart.GetComponent<Explosion> ().Activate (this.gameObject.transform.position);
		PoolObjects.poolObjects.startCounDownHeartShow = false;

		PoolObjects.poolObjects.isHeartAvailable = true;
		PoolObjects.poolObjects.HeartBig.SetActive(true);

		Deactivate();
	}
}
