/*
 * Turns touches on a UI image into a joystick vector and moves the child knob image to match.
 * OnPointerDown marks the first touch in PlayerPrefs and passes on to OnDrag, which stores the
 * result in the static InputVector. OnPointerUp, MakeCentre and the Escape key reset the vector
 * and the knob to zero. Update paces a timer from the forward component, and TempBool lets only
 * one CallRunSound be pending at a time.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class NewTouch : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
    Image bgImage;
    public static Image joystickImage;
    /// <summary>
    /// Static, so every instance shares it and the last writer wins. Only x and z are ever set; y
    /// stays 0.
    /// </summary>
    public static Vector3 InputVector;

    public static bool ClickingPlayerJoystick;

    public GameObject CameraObj;
    public bool TempBool;

    public static NewTouch Instance;

    void Start()
    {
        Instance = this;
        TempBool = true;
        ClickingPlayerJoystick = false;
        bgImage = GetComponent<Image>();
        // The knob must be the first child of this object.
        joystickImage = transform.GetChild(0).GetComponent<Image>();
    }

    public virtual void OnDrag(PointerEventData ped)
    {
        ClickingPlayerJoystick = true;
        Vector2 pos;
        // pos is local to the background rect, and dividing by sizeDelta turns it into fractions
        // of width and height. For example, a local x of -0.25 of the width gives (-0.25*2)+1 =
        // 0.5 on x.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(bgImage.rectTransform, ped.position, ped.pressEventCamera, out pos))
        {
            pos.x = (pos.x / bgImage.rectTransform.sizeDelta.x);
            pos.y = (pos.y / bgImage.rectTransform.sizeDelta.y);
            InputVector = new Vector3((pos.x * 2f) + 1, 0f, (pos.y * 2f) - 1);

            // Clamps the length to 1, so the knob moves at most half the background size from its
            // anchor.
            InputVector = (InputVector.magnitude > 1.0f) ? InputVector.normalized : InputVector;



            joystickImage.rectTransform.anchoredPosition = new Vector3(InputVector.x * (bgImage.rectTransform.sizeDelta.x / 2), InputVector.z * (bgImage.rectTransform.sizeDelta.y / 2));
        }
    }



    public virtual void OnPointerDown(PointerEventData ped)
    {
        if (PlayerPrefs.GetInt("FirstTimeClicked") == 0)
        {
            PlayerPrefs.SetInt("FirstTimeClicked", 1);
        }

        ClickingPlayerJoystick = true;
        OnDrag(ped);
    }

    public virtual void OnPointerUp(PointerEventData ped)
    {
        InputVector = Vector3.zero;
        joystickImage.rectTransform.anchoredPosition = Vector3.zero;
    }



    void Update()
    {

        if (InputVector.z != 0f)
        {
            if (TempBool == true)
            {
                // z above 0.5 gets the shorter wait of 0.35 seconds, and z from 0.1 to 0.5 gets
                // 0.8 seconds. A z of exactly 0.5, or of 0.1 or less, schedules nothing.
                if (InputVector.z > 0.1 && InputVector.z < 0.5F)
                {
                    Invoke("CallRunSound", 0.8F);
                    TempBool = false;
                }

                if (InputVector.z > 0.5F)
                {
                    Invoke("CallRunSound", 0.35F);
                    TempBool = false;
                }
            }
        }


        if (Input.GetKeyDown(KeyCode.Escape))
        {
            InputVector = Vector3.zero;
            joystickImage.rectTransform.anchoredPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Only reopens the gate. The next Update with a qualifying z schedules another call.
    /// </summary>
    void CallRunSound()
    {
        TempBool = true;
    }

    public void MakeCentre()
    {
        InputVector = Vector3.zero;
        joystickImage.rectTransform.anchoredPosition = Vector3.zero;
    }
}
