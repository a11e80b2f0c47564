/*
 * Hint effect that waits FadeTime frames, then lowers the _TintColor alpha by 0.005 per frame
 * while spinning Fx_1 and Fx_2 in opposite directions at 100 degrees per second. Starting at alpha
 * 0.5, it fades out about 100 frames after the wait. It destroys itself when alpha reaches 0 or
 * when SmartDog's geDogfind is Found.
 */
using System;
using UnityEngine;

[Serializable]
public class HintFx : MonoBehaviour
{
	public GameObject Fx_1;

	public GameObject Fx_2;

	public int FadeTime;

	public Material Mat;

	public float AlphaValue;

	private int TimeTicker;

	public HintFx()
	{
	}

	public virtual void Start()
	{
		Mat.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, AlphaValue));
	}

	public virtual void Update()
	{
		if (TimeTicker < FadeTime)
		{
			TimeTicker++;
		}
		else
		{
			AlphaValue -= 0.005f;
			Mat.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, AlphaValue));
		}
		if (Mat.GetColor("_TintColor").a > 0f)
		{
			Fx_1.transform.Rotate(Vector3.forward, 100f * Time.deltaTime);
			Fx_2.transform.Rotate(Vector3.back, 100f * Time.deltaTime);
		}
		else
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		if (SmartDog.instance.geDogfind.currentState == GameElementStateID.Found)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
