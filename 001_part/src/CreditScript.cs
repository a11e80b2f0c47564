/*
 * Scrolls localized credits with a fixed pool of rows. Start turns the message ids into strings
 * and fills the first 16 rows. Update moves every row up, and each row that passes y 1100 takes
 * the next entry and drops back to y 300. After all 49 entries are placed and every row is above
 * 1100, MainMenu loads. Awake spawns the menu music unless a MenuMusic object exists.
 */
using System;
using UnityEngine;

	[System.Serializable]
	public class Credits
	{
		public GameObject credit;
		public UILabel name;
		public UILabel post;
	}


[System.Serializable]
   public class CreditScript : MonoBehaviour
    {
        public LocalizationDBLoader lDB;

	public Credits[] credits;
		/// <summary>
		/// numberCredits matches the 49 entries in nameIds and postIds; Start fills numberInPage
		/// rows, so credits needs at least 16 elements.
		/// </summary>
		private int numberCredits = 49; 
		private int numberInPage = 16;
		
		private string[] nameTexts; 
		private string[] postTexts;
		
		/// <summary>
		/// An id of 1 marks an entry with no name; Start turns it into an empty string.
		/// </summary>
		private int[] nameIds = 
		{
			1, 718, 720, 722, 724, 726, 728,
			729, 730, 732, 734, 736, 738, 740, 741, 742,
			743, 744, 745, 746, 747, 748, 749, 750, 1,
			753, 755, 757, 758, 760, 761, 762, 763, 764,
			765, 1, 768, 770, 772, 774, 776, 778,
			780, 782, 784, 786, 788, 789, 790
		}; 
		
		private int[] postIds = 
		{
			716, 717, 719, 721, 723, 725, 727,
			727, 727, 731, 733, 735, 737, 739,
			739, 739, 739, 739, 739, 739, 739, 739, 739,
			739, 751, 752, 754, 756, 756, 759, 759,
			759, 759, 759, 759, 766, 767, 769, 771, 773,
			775, 777, 779, 781, 783, 785, 787, 787, 787
		}; 

		/// <summary>
		/// speed is in local units per second; a recycled row climbs from y 300 to 1100, 800 units,
		/// in about 13.3 s.
		/// </summary>
		private float speed = 60;
		public int index;
		/// <summary>
		/// time counts Update calls, not seconds; scrolling starts once it exceeds 60, on the 62nd
		/// Update.
		/// </summary>
		private int time;
		
		
	   public GameObject music;
  
	   public virtual void Awake()
		{
		
		GameObject background = GameObject.FindGameObjectWithTag("MenuMusic");
		// Returning here when a MenuMusic object exists keeps this from creating a second one.
		if(background) return;
  		background = (GameObject) Instantiate(this.music);
	              background.tag = "MenuMusic";
		  }
		  
	    
        public virtual void Start()
        {
          LocCtrl.i.LoadDB();

           index = numberInPage;
           time = 0;

		
			nameTexts = new string[nameIds.Length];
			postTexts = new string[nameIds.Length];
			
			for (int i = 0; i < nameIds.Length; i++)
			{
				nameTexts[i] = nameIds[i] != 1 ? LocCtrl.i.db.GetMessage(nameIds[i]) : string.Empty;
				// A post equal to the previous entry's is blanked: ids 727, 727, 727 at entries 6
				// to 8 show text only at entry 6.
				postTexts[i] = i > 0 && postIds[i] == postIds[i - 1] ? string.Empty : LocCtrl.i.db.GetMessage(postIds[i]);
			}
			
			for (int i = index - numberInPage; i < index; i++)
			{
			 
			 // Rows with an empty name go to x 250 and are scaled 1.5 on x and y; the others sit
			 // at x 0 with scale 1.
			 credits[i].credit.transform.localPosition = new Vector3(nameTexts[i] == string.Empty ? 250 : 0, credits[i].credit.transform.localPosition.y, credits[i].credit.transform.localPosition.z);

                        credits[i].credit.transform.localScale = new Vector3(nameTexts[i] == string.Empty ? 1.5f : 1, credits[i].credit.transform.localScale.y, credits[i].credit.transform.localScale.z);

                        credits[i].credit.transform.localScale = new Vector3(credits[i].credit.transform.localScale.x, nameTexts[i] == string.Empty ? 1.5f : 1, credits[i].credit.transform.localScale.z);
			 credits[i].name.text=nameTexts[i];
                        credits[i].post.text=postTexts[i] ;
			  }
            
        }

        public virtual void Update()
        {
        
		if(time > 60) 
		{
			if(index < numberCredits)
			{
			
				for(int i = 0; i < credits.Length; i++)
				{
				 
				   credits[i].credit.transform.localPosition = new Vector3(credits[i].credit.transform.localPosition.x, credits[i].credit.transform.localPosition.y + Time.deltaTime * speed, credits[i].credit.transform.localPosition.z);
				   
					// A row at or above 1100 takes the entry at index, index advances, and the row
					// restarts at y 300; its x and scale follow the same empty-name rule as Start.
					if(credits[i].credit.transform.localPosition.y >= 1100) 
					{
					
										
					credits[i].credit.transform.localPosition = new Vector3(nameTexts[index] == string.Empty ? 250 : 0, credits[i].credit.transform.localPosition.y, credits[i].credit.transform.localPosition.z);

                                      	credits[i].credit.transform.localScale = new Vector3(nameTexts[index] == string.Empty ? 1.5f : 1, credits[i].credit.transform.localScale.y, credits[i].credit.transform.localScale.z);

                                      	credits[i].credit.transform.localScale = new Vector3(credits[i].credit.transform.localScale.x, nameTexts[index] == string.Empty ? 1.5f : 1, credits[i].credit.transform.localScale.z);

				     	credits[i].name.text=nameTexts[index];
                                     	credits[i].post.text=postTexts[index] ;
						index++;
						credits[i].credit.transform.localPosition = new Vector3(credits[i].credit.transform.localPosition.x, 300, credits[i].credit.transform.localPosition.z);	
					}
					
				}
			} 
			
			else 
			{
				for(int i = 0; i < credits.Length; i++)
				{
					// Once index reaches numberCredits, rows keep moving until none is below 1100;
					// then assets are unloaded, MainMenu is loaded and the method returns.
					bool isAllCreditsOffView = true;
					for(int j = 0; j < credits.Length; j++)
					if(credits[j].credit.transform.localPosition.y < 1100)
					{
						isAllCreditsOffView = false;
						break;
					}
					
					if(isAllCreditsOffView)
					{
			        
					        Resources.UnloadUnusedAssets();
						Application.LoadLevel("MainMenu");
						return;
					}
					
					
					credits[i].credit.transform.localPosition = new Vector3(credits[i].credit.transform.localPosition.x, credits[i].credit.transform.localPosition.y + Time.deltaTime * speed, credits[i].credit.transform.localPosition.z);
				}
			}	
			
		}
		else time++;
		
        }
    }
