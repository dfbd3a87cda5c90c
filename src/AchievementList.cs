/*
 * Builds 24 achievement rows from a JSON text resource. GetAchieveList copies the resource text
 * into PlayerPrefs, and Start reads it back, parses it and clones the template item once per
 * entry. The first ten rows come from the reward_achievements array and the next fourteen from
 * time_achievements, each placed 200 units below the one before. Each row shows name, description,
 * a progress of 0 out of the stat value, and a coin count, with either the gem or the coin icon
 * hidden.
 */
using UnityEngine;
using SimpleJSON;

public class AchievementList : MonoBehaviour {
	public Transform item;
	public JSONNode achievements;
	// Use this for initialization
	void Start () {
		// This must run before the PlayerPrefs read on the next line, because it writes the key
		// that is parsed there.
		GetAchieveList();
		achievements = JSON.Parse(PlayerPrefs.GetString("AchievementList"));	
		
		for(int i = 0; i < 10; i++){
			Transform temp = Instantiate(item) as Transform;
			temp.parent = transform;
			// Row i sits 200 * i below the template: for example, i = 3 lands at the template's y
			// minus 600.
			temp.localPosition = new Vector3(item.localPosition.x, item.localPosition.y - 200 * i, item.localPosition.z);		
			temp.transform.localScale = item.localScale;
			SingleAchievItem singleAchieve = temp.GetComponent<SingleAchievItem>();
			singleAchieve.name.text = achievements["reward_achievements"][i]["name"].Value.ToString();
			singleAchieve.desc.text = achievements["reward_achievements"][i]["desc"].Value.ToString();
			singleAchieve.stat.text = "0/" + achievements["reward_achievements"][i]["stat"].Value.ToString();
			singleAchieve.coin_count.text =string.Empty + achievements["reward_achievements"][i]["coin_count"].Value.ToString();
			// An is_gem value of "0" hides the gem icon, and any other value hides the coin icon.
			if(achievements["reward_achievements"][i]["is_gem"].Value.Equals("0")){
				singleAchieve.gem.SetActive(false);
			}else{
				singleAchieve.coin.SetActive(false);
			}
		}
		
		// Indices 10 to 23 continue the same column, so each row reads time_achievements entry i -
		// 10, which covers entries 0 to 13.
		for(int i = 10; i < 24; i++){
			Transform temp = Instantiate(item) as Transform;
			temp.parent = transform;
			temp.localPosition = new Vector3(item.localPosition.x, item.localPosition.y - 200 * i, item.localPosition.z);
			temp.transform.localScale = item.localScale;
			SingleAchievItem singleAchieve = temp.GetComponent<SingleAchievItem>();
			singleAchieve.name.text = achievements["time_achievements"][i - 10]["name"].Value.ToString();
			singleAchieve.desc.text = achievements["time_achievements"][i - 10]["desc"].Value.ToString();
			singleAchieve.stat.text = "0/" + achievements["time_achievements"][i - 10]["stat"].Value.ToString();
			singleAchieve.coin_count.text =string.Empty + achievements["time_achievements"][i - 10]["coin_count"].Value.ToString();
			if(achievements["time_achievements"][i - 10]["is_gem"].Value.Equals("0")){
				singleAchieve.gem.SetActive(false);
			}else{
				singleAchieve.coin.SetActive(false);
			}
		}
		
		// The template is hidden only after cloning, because Instantiate copies its active state.
		item.gameObject.SetActive(false);
	}

	/// <summary>
	/// Loads the Achievements TextAsset from Resources and stores its text under AchievementList,
	/// overwriting any earlier value.
	/// </summary>
	public static void GetAchieveList ()
	{
		TextAsset asset = Resources.Load("Achievements") as TextAsset;

		PlayerPrefs.SetString("AchievementList", asset.text);
	}
}
