/*
 * Every 0.2 s, shows the player's grenade count on five HUD sprites: the first grenadeCount are
 * opaque and the rest are at alpha 100 of 255. With 2 grenades, sprites 0 and 1 are full and 2 to
 * 4 are dimmed. The array needs at least five entries.
 */
using UnityEngine;

public class GrenadeHolder : MonoBehaviour {

	private Player player;
    private int grenadeCount;
    public UISprite[] grenadeSprite;

	void Start () {
        player = GameObject.Find("Player").GetComponent<Player>();
        InvokeRepeating("GrenadeLayer", 0.2f, 0.2f);
	}

    private void GrenadeLayer()
    {
            for (int i = 0; i < 5; i++)
            {
                if (i < player.grenadeCount)
                {
                    grenadeSprite[i].color = new Color32(255,255,255,255);
                }
                else
                {
                    grenadeSprite[i].color = new Color32(255,255,255,100);
                }
            }
        
    }
}
