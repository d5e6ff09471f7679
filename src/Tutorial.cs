/*
 * Moves a trigger through a fixed series of checkpoints that teach the player the controls. Three
 * seconds after load it jumps to its first spot; each time the Player tag enters it, count
 * advances, the current instruction text is replaced by a new Text object carrying English and
 * Korean strings, and the trigger moves to the next spot. After the ninth entry it stays put and
 * the Main scene loads five seconds later.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {
	
	/// <summary>
	/// Countdown checked in Update: 3 s before the first checkpoint appears, then reset to 5 s at
	/// the last step.
	/// </summary>
	private float time = 3f;
	/// <summary>
	/// Step number from 1 to 10; each trigger entry handles the current step and increments it, so
	/// steps run strictly in order.
	/// </summary>
	private int count = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		time -= Time.deltaTime;
		// time keeps falling below zero, so these checks repeat every frame once it expires; steps
		// 2 to 9 do nothing here.
		if(time <= 0f){
			if(count == 1){
				// Until then the trigger stays where it was placed in the scene.
				transform.position = new Vector3(-8.5f, 1f, 0);
			}else if (count == 10){
				// Reached only after the ninth entry reset time to 5, giving the final text five
				// seconds on screen.
				Application.LoadLevel("Main");
			}
		}
	}

	void OnTriggerEnter(Collider coll){
		// Other colliders are ignored; once count reaches 10 no branch matches, so further entries
		// have no effect.
		if(coll.tag.Equals("Player")){
			if(count == 1){
				count++;
				// Removes the object currently tagged T_Text before spawning the next instruction.
				Destroy(GameObject.FindGameObjectWithTag("T_Text"));
				// Loads the asset named Text from a Resources folder and places it under the
				// UI_Wall object, so the scale and position set next are relative to that parent.
				GameObject obj = Instantiate(Resources.Load("Text"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				obj.transform.parent = GameObject.FindGameObjectWithTag("UI_Wall").transform;
				obj.GetComponent<RectTransform>().localScale = new Vector3(0.18f, 0.18f, 0.18f);
				obj.GetComponent<RectTransform>().localPosition = new Vector3(0, 175f, 0f);
				// Both language strings go to the Lang component on the new text.
				obj.GetComponent<Lang>().Text = "Move to Right";
				obj.GetComponent<Lang>().Text_Kor = "오른쪽으로 이동하세요";
				// Next checkpoint, where the player must go to advance to step 3.
				transform.position = new Vector3(-3, 1f, 0);
			}else if(count == 2){
				count++;
				Destroy(GameObject.FindGameObjectWithTag("T_Text"));
				GameObject obj = Instantiate(Resources.Load("Text"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				obj.transform.parent = GameObject.FindGameObjectWithTag("UI_Wall").transform;
				obj.GetComponent<RectTransform>().localScale = new Vector3(0.18f, 0.18f, 0.18f);
				obj.GetComponent<RectTransform>().localPosition = new Vector3(0, 175f, 0f);
				obj.GetComponent<Lang>().Text = "Can rise by jump";
				obj.GetComponent<Lang>().Text_Kor = "점프로 올라갈 수 있어요";
				transform.position = new Vector3(-0.5f, 1f, 0);
			}else if(count == 3){
				count++;
				Destroy(GameObject.FindGameObjectWithTag("T_Text"));
				GameObject obj = Instantiate(Resources.Load("Text"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				obj.transform.parent = GameObject.FindGameObjectWithTag("UI_Wall").transform;
				obj.GetComponent<RectTransform>().localScale = new Vector3(0.18f, 0.18f, 0.18f);
				obj.GetComponent<RectTransform>().localPosition = new Vector3(0, 175f, 0f);
				obj.GetComponent<Lang>().Text = "Can rise by Double jump";
				obj.GetComponent<Lang>().Text_Kor = "두번눌러 2단점프가 가능합니다";
				transform.position = new Vector3(1.2f, 3f, 0);
			}else if(count == 4){
				count++;
				Destroy(GameObject.FindGameObjectWithTag("T_Text"));
				GameObject obj = Instantiate(Resources.Load("Text"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				obj.transform.parent = GameObject.FindGameObjectWithTag("UI_Wall").transform;
				obj.GetComponent<RectTransform>().localScale = new Vector3(0.18f, 0.18f, 0.18f);
				obj.GetComponent<RectTransform>().localPosition = new Vector3(0, 175f, 0f);
				obj.GetComponent<Lang>().Text = "Can jump sticking in wall";
				obj.GetComponent<Lang>().Text_Kor = "벽에 붙어서 점프도 가능합니다";
				transform.position = new Vector3(2.85f, 5f, 0f);
			}else if(count == 5){
				count++;
				Destroy(GameObject.FindGameObjectWithTag("T_Text"));
				GameObject obj = Instantiate(Resources.Load("Text"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				obj.transform.parent = GameObject.FindGameObjectWithTag("UI_Wall").transform;
				obj.GetComponent<RectTransform>().localScale = new Vector3(0.18f, 0.18f, 0.18f);
				obj.GetComponent<RectTransform>().localPosition = new Vector3(0, 175f, 0f);
				obj.GetComponent<Lang>().Text = "rise on block, block is destroyed";
				obj.GetComponent<Lang>().Text_Kor = "노란블럭은 올라서 있으면 없어집니다";
				transform.position = new Vector3(5f, 3f, 0f);
			}else if(count == 6){
				count++;
				Destroy(GameObject.FindGameObjectWithTag("T_Text"));
				GameObject obj = Instantiate(Resources.Load("Text"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				obj.transform.parent = GameObject.FindGameObjectWithTag("UI_Wall").transform;
				obj.GetComponent<RectTransform>().localScale = new Vector3(0.18f, 0.18f, 0.18f);
				obj.GetComponent<RectTransform>().localPosition = new Vector3(0, 175f, 0f);
				obj.GetComponent<Lang>().Text = "Blue block is weightlessness";
				obj.GetComponent<Lang>().Text_Kor = "파란블럭은 무중력입니다";
				transform.position = new Vector3(7f, 0f, 0f);
			}else if(count == 7){
				count++;
				Destroy(GameObject.FindGameObjectWithTag("T_Text"));
				GameObject obj = Instantiate(Resources.Load("Text"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				obj.transform.parent = GameObject.FindGameObjectWithTag("UI_Wall").transform;
				obj.GetComponent<RectTransform>().localScale = new Vector3(0.18f, 0.18f, 0.18f);
				obj.GetComponent<RectTransform>().localPosition = new Vector3(0, 175f, 0f);
				obj.GetComponent<Lang>().Text = "Violet block moves to right and left";
				obj.GetComponent<Lang>().Text_Kor = "보라색블럭은 좌우로 이동합니다";
				transform.position = new Vector3(16.5f, 0f, 0f);
			}else if(count == 8){
				count++;
				Destroy(GameObject.FindGameObjectWithTag("T_Text"));
				GameObject obj = Instantiate(Resources.Load("Text"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				obj.transform.parent = GameObject.FindGameObjectWithTag("UI_Wall").transform;
				obj.GetComponent<RectTransform>().localScale = new Vector3(0.18f, 0.18f, 0.18f);
				obj.GetComponent<RectTransform>().localPosition = new Vector3(0, 175f, 0f);
				obj.GetComponent<Lang>().Text = "Now, you go up block";
				obj.GetComponent<Lang>().Text_Kor = "이제 블럭을 밟고 올라가보세요!";
				transform.position = new Vector3(10f, 3.5f, 0f);
			}else if(count == 9){
				// Restarts the countdown so Update loads Main five seconds after this entry.
				time = 5f;
				count++;
				Destroy(GameObject.FindGameObjectWithTag("T_Text"));
				GameObject obj = Instantiate(Resources.Load("Text"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				obj.transform.parent = GameObject.FindGameObjectWithTag("UI_Wall").transform;
				obj.GetComponent<RectTransform>().localScale = new Vector3(0.18f, 0.18f, 0.18f);
				obj.GetComponent<RectTransform>().localPosition = new Vector3(0, 175f, 0f);
				// No new position is set, so the trigger stays here while the scene change waits.
				obj.GetComponent<Lang>().Text = "Turorial ended";
				obj.GetComponent<Lang>().Text_Kor = "튜토리얼이 끝났습니다";
			}
		}
	}
}
