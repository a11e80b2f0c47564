/*
 * Pans and pinch-zooms the main orthographic camera with touch, inside a world spanning ±1024 by
 * ±768. Update maps GetTouchStatus codes to actions: 0 pans, 1 zooms by the change in finger
 * distance, 2 resets the pinch baseline, and 3 counts a tap, with two taps 0.1–0.3 s apart
 * resetting the zoom. The static beScaled flag reports an active gesture, and SmartDog checks it
 * before reacting to taps. CameraMove tweens to a point clamped to the same bounds and holds
 * Item.itemMove true until EndMove.
 */
using UnityEngine;
using System.Collections;

public class TouchCameraControl : MonoBehaviour {
	
	float speed = 1;
	float cameraX;
	float cameraY;
	float cameraSize;
	float previousDistance;
	float distance;
	float minCameraSize;
	float maxCameraSize;
	float width ;
	float height ;
	
	public static TouchCameraControl main;
	private float time ;
	
	public static bool beScaled;
	public void Start () {
		main = this;
		// Screen width scaled to a height of 1536, using integer division. A 1920×1080 screen
		// gives 2730.
		width = Screen.width * 1536 / Screen.height;
		height = 1536;
		// At this size the view is exactly 2048 wide. Examples: 768 on a 4:3 screen, and about
		// 576.1 for 1920×1080.
		maxCameraSize = 1024 * 1536 / width;
		// Example: a 2048×1536 screen gives a maximum of 768 and a minimum of 384. Screens 1280
		// wide or less divide by 2.5, allowing deeper zoom.
		minCameraSize = maxCameraSize / (Screen.width <= 1280? 2.5f : 2f);
	}
	
	// Update is called once per frame
	public void Update () 
	{
		if (!ScreenManager.currentScreenLoaded || !LoadingScreen.loadingOver
			||Carnet.existCarnet || ScreenManager.currentScreenID == ScreenID.Puzzle||Item.inHand || HUDTool.ToolInHand ||  Girl.existGirl || TutoBulle.existBulle || Item.itemMove)
			return;
		
		
		switch(GetTouchStatus())
		{
			case 0: ScreenSlide();break;
			case 1: 
				if(ScreenManager.currentScreenID == ScreenID.MainMap)
					return;
				distance = GetDistance();
				Zoom(distance - previousDistance);
				previousDistance = distance;
				break;
			case 2: previousDistance = GetDistance();
				distance = previousDistance;
				break;
			case 3:
				// Resets the zoom only if the previous tap ended 0.1–0.3 s earlier. Each tap
				// records its time either way.
				if(Time.time - time < 0.3f && Time.time - time > 0.1f)
				{
					
					CameraReduction();
				}
				time = Time.time;
				break;
		}
	}
	
	public void GetData()
	{
		cameraX = Camera.main.gameObject.transform.position.x;
		cameraY = Camera.main.gameObject.transform.position.y;
		cameraSize = Camera.main.orthographicSize;
	}
	
	public void ScreenSlide()
	{
		GetData();
		
		Vector2 speed = Input.GetTouch(0).deltaPosition;
		if(Mathf.Abs(speed.magnitude)>2)
			beScaled = true;
		
		// Each axis moves only if the new centre stays in bounds. At maximum size the x bound is
		// 0, so no horizontal pan is possible then.
		if(Mathf.Abs(cameraX -speed.x* this.speed) <= 1024 - 1024 * cameraSize / maxCameraSize)
		{
			Camera.main.gameObject.transform.Translate(-speed.x * this.speed,0,0);
		}
		
		
		// The vertical bound is 768 minus the half-height, so the view edge never passes ±768.
		if(Mathf.Abs(cameraY -speed.y* this.speed) <= 768 - cameraSize)
		Camera.main.gameObject.transform.Translate(0,-speed.y * this.speed,0);
	}
	
	public float  GetDistance()
	{
		// Returns 0 with fewer than two touches.
		if (Input.touchCount < 2)
       		return 0;

   		 //calculate the distance between the two touches

   		Vector2 firstTouch = Input.GetTouch(0).position;
   		Vector2 secondTouch = Input.GetTouch(1).position;
    
   		return Mathf.Sqrt((firstTouch.x - secondTouch.x) * (firstTouch.x - secondTouch.x) 
   		     + (firstTouch.y - secondTouch.y) * (firstTouch.y - secondTouch.y));
	
	}
	
	/// <summary>
	/// A positive difference (fingers spreading) shrinks orthographicSize to zoom in, down to
	/// minCameraSize. A negative one zooms out and re-clamps the position. Reaching the maximum
	/// resets fully, and a zero difference pans instead.
	/// </summary>
	public void Zoom(float difference)
	{
		GetData();
		
		float diff = Mathf.Abs(difference);
		
		if(difference >0)
		{
			if(cameraSize - diff * speed > minCameraSize)
				Camera.main.orthographicSize -= diff*speed;
			else
				Camera.main.orthographicSize = minCameraSize;
		}
		else if(difference<0)
		{
				if(cameraSize + diff  * speed < maxCameraSize)
				{
					Camera.main.orthographicSize +=  diff * speed;
					AdjustPosition();
				}
				else
					CameraReduction();
		}
		else
			ScreenSlide();
		
	}
	
