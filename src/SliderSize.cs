/*
 * Sizes the Move pad and Jump button from a slider. Start restores the saved JoystickSize into the
 * slider, and SetSize stores a new value and applies it.
 */
using UnityEngine;

public class SliderSize : MonoBehaviour {

    public GameObject Move;
    public GameObject Jump;

    // Use this for initialization
    void Start () {
        float Size = PlayerPrefs.GetFloat("JoystickSize");

        // A stored 0 counts as unset and becomes 0.5, which maps to scale 1.
        if (Size == 0)
        {
            Size = 0.5f;
        }
        GetComponent<UnityEngine.UI.Slider>().value = Size;
    }

    public void SetSize(float m)
    {
        PlayerPrefs.SetFloat("JoystickSize", m);

        // Scale is m + 0.5, and the anchor offsets grow with it; e.g. m = 0.5 gives scale 1 and
        // offsets (25, 20) for Move and (30, 30) for Jump.
        Move.transform.GetComponent<RectTransform>().localScale = new Vector3(m+0.5f, m+0.5f, m+0.5f);
        Move.transform.GetComponent<ETCDPad>().anchorOffet = new Vector2(25 * (m + 0.5f), 20 * (m + 0.5f));
        Jump.transform.GetComponent<RectTransform>().localScale = new Vector3(m+0.5f, m+0.5f, m+0.5f);
        Jump.transform.GetComponent<ETCButton>().anchorOffet = new Vector2(30 * (m + 0.5f), 30 * (m + 0.5f));
    }
}
