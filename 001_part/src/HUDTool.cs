/*
 * Runs the tool bag HUD. Each frame it raycasts the mouse against the GUI layer. A click on the
 * HUD bag opens or closes it, except that the first opening queues tutorial 3 instead. Hovering a
 * tool collider tagged HoT selects one of four tools, and a click puts it in the static
 * ToolInHand, which GameScreen checks before navigation. The held tool follows the mouse through
 * the GUI camera; on release iTween moves it back to its stored bag position and calls GetInBag.
 * Start must run Init first, because Init fills ToolsPos, and Tools needs at least four entries.
 */
using System;
using UnityEngine;
using Boo.Lang;

[ExecuteInEditMode]
[Serializable]
public class HUDTool : MonoBehaviour
{
	public GameObject HUD;

	public GameObject HudEffect;

	public CursorManager cousor;

	/// <summary>
	/// Set in Start to the last HUDTool that started.
	/// </summary>
	[NonSerialized]
	public static HUDTool instance;

	public bool IsOpen;

	private bool IsHudEffOn;

	private GameObject LastHE;

	private GameObject navigation;

	public AudioClip OpenBagSound;

	public AudioClip TourneVisSound;

	public AudioClip MarteauSound;

	public AudioClip GantSound;

	public AudioClip SecateurSound;

	[NonSerialized]
	public static GameObject HoTUnderMouse;

	/// <summary>
	/// Non-null while a tool is being dragged or is flying back to the bag.
	/// </summary>
	[NonSerialized]
	public static Item ToolInHand;

	/// <summary>
	/// Indexes 0 to 3 match the four collider names, toolsSlots and toolAnimations.
	/// </summary>
	public Item[] Tools;

	public GameObject[] toolAnimations;

	/// <summary>
	/// Filled by Init with each tool's starting position; used as the return target on release and
	/// on ResetCursor.
	/// </summary>
	private Vector3[] ToolsPos;

	/// <summary>
	/// Index of the hovered or held tool; -1 means none.
	/// </summary>
	public int toolSelected;

	/// <summary>
	/// True while the return tween runs, so the tool stops following the mouse.
	/// </summary>
	private bool IsBacking;

	public HUDTool()
	{
		ToolsPos = new Vector3[4];
		toolSelected = -1;
	}

	public virtual void Start()
	{
		instance = this;
		Init();
	}

	public virtual void Init()
	{
		HUD.transform.FindChild("HUDMask").renderer.enabled = false;
		HUD.transform.FindChild("ArcEnCiel").gameObject.SetActive(false);
		HUD.transform.FindChild("Outil").gameObject.SetActive(false);
		for (int i = 0; i < 4; i++)
		{
			ToolsPos[i] = Tools[i].gameObject.transform.position;
			Tools[i].GetComponent<exSprite>().Commit();
		}
	}

