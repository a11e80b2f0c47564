/*
 * Runs a drag-and-drop jigsaw. OnEnable records how far each fragment sits from each neighbour in
 * the authored layout, then scatters the fragments. In Update, a mouse press picks a fragment
 * through its mask, and the fragments already joined to it are gathered by following splice links.
 * While the button is held the group follows the cursor. A fragment that comes near the spot its
 * neighbour expects snaps into place, and the link is marked on both sides. When every fragment
 * has all its links joined, the fragments are parented under puzzleOverall and tweened into place,
 * and the movie object is then enabled. moveFragments, spliceFragments, otherFragments and
 * pictureIndex carry the current drag between these calls.
 */
using UnityScript.Lang;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class AdjacentFragment
{
	/// <summary>
	/// Position of the neighbour in the fragments array.
	/// </summary>
	public int index=0;
	public bool splice=false;
	/// <summary>
	/// The neighbour's position minus this fragment's position in the authored layout, with z set
	/// to 0. Filled in by OnEnable.
	/// </summary>
	public Vector3 offsetPosition=new Vector3();
}

[System.Serializable]
public class Fragment
{
	public GameObject 	obj;
	public Texture2D 	mask;
	public AdjacentFragment[] 	adjacentFragments;
    /// <summary>
    /// True once every adjacent link of this fragment is spliced.
    /// </summary>
    public bool spliceOver =false;
	/// <summary>
	/// Cursor position minus fragment position, taken at grab time, so the fragment keeps the same
	/// point under the cursor while dragged.
	/// </summary>
	public Vector3 mPosition=new Vector3();
}

[System.Serializable]
public class PuzzleFragment : MonoBehaviour {
	//--Puzzle Reference
	public GameObject Movie;
	public GameObject 		puzzleOverall;
	public GameObject[]     puzzlePlume;
	public Fragment[] 	fragments;
	
	[System.NonSerialized]
	public static PuzzleFragment main;
	/// <summary>
	/// Base depth for stacking. Resting fragments get minPositionZ+i, and the dragged group is
	/// lifted to minPositionZ-5.
	/// </summary>
	private float minPositionZ = -40;
	
	//--Current Mouse index
	private int 			pictureIndex = -1;
	/// <summary>
	/// UnityScript Array holds boxed values, which is why indices are read back with
	/// int.Parse(ToString()).
	/// </summary>
	private Array 			moveFragments = new Array();

	//--Current Splice
	private Array 			spliceFragments = new Array();
	//--Current spared
	private Array 			otherFragments;
	
	/// <summary>
	/// Snap distance in world units for ImageStitching.
	/// </summary>
	private float range=5;
	
