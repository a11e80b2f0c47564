/*
 * Plays a two-phase loading overlay. First the load object's rotation y is raised each frame until
 * it reaches 0. Then 100 frames are counted, after which the overlay is hidden, the ScreenNGUI
 * object is shown again and the static loadingOver flag is set. InitData must run at the start of
 * each load: it finds and hides ScreenNGUI, sets y to -0.6 and resets the phase. Start only
 * registers the static main instance.
 */
using UnityEngine;

[System.Serializable]
public class LoadingScreen : MonoBehaviour
{
        public GameObject load;
		public GameObject loadBack;

		public GameObject InGameBorder;

        //PRIVATE VARIABLES
        [System.NonSerialized] public static float loadSpeed;
        
        private GameObject nugi;
        
        [System.NonSerialized] public static LoadingScreen main;
        /// <summary>
        /// The phase counter: -1 means the rotation phase; 0 or more counts frames since the
        /// rotation ended.
        /// </summary>
        private int time;

        /// <summary>
        /// Set true after the 100-frame wait and used by other code to tell that loading is
        /// finished; InitData clears it.
        /// </summary>
        [System.NonSerialized] public static bool loadingOver;
        
        public LoadingScreen() {}
        
        public virtual void Start()
        {
                main = this;
                time = -1;
        }
        
        public virtual void InitData()
        {
                loadingOver = false;
                // Each load starts again with the rotation phase.
                time = -1;
                nugi = GameObject.Find("ScreenNGUI");
                nugi.SetActive(false);
                Quaternion loadRotation = load.transform.rotation;
                // The quaternion's y component is written directly. It rises from -0.6 at 0.2 per
                // second, so the rotation phase lasts about 3 seconds.
                loadRotation.y = -0.6f;
                load.transform.rotation = loadRotation;
                load.SetActive(true);
  				loadBack.SetActive(true);
                loadSpeed = 0.2f;
        }
        
        public virtual void Update()
        {
            if(time < 0 && !loadingOver)
            {
                    float loadingSpeed = Time.deltaTime * loadSpeed;
                    // When the next step would pass 0, y is clamped to 0, the object is moved to a
                    // fixed position and frame counting starts.
                    if(load.transform.rotation.y + loadingSpeed > 0)
                    {
                            load.transform.localPosition = new Vector3(-253, 44, -99);
                            Quaternion endRotation = load.transform.rotation;
                            endRotation.y = 0;
                            load.transform.rotation = endRotation;
                            time = 0;
                    } else {
                    Quaternion stepRotation = load.transform.rotation;
                    stepRotation.y += loadingSpeed;
                    load.transform.rotation = stepRotation;
                    }
            }
            if(time >= 0)
            {
                    time += 1;
                    // The equality test fires once. time keeps incrementing afterwards, but the
                    // hide step never repeats.
                    if(time == 100)//100 == frames
                    {
                            //block loadLevel if this screen is already loaded
                        loadingOver = true;
                            nugi.SetActive(true);
                            load.SetActive(false);
                            loadBack.SetActive(false);
						// Integer maths compares the aspect ratio with 4:3. At 1920x1080,
						// 1920*768/1080 = 1365, which is more than 1024, so the border is hidden.
						// At 1024x768 the result is exactly 1024 and the border stays.
						if(Screen.width*768/Screen.height > 1024 && this.InGameBorder != null)this.InGameBorder.SetActive(false);
                    }
            }
        }
}