	public virtual void Update()
	{
		Ray ray = gameObject.camera.ScreenPointToRay(Input.mousePosition);
		RaycastHit hitInfo = default(RaycastHit);
		// The & 31 keeps the shift inside 0 to 31; a missing "GUI" layer gives -1, which maps to
		// layer 31.
		int layerMask = 1 << (LayerMask.NameToLayer("GUI") & 31);
		// HUD clicks are handled only after the screen has loaded, when nothing is in hand, no
		// tutorial bubble is shown and no MainGate movie is playing.
		if (Physics.Raycast(ray, out hitInfo, 200f, layerMask) && ScreenManager.currentScreenLoaded && Item.inHand == null && ToolInHand == null && !TutoBulle.existBulle && !MainGate.moviePlay)
		{
			// The click must hit a collider tagged HUD, on a texel that TexUtils.touchMask accepts
			// at the hit UV.
			if (Input.GetMouseButtonDown(0) && hitInfo.collider.CompareTag("HUD") && TexUtils.touchMask(hitInfo.collider.gameObject.renderer.material.mainTexture as Texture2D, hitInfo.textureCoord))
			{
				InputDetection.instance.ResetClickCount();
				navigation = GameObject.Find("Navigation");
				if (!IsOpen)
				{
					// At the first opening (tutorial index 3 still -1), tutorial 3 is queued with
					// index 100 and the method returns without opening, so the next click opens
					// the bag.
					if (Save.data.profiles[Save.data.currentProfile].tutoIndex[3] == -1)
					{
						Save.data.profiles[Save.data.currentProfile].openTuto[3] = true;
						Save.data.profiles[Save.data.currentProfile].tutoIndex[3] = 100;
						Save.data.profiles[Save.data.currentProfile].isBigTuto[3] = false;
						return;
					}
					if (navigation)
					{
						Vector3 position = navigation.transform.position;
						// Moves the navigation node to z 150 while the bag is open; ToolsBagClose
						// sets it back to -30.
						position.z = 150f;
						navigation.transform.position = position;
					}
					HUD.transform.FindChild("ArcEnCiel").gameObject.SetActive(true);
					HUD.transform.FindChild("Outil").gameObject.SetActive(true);
					if (Save.data.areSoundsON)
					{
						audio.PlayOneShot(OpenBagSound);
					}
					IsOpen = true;
					UpdateTool();
				}
				else
				{
					ToolsBagClose();
				}
				toolSelected = -1;
			}
			else if (IsOpen && hitInfo.collider.CompareTag("HoT"))
			{
				InputDetection.instance.ResetClickCount();
				string text = hitInfo.collider.gameObject.name;
				if (text == "Tool1_TourneVis")
				{
					// A sound plays only when the hovered tool changes, not on every frame spent
					// over it.
					if (Save.data.areSoundsON && toolSelected != 0)
					{
						audio.PlayOneShot(TourneVisSound);
					}
					toolSelected = 0;
				}
				else if (text == "Tool2_Marteau")
				{
					if (Save.data.areSoundsON && toolSelected != 1)
					{
						audio.PlayOneShot(MarteauSound);
					}
					toolSelected = 1;
				}
				else if (text == "Tool3_Gant")
				{
					if (Save.data.areSoundsON && toolSelected != 2)
					{
						audio.PlayOneShot(GantSound);
					}
					toolSelected = 2;
				}
				else if (text == "Tool4_Secateur")
				{
					if (Save.data.areSoundsON && toolSelected != 3)
					{
						audio.PlayOneShot(SecateurSound);
					}
					toolSelected = 3;
				}
				// A click while a tool is hovered picks it up: its animation shows and its bag
				// sprite is hidden.
				if (toolSelected != -1 && Input.GetMouseButtonDown(0) && Item.inHand == null && ToolInHand == null)
				{
					ToolInHand = Tools[toolSelected];
					toolAnimations[toolSelected].SetActive(true);
					Tools[toolSelected].renderer.enabled = false;
				}
			}
			else
			{
				// A GUI hit on anything else clears the selection.
				toolSelected = -1;
			}
		}
		else if (ToolInHand == null && Input.GetMouseButton(0) && IsOpen)
		{
			// A held mouse button while the bag is open and no tool is held closes the bag when
			// the raycast branch did not run.
			ToolsBagClose();
		}
		if (ToolInHand && !IsBacking)
		{
			// Follows the mouse in GUI camera world space, then sets the local z to 0.
			ToolInHand.transform.position = GUIManager.main.GUICamera.ScreenToWorldPoint(Input.mousePosition);
			int ortho = 0;
			Vector3 localPosition = ToolInHand.transform.localPosition;
			localPosition.z = ortho;
			ToolInHand.transform.localPosition = localPosition;
			if (Input.GetMouseButtonUp(0))
			{
				GameObject tool = ToolInHand.gameObject;
				Hash hash=new Hash();
				// On release, the tool flies at speed 650 back to its bag position, and GetInBag
				// is called on this object when the tween ends.
				hash.Add("position", ToolsPos[toolSelected]);
				hash.Add("speed", 650f);
				hash.Add("oncompletetarget", gameObject);
				hash.Add("OnComplete", "GetInBag");
				hash.Add("easeType", iTween.EaseType.easeInOutSine);
				iTween.MoveTo(tool, hash);
				IsBacking = true;
			}
		}
	}

	public virtual void UpdateTool()
	{
		// Only activates the owned tools; it never deactivates one.
		if (IsOpen)
		{
			if (Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[0])
			{
				Tools[0].gameObject.SetActive(true);
			}
			if (Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[1])
			{
				Tools[1].gameObject.SetActive(true);
			}
			if (Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[2])
			{
				Tools[2].gameObject.SetActive(true);
			}
			if (Save.data.profiles[Save.data.currentProfile].tools.toolsSlots[3])
			{
				Tools[3].gameObject.SetActive(true);
			}
		}
	}

	public virtual void GetInBag()
	{
		// Restores the bag sprite, hides the animation and clears the selection after the tween.
		if (ToolInHand)
		{
			toolAnimations[toolSelected].SetActive(false);
			Tools[toolSelected].renderer.enabled = true;
			ToolInHand = null;
			toolSelected = -1;
			IsBacking = false;
		}
	}

	public virtual void ToolsBagClose()
	{
		// navigation is set only by a HUD click, so its z is reset only after such a click.
		if (navigation)
		{
			int ortho = -30;
			Vector3 position = navigation.transform.position;
			position.z = ortho;
			navigation.transform.position = position;
		}
		HUD.transform.FindChild("ArcEnCiel").gameObject.SetActive(false);
		HUD.transform.FindChild("Outil").gameObject.SetActive(false);
		for (int i = 0; i < Tools.Length; i++)
		{
			Tools[i].gameObject.SetActive(false);
		}
		IsOpen = false;
	}

	public virtual void ResetCursor()
	{
		// Unlike the release path, the tool snaps straight back to ToolsPos without a tween.
		if (ToolInHand)
		{
			toolAnimations[toolSelected].SetActive(false);
			Tools[toolSelected].renderer.enabled = true;
			ToolInHand.transform.position = ToolsPos[toolSelected];
			ToolInHand = null;
			IsBacking = false;
			toolSelected = -1;
		}
	}

	public virtual void Main()
	{
	}
}
