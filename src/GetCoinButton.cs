/*
 * A reward button that spawns the pick popup under UI_Popup, either directly through Bounus or
 * after a Unity Ads video finishes through AdStart, then removes itself. A finished ad also stores
 * a timestamp in ADView.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class GetCoinButton : MonoBehaviour {
	public GameObject pick;
	public bool ad;
	private int i;

	void Start () {
		if(ad)
		{
			// Dividing Ticks by 10,000,000 gives whole seconds. The first three digits are dropped
			// and the rest is parsed, the same form AdStart stores. The button therefore removes
			// itself when the last finished ad was under 300 seconds ago or no ad is ready.
			string a = (System.DateTime.Now.Ticks/10000000) + "" ;
			int t = int.Parse(a.Substring(3)+"");
			
			if(PlayerPrefs.GetInt("ADView") + 300 > t  || !Advertisement.IsReady())
			{
				Destroy(gameObject);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void AdStart() {

		if (Advertisement.IsReady()) {
			ShowOptions options = new ShowOptions();
			options.pause = false;
			options.resultCallback = (ShowResult result) =>
			{
				
				if(result.ToString().Equals("Finished"))
				{
					
					GameObject item = Instantiate (pick, new Vector3 (0, 0, 0),Quaternion.identity) as GameObject ;
					item.transform.parent = GameObject.FindGameObjectWithTag("UI_Popup").transform;
					item.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0, 0, 0) ;
					item.transform.localScale = new Vector3(1,1,1);
					
					string a = (System.DateTime.Now.Ticks/10000000) + "" ;
					int t = int.Parse(a.Substring(3)+"");
					
					PlayerPrefs.SetInt("ADView",t);
					i++;
					
				}
			};
			
			Advertisement.Show (null, options);
			Destroy (gameObject);

		}
	}
	
	public void Bounus()
	{
		GameObject item = Instantiate (pick, new Vector3 (0, 0, 0),Quaternion.identity) as GameObject ;
		item.transform.parent = GameObject.FindGameObjectWithTag("UI_Popup").transform;
		item.GetComponent<RectTransform> ().anchoredPosition3D = new Vector3 (0, 0, 0) ;
		item.transform.localScale = new Vector3(1,1,1);
		
		Destroy (gameObject);
	}
}
