/*
 * Serializable group of references to one tutorial popup's parts and label.
 */
using UnityEngine;


[System.Serializable]
public class TUTOOBJECT
{
		public GameObject					 	@object;
		public GameObject 	background;
		public GameObject face;
		public GameObject close;
		
		public UILabel text;
}