	/// <summary>
	/// Pushes the camera back toward the centre after a zoom-out so no view edge passes ±1024 or
	/// ±768. Example: maximum 768 and size 600 give a half-width of 800. At cameraX 300 the edge
	/// gap is 724, so x shifts by 76 to 224.
	/// </summary>
	public void AdjustPosition()
	{
		GetData();
		
		float maxXborard = cameraSize * 1024 / maxCameraSize;;
		float maxYborard = cameraSize;
		
		// Distance from the camera centre to the nearer world edge on this axis.
		float x = Mathf.Abs(Mathf.Abs(cameraX )- 1024);
		float y = Mathf.Abs(Mathf.Abs(cameraY )- 768);
		
		if(maxXborard > x)
		{
			if(cameraX < 0 )
			{
				float newX = Camera.main.gameObject.transform.position.x + (maxXborard-x);
			Camera.main.gameObject.transform.position = new Vector3(newX,
			                                                       Camera.main.gameObject.transform.position.y,
			                                                       Camera.main.gameObject.transform.position.z);
			}
			else
			{
				float newX = Camera.main.gameObject.transform.position.x - (maxXborard-x);
			Camera.main.gameObject.transform.position = new Vector3(newX,
			                                                       Camera.main.gameObject.transform.position.y,
			                                                       Camera.main.gameObject.transform.position.z);
			}
		}
		
		
		
		if(maxYborard > y)
		{
				
			if(cameraY < 0 )
			{
				float newY = Camera.main.gameObject.transform.position.y + (maxYborard-y);
				Camera.main.gameObject.transform.position = new Vector3(Camera.main.gameObject.transform.position.x,
				                                                       newY,
				                                                        Camera.main.gameObject.transform.position.z);
			}
			else
			{
				float newY = Camera.main.gameObject.transform.position.y - (maxYborard-y);
				Camera.main.gameObject.transform.position = new Vector3(Camera.main.gameObject.transform.position.x,
				                                                       newY ,
				                                                        Camera.main.gameObject.transform.position.z);
			}
		}
	}
	
	/// <summary>
	/// The order of the checks decides the code. A single finger lifted over a GameElement is not a
	/// tap and falls through to 2 or 4. beScaled is set only when zoomed in, and cleared when the
	/// fingers lift.
	/// </summary>
	public int GetTouchStatus()
	{
		int touchCount = Input.touchCount;
		if (touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved)
		{
			if(Camera.main.orthographicSize < maxCameraSize)
			{
				beScaled = true;
			}
			return 0;
		}
		if (touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Ended)
		{
			beScaled = false;
			if(!GUIManager.GEUnderMouse)
			{
				return 3 ;
			}
		}

		if (touchCount > 1)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
			{
				if(Camera.main.orthographicSize < maxCameraSize)
				{
					beScaled = true;
				}
				return 1;
			}
			else
			{
				bool isMoveScreen = true;
				for(int i = 0 ; i < touchCount ; i++)
				{
					if (Input.GetTouch(i).phase != TouchPhase.Ended)
					{
						isMoveScreen = false;
						break;
					}
				}
				if(isMoveScreen)
					beScaled = false;
			}
		}

		for(int i = 0 ; i < touchCount ;i++)
		{
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				
				return 2;
			}
		}
		return 4;
	}
	
	public void CameraReduction()
	{
		// Full zoom-out, centred, at the camera depth of -100 that CameraMove also uses.
		Camera.main.orthographicSize = maxCameraSize;
		Camera.main.gameObject.transform.position = new Vector3(0,0,-100);
		beScaled = false;
	}
		
	/// <summary>
	/// The target is clamped to the pan bounds for the current size, so at maximum size x becomes
	/// 0.
	/// </summary>
	public void CameraMove(Vector3 position)
	{
		Debug.Log("dog dog dog");
		Vector3 newPos = new Vector3();
		newPos.z = -100;
		GetData();
		float maxX = 1024 - 1024 * cameraSize / maxCameraSize;
		float maxY = 768 - cameraSize;
		
		newPos.x = Mathf.Abs(position.x) < maxX?position.x:position.x>0?maxX:-maxX;
		newPos.y = Mathf.Abs(position.y) < maxY?position.y:position.y>0?maxY:-maxY;
		
		// Set while the camera tweens. Update here and the auto-tip in SmartDog both wait on it.
		Item.itemMove = true;
		
		iTween.MoveTo(Camera.main.gameObject,
              new Hashtable(){
	  	{"position",newPos},
		{"time",0.5f},
			{"OnComplete","EndMove"},
			{"onCompleteTarget",this.gameObject}
				});
	}
	
	/// <summary>
	/// Called by iTween by name when the move finishes.
	/// </summary>
	public void EndMove()
	{
		Item.itemMove = false;
		Debug.Log(" dog dog");
	}
}
