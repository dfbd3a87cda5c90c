/*
 * Fills the end-of-level panel from StateManager: kills as killed/target, survival time as
 * minutes:seconds, and coins from the static score. On success it reads the first run of digits in
 * the loaded level name and moves to the next level. It wraps to 1 beyond the stored MaxLevel and
 * saves the result as progress for the current stage. Enabling the panel sets timeScale to 0,
 * freezing the game.
 */
using UnityEngine;
using System.Text.RegularExpressions; //RegEx namespace

public class FailBar : MonoBehaviour
{

    private Player player;
	private StateManager stateMan;
	public UILabel kill;
    public UILabel time;
    public UILabel coin;

    void Awake ()
    {
        player = GameObject.Find ("Player").GetComponent<Player>();
      
    }

	void Start () {
        stateMan = GameObject.Find("StateManager").GetComponent<StateManager>();
		kill.text = stateMan.zombieKilled +"/"+ stateMan.zombieToKill;
		// The cast applies before the division, so 125.7 s shows as 2:5s; seconds are not zero
		// padded.
		time.text = (int)stateMan.timeToSurvive/60 +":" + (int)stateMan.timeToSurvive%60 +"s";
        coin.text = "" + StateManager.score;
        if (player.isSuccess)
        {
         Match  matchVar = Regex.Match(Application.loadedLevelName, @"\d+");
        string value = matchVar.Value;
        int currentLevel = int.Parse(value);
            currentLevel = currentLevel + 1;
            if (currentLevel > PlayerPrefs.GetInt("MaxLevel"))
            {
                currentLevel = 1;
            }
            string stageName = PlayerPrefs.GetString("CurrentStage");
            // Progress only moves forward: from Level3 the target is 4, which is written when the
            // stored value is 4 or less and kept unchanged when it is 5 or more.
            if (PlayerPrefs.GetInt(stageName) <= currentLevel)
            {
                PlayerPrefs.SetInt(stageName, currentLevel);
            }
        }
    }

    void OnEnable ()
    {
        Time.timeScale = 0;
    }
}
