/*
 * Gives a block a count of lives shown by its emission colour. While tap is set, each tapdelaytime
 * seconds removes a life, and the emission fades toward that life's shade in the orange-to-yellow
 * table; at zero lives the block is destroyed. Tap_Random enables it and sets the lives and delay.
 */
using UnityEngine;

public class Tap : MonoBehaviour {

    public bool tap = false;

    public float tapdelaytime = 0.5f;

    /// <summary>
    /// Counts down only while tap is set and is never refilled in this class; once it reaches 0,
    /// tap is cleared on every frame it runs.
    /// </summary>
    public float tapcurrnt = 0.2f;


    /// <summary>
    /// Lives left, used as tapcolor[destroycount - 1], so valid values are 1 to 6; more lives show
    /// a more yellow shade.
    /// </summary>
    public int destroycount = 5;

    public float taptime;

    Color currentColor;
    //6단계
    Color[] tapcolor = new Color[6];

	// Use this for initialization
	void Start () {
        tapcolor[0] = new Color32(255, 100, 0, 255);
        tapcolor[1] = new Color32(255, 125, 0, 255);
        tapcolor[2] = new Color32(255, 150, 0, 255);
        tapcolor[3] = new Color32(255, 175, 0, 255);
        tapcolor[4] = new Color32(255, 200, 0, 255);
        tapcolor[5] = new Color32(255, 225, 0, 255);

        taptime = tapdelaytime;

        //목숨을 카운트하여 색 업데이트
        GetComponent<Renderer>().material.SetColor("_Emission", tapcolor[destroycount - 1]);

        // The emission already matches currentColor here, so no fade runs until a life is lost.
        currentColor = tapcolor[destroycount - 1];
    }
	
	// Update is called once per frame
	void Update () {
        //클릭 후 작동
        if (tap)
        {
            //시간 감소
            taptime -= Time.deltaTime;
            tapcurrnt -= Time.deltaTime;

            //시간이 초기화
            if (taptime <= 0)
            {
                taptime = tapdelaytime;
                // E.g. with 5 lives and a 0.5 s delay, 2.5 s with tap set destroys the block, and
                // each lost life moves the target one step toward orange.
                destroycount -= 1;
                //목숨이 0이면 사라짐
                if (destroycount <= 0)
                {
                    Destroy(gameObject);
                }
                else
                {
                    currentColor = tapcolor[destroycount - 1];
                }
            }

            if (tapcurrnt <= 0)
            {
                tap = false;
            }

            //진동 비슷한거
            //색이 다를 경우
            if (GetComponent<Renderer>().material.GetColor("_Emission") != currentColor)
            {
                // Each frame, the emission closes 5 × deltaTime of the remaining gap to the target
                // shade, but only while tap is set.
                GetComponent<Renderer>().material.SetColor("_Emission",
                    Color.Lerp(GetComponent<Renderer>().material.GetColor("_Emission"), currentColor, 5 * Time.deltaTime));
            }
        }

        //리지드
        if (GetComponent<Rigidbody>() != null)
        {
            // Any Rigidbody is removed on the next Update, so the block no longer moves under
            // physics.
            Destroy(GetComponent<Rigidbody>());
        }
	}
}
