/*
 * Turns the solid about the z axis to half the slider's value, updating only at even whole values.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderCustom : MonoBehaviour {

	public GameObject  solid;
	public Slider slider;
	
	public static SliderCustom sliderInstance;
		
	
	void Awake()
	{
		sliderInstance = this;
	}
	
	void Start()
	{
		
	}
	
	public void InitialSolidPos()
	{
		slider.enabled = false;
		slider.value = 0f;
		solid.transform.rotation = Quaternion.AngleAxis(slider.value,Vector3.forward);
	}
	
	public void RotateSolid()
	{
		// A value of 90 turns the solid to 45 degrees, while 91 or 90.5 keeps its previous
		// rotation.
		if(slider.value % 2f == 0f)
		{
			solid.transform.rotation = Quaternion.AngleAxis(slider.value / 2f,Vector3.forward);
		}
		else
		{
			return;
		}
	}
}
