/*
 * Hit-tests a point given in 0–1 texture coordinates. touch reads the alpha of a single pixel,
 * while touchMask reads the red channel over a 9×9 block centred on the point, both against
 * detectionThreshold.
 */
using UnityEngine;

public class TexUtils : MonoBehaviour
{
	public static float detectionThreshold = 0.01f;
	public static  bool touch(Texture2D  tex2D,Vector2 v2D)
	{
		return tex2D.GetPixel((int)(v2D.x * tex2D.width),(int)(v2D.y * tex2D.height)).a > detectionThreshold;
	}
	
	public static bool touchMask(Texture2D  tex2D, Vector2 v2D)
	{
		bool isTouch = false;
		for (int y = 0; y < 9; y++)
		{
			for (int x = 0; x < 9; x++)
			{
				isTouch = tex2D.GetPixel((int)(v2D.x * tex2D.width+x-4),(int)(v2D.y * tex2D.height+y-4)).r > detectionThreshold;
				if (isTouch) return true;
 			}
		}
		return false;
	}
}
