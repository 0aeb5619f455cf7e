using UnityEngine;

/// <summary>
/// Touch pad on a GUITexture. While a touch that began on the pad is held, position is its offset
/// from the pad's centre scaled to -1..1 on each axis; it goes back to zero when the touch ends.
/// </summary>
public class Joystick : MonoBehaviour
{
	public Vector2 position;
	
	GUITexture gui;
	Vector2 guiCenter;
	Boundary guiBoundary = new Boundary();
	int lastFingerId = -1;
	
	void Start ()
	{
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		Rect rect = gui.GetScreenRect();
		guiCenter = new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2);
		// The offset is kept within half the pad's size, which maps to -1 and 1.
		guiBoundary.min = new Vector2(-rect.width / 2, -rect.height / 2);
		guiBoundary.max = new Vector2(rect.width / 2, rect.height / 2);
	}
	
	void Update ()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began && gui.HitTest(touch.position))
				lastFingerId = touch.fingerId;
			if (touch.fingerId != lastFingerId)
				continue;
			
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				lastFingerId = -1;
				position = Vector2.zero;
			}
			else
			{
				float x = Mathf.Clamp(touch.position.x - guiCenter.x, guiBoundary.min.x, guiBoundary.max.x);
				float y = Mathf.Clamp(touch.position.y - guiCenter.y, guiBoundary.min.y, guiBoundary.max.y);
				position = new Vector2(x / guiBoundary.max.x, y / guiBoundary.max.y);
			}
		}
	}
}
