/*
 * Two on-screen joysticks drag a knob inside this control's rect and publish its offset from rest
 * in the static Xvalue and Yvalue, which other code can read without a reference. The camera stick
 * follows only the touch that pressed it, matched by finger id, and scales its output by 1.6. The
 * character stick follows the mouse while a press that began on it is held, and scales by 100.
 * Both ease the knob toward the pointer, clamp it to the rect and zero the output on release.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class JoystickForCamControl : MonoBehaviour , IPointerDownHandler
{
		
	public GameObject button;
	Vector2 initPos;
	public bool active;
	// The finger whose touch began on this control; only that touch drags or releases it.
	int fingerId;
	public static float Xvalue, Yvalue;

	void Start ()
	{
		active = false;
		initPos = button.transform.localPosition;
	}
	public virtual void OnPointerDown(PointerEventData ped)
	{
		active = true;
		// For touches, the event system's pointerId equals Touch.fingerId, which is how Update
		// picks out the pressing finger among all touches.
		fingerId = ped.pointerId;
	}
	void Update ()
	{
		if (Input.touchCount > 0) {

			for (int i = 0; i < Input.touchCount; i++) {

				Touch touch = Input.GetTouch (i);
	
				if (touch.phase == TouchPhase.Moved && active && touch.fingerId == fingerId) {
					Vector3 touchPosition = Input.GetTouch (i).position;
						
					// Lerp clamps t to 1. With t = deltaTime * 50 the knob snaps to the finger at
					// 20 fps or slower, and at 60 fps it covers about 83% of the gap each frame.
					Vector3 lerpedPos = Vector2.Lerp (button.transform.position, touchPosition, Time.deltaTime * 50);

					lerpedPos = transform.InverseTransformPoint (lerpedPos);
					lerpedPos.x = Mathf.Clamp (lerpedPos.x, GetComponent<RectTransform> ().rect.min.x, GetComponent<RectTransform> ().rect.max.x);
					lerpedPos.y = Mathf.Clamp (lerpedPos.y, GetComponent<RectTransform> ().rect.min.y, GetComponent<RectTransform> ().rect.max.y);
					button.transform.localPosition = lerpedPos;
						
					// Offset from rest divided by the rect's max edge, times 1.6. With rest at the
					// center and rect.max.x = 100, a knob at x = 50 gives 0.8 and the right edge
					// gives 1.6.
					Xvalue = (button.transform.localPosition.x - initPos.x) / GetComponent<RectTransform> ().rect.max.x * 1.6f;
					Yvalue = (button.transform.localPosition.y - initPos.y) / GetComponent<RectTransform> ().rect.max.y * 1.6f;
				}
				// The dragging touch ending releases the stick, puts the knob back at rest and zeroes
				// the output.
				if (touch.phase == TouchPhase.Ended && touch.fingerId == fingerId) {
					active = false;
					button.transform.localPosition = initPos;
						
					Xvalue = 0;
					Yvalue = 0;
						
				}
	

	
			}
		}						
	}
}

/// <summary>
/// Character joystick: reads the mouse, which also follows the first touch on mobile, while a
/// press that began on this control is held.
/// </summary>
public class JoystickForCharControl : MonoBehaviour , IPointerDownHandler , IPointerUpHandler
{
		
	public GameObject button;
	Vector2 initPos;
	public bool active;
    public static bool ClickingPlayerMovement;
    public static float Xvalue, Yvalue;

	void Start ()
	{
		active = false;
		initPos = button.transform.localPosition;
        ClickingPlayerMovement = false;
    }
	public void OnPointerDown(PointerEventData eventData)
	{
		active = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
		active = false;
    }
    void Update ()
	{
	
		if (Input.GetMouseButton (0) && active) {
			
			Vector3 touchPosition = Input.mousePosition;
		
			Vector3 lerpedPos = Vector2.Lerp (button.transform.position, touchPosition, Time.deltaTime * 50);
			
			lerpedPos = transform.InverseTransformPoint (lerpedPos);
			lerpedPos.x = Mathf.Clamp (lerpedPos.x, GetComponent<RectTransform> ().rect.min.x, GetComponent<RectTransform> ().rect.max.x);
			lerpedPos.y = Mathf.Clamp (lerpedPos.y, GetComponent<RectTransform> ().rect.min.y, GetComponent<RectTransform> ().rect.max.y);
			button.transform.localPosition = lerpedPos;
			
			Xvalue = (button.transform.localPosition.x - initPos.x) / GetComponent<RectTransform> ().rect.max.x *100 ;
			Yvalue = (button.transform.localPosition.y - initPos.y) / GetComponent<RectTransform> ().rect.max.y *100;	
		} else {
			// On release the knob eases back to rest rather than jumping, while the output drops
			// to 0 at once.
			button.transform.localPosition = Vector2.Lerp (button.transform.localPosition, initPos, Time.deltaTime * 50);
			
			Xvalue = 0;
			Yvalue = 0;
        }
		
	}
}
