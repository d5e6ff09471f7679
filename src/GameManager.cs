/*
 * Builds the level one horizontal line at a time. Update requests the next line whenever the
 * player comes within 8 units of the generated edge. Each line fills its AreaHeight band with
 * random taps, adds a coin on even lines and sometimes a jet, or is occasionally a sliding row
 * instead. TapLineCount holds the last generated line and drives difficulty by shifting tap types,
 * shrinking tap sizes and lowering destroy counts. An Axis of 1 builds upward, and -1 mirrors
 * every height downward.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	public GameObject Tap;
	public GameObject Tap_Move;
	public GameObject Tap_Static;
	public GameObject Tap_Slide;
	public GameObject Tap_Random;
	public GameObject Coin;
	public GameObject Linetext;
	public GameObject Jet;
	private GameObject Player;

	public int AreaHeight =1;

	public int TapLineCount;
	private int AreaTileCount = 8;
	public float AreaWidth = 15f;
	private float AreaFar = 0.1f;

	public int Axis;
	public int Gold;
	// Use this for initialization
	void Start () {
	}

	private void Create_Tap_Area(int line)
	{
		// r runs from 1 to 9. r == 1 (one in nine) gives a slider row once more than two lines
		// exist, and r == 4 also adds a jet at the next line's height.
		int r = Random.Range(1,10);
		

		if(r <=1 && TapLineCount > 2)
		{
			Create_Slider(line);
		}else{

			if(r ==4)
			{
				GameObject item = Instantiate(Jet, 
				                              new Vector3(0,0,0), Quaternion.identity) as GameObject;
				item.GetComponent<Jet>().y = Random.Range((TapLineCount+1) * AreaHeight,(TapLineCount+1) * AreaHeight) * Axis;
				item.transform.parent = GameObject.FindGameObjectWithTag("Map").transform;
			}

			for(int i=0;i<AreaHeight * AreaTileCount;i++)
			{
				float x = Random.Range(-AreaWidth, AreaWidth);
				float y = Random.Range((float)(line-1) *AreaHeight,line *AreaHeight) * Axis;
				float z = Random.Range(-AreaFar, AreaFar);
				
				if(i == 1 && line %2 == 0)
				{
					Create_Coin(x,y+0.5f,z);
				}
				
				// The range slides upward with progress. For example, TapLineCount 30 gives types
				// 10 to 59, pushing picks past the static-tap threshold of 40 in Create_Tap.
				int type = Random.Range((0 + TapLineCount /3), (50 + TapLineCount /3));
				Create_Tap(type,x,y,z);
				
				TapLineCount = line;
			}
		}

		// HeightLineViewer draws only on even lines, so a height marker appears every tenth line.
		if(line % 5 == 0)
		{
			HeightLineViewer(line);
		}

	}

	private void Create_Tap(int type,float x,float y,float z)
	{
		GameObject Item = null;

		if(type <= 40)
		{
			Item = Instantiate(Tap_Static, 
			                   new Vector3(x,y,z), Quaternion.identity) as GameObject;
		}else if(type <= 42)
		{
			Item = Instantiate(Tap_Move, 
			                   new Vector3(x,y,z), Quaternion.identity) as GameObject;
		}else if(type <= 75)
		{
			Item = Instantiate(Tap, 
			                   new Vector3(x,y,z), Quaternion.identity) as GameObject;
			Item.GetComponent<Tap>().destroycount = Random.Range(4,7);
			Item.GetComponent<Tap>().tapdelaytime = 0.4f;
		}else if(type <= 77)
		{
			Item = Instantiate(Tap_Move, 
			                   new Vector3(x,y,z), Quaternion.identity) as GameObject;
		}else{
			int r = Random.Range(0,11);
			// Types above 77 lower the plain-tap odds. For example, type 130 gives rlevel 2, so r
			// in 0 to 10 makes a Tap when r ≤ 7 (8 of 11) and a Tap_Random otherwise.
			int rlevel = Mathf.FloorToInt((type-77)/25f);

			if(rlevel > 3)
			{
				rlevel =3;
			}

			if (r <= (9-rlevel)) 
			{
				Item = Instantiate(Tap, new Vector3(x, y, z), Quaternion.identity) as GameObject;
				Item.GetComponent<Tap>().destroycount = Random.Range(4-TapdcMin(),7);
				Item.GetComponent<Tap>().tapdelaytime = 0.4f;
			} else {
				Item = Instantiate(Tap_Random, 
				                   new Vector3(x,y,z), Quaternion.identity) as GameObject;
			}
		}



		Item.transform.parent = GameObject.FindGameObjectWithTag("Map").transform;
		// Size shrinks with progress and is floored at 0.15. For example, TapLineCount 50 gives
		// tsv 0.8 and a random width from 0.8 to 1.2, with height equal to width / 2.3.
		float tsv = ((1.3f - (float)TapLineCount/100));
		if(tsv < 0.15f)
		{
			tsv =0.15f;
		}
		float sv = Random.Range(tsv,tsv*1.5f);
		Item.transform.localScale = new Vector3(sv,sv/2.3f,0.35f);
	}


	private void Create_Slider(int line)
	{
		float y = (line * AreaHeight - 0.5f) * Axis;
		int way = Random.Range(0,2);
		float speed = Random.Range(0.5f,1.5f);
		int totalca = Random.Range(4,9);
		float tsv = ((1.3f - (float)TapLineCount/100));

		// Sliders are spread evenly over x from -20 to 20; totalca 4 gives st 5 and positions -15,
		// -5, 5 and 15. The whole row shares one speed and one direction.
		float st = 20f / totalca;
		float sp = -20 +st;
		
		if(tsv < 0.25f)
		{
			tsv =0.25f;
		}
		float sv = Random.Range(tsv,tsv*1.5f);	
		Vector3 s = new Vector3( sv,sv/2.3f,0.35f);
		
		for(int i=0;i < totalca;i++)
		{
			GameObject Item = Instantiate(Tap_Slide, 
			                              new Vector3(sp + (i*(st*2)), y, 0), Quaternion.identity) as GameObject;
			Item.transform.parent = GameObject.FindGameObjectWithTag("Map").transform;
			Item.GetComponent<Tap_Slide>().Speed = speed;

			Item.transform.localScale = s;
			if(way == 1)
			{
				Item.GetComponent<Tap_Slide>().Right = true;
			}
						
		}
		
		TapLineCount = line;
	}


	private void Create_Coin(float x,float y, float z)
	{
		GameObject Item = Instantiate(Coin, 
		                              new Vector3(x, y, z), Quaternion.identity) as GameObject;
		Item.transform.parent = GameObject.FindGameObjectWithTag("Map").transform;

	}

	private void HeightLineViewer(int line)
	{

		if(line%2 ==0)
		{
			GameObject Item = Instantiate (Linetext,new Vector3(0,0,0),Quaternion.identity) as GameObject;
			Item.transform.parent = GameObject.FindGameObjectWithTag("UI_HeightLine").transform;
			Item.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0,line*AreaHeight*Axis,1);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Player == null)
		{
			Player =GameObject.FindGameObjectWithTag("Player");
		}else if(!Player.GetComponent<PlayerManager>().Restart)
		{

				if(Axis == 1)
				{
					// At most one line is generated per frame, and an Axis of 0 generates none.
					if(Player.transform.position.y + 8f > TapLineCount * AreaHeight)
					{
						Create_Tap_Area(TapLineCount+1);
					}
				} else if(Axis == -1)
				{
					if(Player.transform.position.y -8f < -(TapLineCount * AreaHeight))
					{
						Create_Tap_Area(TapLineCount+1);
					}
				}

		}
	}



	/// <summary>
	/// Re-reads the stored Gold before incrementing, so the Gold field mirrors PlayerPrefs only
	/// after this call.
	/// </summary>
	public void CoinAdd()
	{
		Gold = PlayerPrefs.GetInt ("Gold") + 1;
		PlayerPrefs.SetInt ("Gold", Gold);
		GameObject.FindGameObjectWithTag("UI_Gold").GetComponent<Text> ().text = Gold + "";
	}

	public int TapdcMin()
	{
		
		// Uses integer division: 0 below 20 lines, then one more per 20 lines, capped at 3. This
		// lowers the minimum destroycount from 4 to as little as 1.
		int d =Mathf.Abs(TapLineCount)/20;
		if(d>3)
		{
			d =3;
		}
		
		return d;
	}
}
