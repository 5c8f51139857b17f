/*
 * Damages the player once on collision, then tells the parent to play its crush animation and
 * turns off this collider. With the horse gift, damage above 50 is cut to 70% (60 becomes 42);
 * otherwise 14 is subtracted (40 becomes 26).
 */
using UnityEngine;
 
 
public class Death : MonoBehaviour {
	public int damage;
	
	 
	void Start() {
	}
	 
	
	void OnCollisionEnter(Collision coll) {
		if(coll.transform.CompareTag("Player")) {
			if (GiftHelper.giftState == GiftHelper.GiftState.horse) {
				if (damage > 50) {
					damage = (int)(damage * 0.7f);
				} else {
					damage = damage - 14;
				}
			}
			coll.transform.GetComponent<Movement>().Health(-damage);
			transform.parent.SendMessage("AnimationCrush", false);
			collider.enabled = false;
		}
	}
}
