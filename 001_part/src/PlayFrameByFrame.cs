/*
 * Plays numbered Resources textures on this renderer at a fixed rate, then stops and messages a
 * target when the next frame is missing.
 */
using UnityEngine;

[System.Serializable]
public class PlayFrameByFrame : MonoBehaviour
{
	public string sequencePrefix;
	public GameObject targetOnComplete;
	public string functionOnComplete;
	public object parametersOnComplete;
	
	public float framesPerSecond = 15;
	private float secondsPerFrame;
	
	public bool dripPlaying;
	public int textureCounter = 0;
	public float startTime = -1;
	private Texture texture;
	
	public PlayFrameByFrame()
	{
		
	}
	
	// Use this for initialization
	public void Start ()
	{
		texture = Resources.Load(sequencePrefix + "0000") as Texture;
		
		if(texture)
			renderer.material.mainTexture = texture;
		else
			Debug.Log("Anim Texture not found");
		
		// At 15 fps a frame lasts about 0.067 s, so frame 3 shows 0.2 s after startTime.
		secondsPerFrame = 1/framesPerSecond;
		dripPlaying = true;
	}
	
	// Update is called once per frame
	public void Update ()
	{
		bool true1 = true;
		if(dripPlaying == true1){
			// -1 marks not yet started; the first update records the start and moves to frame 1,
			// since frame 0 is loaded in Start.
			if(startTime == -1)
			{
				startTime = Time.time;
				textureCounter++;
			}
			if(Time.time >= startTime + textureCounter*secondsPerFrame)
			{
				string digit = "0000";
				// Pads the counter to four digits, so 7 becomes 0007 and 150 becomes 0150.
				if(textureCounter > 999)
					digit = "";
				else if(textureCounter > 99)
					digit = "0";
				else if(textureCounter > 9)
					digit = "00";
				else if(textureCounter > 0)
					digit = "000";
				texture = Resources.Load(sequencePrefix + digit + textureCounter) as Texture;
				
				if(!texture)
				{
					dripPlaying = false;
					targetOnComplete.SendMessage(functionOnComplete,parametersOnComplete);
				}
				else
				{
					// Unloads the previous frame before replacing it.
					Resources.UnloadAsset(renderer.material.mainTexture);
					renderer.material.mainTexture = texture;
					textureCounter++;
				}
			}
		}
	}
}
