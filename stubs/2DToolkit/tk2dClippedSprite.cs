// Stand-in for 2D Toolkit's clipped sprite: nothing is drawn, the sprite keeps the part of it that shows.
using UnityEngine;

public class tk2dClippedSprite : MonoBehaviour {
	public Rect ClipRect;
}//end class tk2dClippedSprite