	private bool				gameOver=false;
	public virtual void OnEnable()
	{
		main = this;
		
		//--Initialize
		for(int i=0 ; i < fragments.Length ; i++)
		{
			for(int j=0 ; j < fragments[i].adjacentFragments.Length ; j++)
			{
				Vector3 currentPosition = fragments[i].obj.transform.position;
				// Offsets must be read before the fragments are scattered below, while they still
				// sit in their solved layout.
				Vector3 neighbourPosition = fragments[fragments[i].adjacentFragments[j].index].obj.transform.position;
				
				fragments[i].adjacentFragments[j].offsetPosition = neighbourPosition-currentPosition;
				fragments[i].adjacentFragments[j].offsetPosition.z=0;
				fragments[i].adjacentFragments[j].splice=false;
			}
		}
		
		// This authored position becomes the target of the final tween in ChangeSpliceOver.
		puzzleOverall.transform.position = fragments[0].obj.transform.position;
		
		//--Fragment random position
		for(int i=0 ; i < fragments.Length ; i++)
		{
			fragments[i].spliceOver=false;
			// Uses the integer overload of Random.Range. Each fragment gets its own depth,
			// minPositionZ plus its index.
			fragments[i].obj.transform.position = new Vector3(UnityEngine.Random.Range(-330,150),UnityEngine.Random.Range(200,-15),minPositionZ+i);
		}
	}
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
		if(!gameOver)
		{
			// Dragging works only with nothing in hand and no tool selected. It also stops for
			// good once gameOver is set.
			if(Item.inHand==null && HUDTool.ToolInHand == null)
			{//--Judge whether to choose puzzle fragments
				if(Input.GetKeyDown(KeyCode.Mouse0))
				{//--Get mouse click fragments
					pictureIndex = OnClick();
				}else if(Input.GetKeyUp(KeyCode.Mouse0))
				{//--Judge whether puzzle fragments release
					GetOtherFragments();
					
					PutdownCurrentFragments();
				}
				if(pictureIndex != -1)
				{//--Current fragments follow the mouse movement
					CurrentFragmentsMove();
				}
			}
		}
	}
	
	public virtual int OnClick () {
		//--Get mouse click position
		Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		
		//--Get the rest of the pictureIndex
		GetOtherFragments();
		
		// otherFragments is sorted by rising z, so the first fragment whose mask is hit wins when
		// fragments overlap.
		for(int i=0 ; i < otherFragments.length ; i++)
		{
			//--Get click texture x value
			float fX = fragments[int.Parse(otherFragments[i].ToString())].obj.transform.position.x;
			//--Get click texture y value
			float fY = fragments[int.Parse(otherFragments[i].ToString())].obj.transform.position.y;
			//--Get click texture width value
			int width=fragments[int.Parse(otherFragments[i].ToString())].mask.width;
			//--Get click texture height value
			int height=fragments[int.Parse(otherFragments[i].ToString())].mask.height;
			//--Define an area
			Rect rect = new Rect(fX,fY-height,
								width, height);
			//--Get mouse position z-axis current two-dimensional position
			Vector2 nvPosition = new Vector2(mousePosition.x, mousePosition.y);
			//--Determine whether this area selected
			bool rectContain=rect.Contains(nvPosition);
			if(rectContain)
			{
				nvPosition.x -= fX;
				fY -= height;
				nvPosition.y -= fY;
				
				//--Determine whether this point in the texture area judgment is not empty
				Color pixelColor = fragments[int.Parse(otherFragments[i].ToString())].mask.GetPixel((int)nvPosition.x, (int)nvPosition.y);
				// The product of three channels in 0..1 truncates to a nonzero int only when all
				// three are 1. For example, r=g=b=1 gives 1, while r=0.9 gives 0. So only fully
				// white mask pixels pick the fragment.
				int pixelJudge = (int)(pixelColor.r * pixelColor.g * pixelColor.b);
					
				if(pixelJudge != 0)
				{
					//--Moving puzzle fragments			
					moveFragments = new Array();
					//--Need splice puzzle fragments		
					spliceFragments = new Array();
					//--Find all puzzle picture that can move fragments		
					GetCurrentFragments(int.Parse(otherFragments[i].ToString()));
					
					// Grab offsets are stored for the whole connected group, so every fragment in
					// it keeps its place relative to the cursor.
					foreach(int j in moveFragments) {
						fragments[j].mPosition.x = mousePosition.x-fragments[j].obj.transform.position.x;
						
						fragments[j].mPosition.y = mousePosition.y-fragments[j].obj.transform.position.y;
					}
					return int.Parse(otherFragments[i].ToString());
				}
			}
		}
			
		return -1;
	}
	
	/// <summary>
	/// Collects every fragment that is not being dragged, orders them by z with a selection sort,
	/// and rewrites their z as consecutive steps from minPositionZ.
	/// </summary>
	public virtual void GetOtherFragments () {
		//--Get out of the picture
		otherFragments = new Array();
		for(int i=0 ; i < fragments.Length ; i++)
		{
			bool isMoveFragment=true;
			foreach(int j in moveFragments) {
				if(i == j) {
					isMoveFragment=false;
					break;
				}
			}
			if(isMoveFragment)
			{
				
				otherFragments.Push(i);
			}
		}
		
		//--From big to small
		for(int i=0 ; i < otherFragments.length-1 ; i++)
		{
			int k=i;
			
			for(int j=k+1 ; j < otherFragments.length ; j++)
			{
				// Keeps the index of the smallest z, so after the sort the array runs from
				// smallest to largest z.
				if(fragments[int.Parse(otherFragments[j].ToString())].obj.transform.position.z < fragments[(int)otherFragments[k]].obj.transform.position.z)
				{
					k=j;
				}
			}

			if(k != i)
			{
				int tmp = int.Parse(otherFragments[k].ToString());
				otherFragments[k] = otherFragments[i];
				otherFragments[i] = tmp;
			}
		}
		
		//--Z-axis
		for(int i=0 ; i < otherFragments.length-1 ; i++)
		{
			float positionZ = minPositionZ+i;
			Vector3 position = fragments[int.Parse(otherFragments[i].ToString())].obj.transform.position;
			
			position.z = positionZ;
			
			fragments[int.Parse(otherFragments[i].ToString())].obj.transform.position = position;
		}
	}
	
	/// <summary>
	/// Adds fragment k and, through spliced links, every fragment joined to it. The early return on
	/// a fragment already gathered stops the recursion, since each link is marked on both sides.
	/// </summary>
	public virtual void GetCurrentFragments ( int k   ){
		//--If not release the puzzle fragment
		foreach(int i in moveFragments) {
			if(k == i)
			{
				return;
			}
		}
		
		// The dragged group is lifted to one depth, five below the base.
		float positionZ = minPositionZ-5;
		Vector3 position = fragments[k].obj.transform.position;
		
		position.z = positionZ;
		fragments[k].obj.transform.position = position;
		
		moveFragments.Push(k);
		
		// Only fragments with an open link can snap, so fully spliced ones are not checked by
		// ImageStitching.
		if(!fragments[k].spliceOver){
			spliceFragments.Push(k);
		}
		
		for(int i=0 ; i < fragments[k].adjacentFragments.Length ; i++)
		{
			if(fragments[k].adjacentFragments[i].splice)
			{
				GetCurrentFragments(fragments[k].adjacentFragments[i].index);
			}
		}
	}
	
	public virtual void PutdownCurrentFragments () {
		
		//--Closer to the viewer at the end
		foreach(int i in moveFragments) {
			// Dropped fragments are placed one step beyond the smallest resting z, which is
			// otherFragments[0] after GetOtherFragments sorts it.
			float positionZ = fragments[int.Parse(otherFragments[0].ToString())].obj.transform.position.z-1;
			Vector3 position = fragments[i].obj.transform.position;
			
			position.z = positionZ;
			
			fragments[i].obj.transform.position = position;
		}
		
		//--Array empty
		if(moveFragments != null)
		{
			moveFragments.Clear();
		}
		
		if(spliceFragments != null)
		{
			spliceFragments.Clear();
		}
		
		// -1 means no drag is in progress, which stops CurrentFragmentsMove in Update.
		pictureIndex = -1;
	}
	
	public virtual void CurrentFragmentsMove () {
		//--Get mouse position
		Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Outside this world-space box the group does not move and no snap is tried.
		if(mousePosition.x > -500 && mousePosition.x < 500 && mousePosition.y < 370 && mousePosition.y > -250)
		{
			//--Set the position of the current picture
			foreach(int i in moveFragments) {
				float x = (mousePosition.x-fragments[i].mPosition.x);
				Vector3 pos = fragments[i].obj.transform.position;
				
				pos.x = x;
				
				fragments[i].obj.transform.position = pos;
				
				float y = (mousePosition.y-fragments[i].mPosition.y);
				Vector3 pos2 = fragments[i].obj.transform.position;
				
				pos2.y = y;
				
				fragments[i].obj.transform.position = pos2;
			}
			
			ImageStitching();
		}
	}

	/// <summary>
	/// For each unspliced link, the target is the neighbour's position minus the stored offset. For
	/// example, a neighbour at (250,40) with offset (100,0) gives (150,40). A fragment at (147,42)
	/// is about 3.6 away, which is under range, so the whole group shifts by (3,-2).
	/// </summary>
	public virtual void ImageStitching () {
		foreach(int i in spliceFragments) {
			for(int j=0 ; j < fragments[i].adjacentFragments.Length ; j++)
			{
				// A link already spliced moves with the group and is always in place.
				if(fragments[i].adjacentFragments[j].splice)
					continue;
				Vector3 currentPosition = fragments[i].obj.transform.position;
				Vector3 neighbourPosition = fragments[fragments[i].adjacentFragments[j].index].obj.transform.position;
				Vector3 offsetPosition = neighbourPosition - fragments[i].adjacentFragments[j].offsetPosition;
				
				//--Distance to determine whether the splicing requirements, or spliced into position
				float distance = GetDistance(currentPosition, offsetPosition);
				
				if(distance < range)
				{
					Vector3 delta = offsetPosition - currentPosition;
					
					delta.z=0;
					foreach(int k  in  moveFragments) {
						fragments[k].obj.transform.position += delta;
					}
					
					// ChangeSplice marks the new links. PutdownCurrentFragments then ends the drag
					// and clears spliceFragments, so the loop must return at once.
					ChangeSplice();
					PutdownCurrentFragments();
					
					return;
				}
			}
		}
	}
	
	/// <summary>
	/// A fragment is spliceOver when all its links are spliced, and a fragment with no links counts
	/// as done. Returns true only when all fragments are done, after starting the final tween.
	/// </summary>
	public virtual bool ChangeSpliceOver ( int index   ){
		//--Judge whether splicing
		bool isSpliceOver = true;
		for(int j=0 ; j < fragments[index].adjacentFragments.Length ; j++)
		{
			if(fragments[index].adjacentFragments[j].splice == false)
			{
				isSpliceOver = false;
				break;
			}
		}
		
		fragments[index].spliceOver = isSpliceOver;
		
		//--Judge whether all the puzzle fragments splice
		bool isAllSpliceOver = true;
		for(int j=0 ; j < fragments.Length ; j++)
		{
			if(fragments[j].spliceOver == false)
			{
				isAllSpliceOver = false;
				break;
			}
		}
		
		if(isAllSpliceOver)
		{
			// The target is captured before puzzleOverall moves, so the tween goes back to the
			// authored spot from OnEnable, at depth -35.
			Vector3 position = puzzleOverall.transform.position;
			position.z = -35;
			
			puzzleOverall.transform.position = fragments[0].obj.transform.position;
			
			//--Set the position of the picture fragments for the integrity of the child
			for(int j=0 ; j < fragments.Length ; j++)
			{
				// Parenting keeps each fragment's world position, so the assembled picture moves
				// as one object in the tween.
				fragments[j].obj.transform.parent = puzzleOverall.transform;
				float localPositionZ=0;
				Vector3 localPosition = fragments[j].obj.transform.localPosition;

				localPosition.z = localPositionZ;

				fragments[j].obj.transform.localPosition = localPosition;			
			}
			
			gameOver=true;
			// gameOver is set before the tween, which stops Update from handling more drags while
			// it plays.
			iTween.MoveTo(puzzleOverall.gameObject,iTween.Hash(
				 "position", position,
				 "time", 0.5f,
				 "OnComplete" ,"OpenMovie",
				 "onCompleteTarget" , gameObject
			));

		}
		return isAllSpliceOver;
	}
	
	public virtual void OpenMovie () {
		Destroy(puzzleOverall.gameObject);
		Destroy(puzzlePlume[0].gameObject);
		Destroy(puzzlePlume[1].gameObject);
		Movie.SetActive(true);
	}
	
	/// <summary>
	/// Right after a snap, a link within 1 unit of its stored offset is marked spliced, together
	/// with the matching reverse link on the neighbour. Marking stops as soon as ChangeSpliceOver
	/// reports the whole puzzle done.
	/// </summary>
	public virtual void ChangeSplice () {
		foreach(int i  in  spliceFragments) {
			Vector3 currentPosition = fragments[i].obj.transform.position;
			
			for(int j=0 ; j < fragments[i].adjacentFragments.Length ; j++)
			{
				Vector3 neighbourPosition = fragments[fragments[i].adjacentFragments[j].index].obj.transform.position;
				Vector3 offsetPosition = neighbourPosition - currentPosition;
				
				//--Distance to determine whether the splicing requirements, or spliced into position
				float distance = GetDistance(offsetPosition, fragments[i].adjacentFragments[j].offsetPosition);
				
				if(distance < 1)
				{
					fragments[i].adjacentFragments[j].splice = true;
					
					if(ChangeSpliceOver(i))	 return;
					
					for(int k=0 ; k < fragments[fragments[i].adjacentFragments[j].index].adjacentFragments.Length ; k++)
					{
						if(fragments[fragments[i].adjacentFragments[j].index].adjacentFragments[k].index == i)
						{
							fragments[fragments[i].adjacentFragments[j].index].adjacentFragments[k].splice = true;
							
							if(ChangeSpliceOver(fragments[i].adjacentFragments[j].index))	 return;
							
							break;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Planar distance that ignores z. For example, (0,0) and (3,4) give 5.
	/// </summary>
	public virtual float GetDistance ( Vector3 p1,   Vector3 p2  ){
		return Mathf.Sqrt((p2.x-p1.x)*(p2.x-p1.x) + (p1.y-p2.y)*(p1.y-p2.y));
	}
	public virtual void Main()
	{
		
	}



}
