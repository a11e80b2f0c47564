/*
 * Map screen. On Start it places the fragment object 148 units left of the reference width's
 * centre. It passes element events on to GameScreen only while no girl prefab clone exists in the
 * scene.
 */
using UnityEngine;

[System.Serializable]
/// <summary>
/// Main map screen. This class extends GameScreen in order to customize
/// the events of the map elements.
/// </summary>
public class MainMap : GameScreen {
	public GameElement garden,entrance,gardeningHouse,greenHouse,playground,pavilion,pond,well;
	public GameObject fragment;
	
	public static bool girlFlag=true;
	
	public override void Start ()
	{
		base.Start();				
		// For example, with a reference width of 1024, x = 512 - 148 = 364.
		float x = GUIManager.refScreenSize.x / 2 - 148;
			Vector3 position = fragment.transform.position;
			position.x = x;
			fragment.transform.position = position;
	}
	
	public override void scriptedEvents(GameElement ge,bool mouseOver){
			// While the girl clone is present, every map element event is dropped here.
			if(GameObject.Find("girlPrefab(Clone)")==null)
			{
			ScreenID screenID = new ScreenID();
			if(ge == garden) screenID = ScreenID.Garden;
			else if(ge == greenHouse) screenID = ScreenID.GreenHouse;
			else if(ge == entrance) screenID = ScreenID.Entrance;
			else if(ge == pavilion) screenID = ScreenID.Pavilion;
			else if(ge == playground) screenID = ScreenID.Playground;
			else if(ge == pond) screenID = ScreenID.Pond;
			else if(ge == gardeningHouse) screenID = ScreenID.GardeningHouse;
			else if(ge == well) screenID = ScreenID.Well;
			
			base.scriptedEvents(ge,mouseOver);
			}
	}
}
