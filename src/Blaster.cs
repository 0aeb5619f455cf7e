/*
 * An expanding flat disc, held 0.6 above where it spawned, that kills regular aliens at once and
 * takes one hit point from the boss on each trigger entry.
 */
using UnityEngine;

[System.Serializable]
public class Blaster : MonoBehaviour
{
	private float scaleFactor;
    private Vector3 originalPos;
 
	public Blaster() { scaleFactor = 1; }
		
	public void  Start (){
		originalPos = transform.position;
		originalPos.y = originalPos.y + 0.6f;
	}
	
	public void  Update (){
		scaleFactor += Time.deltaTime * 50;	
		// The scale starts at 1 and grows 50 per second, so it passes 100 after about 1.98
		// seconds.
		if(scaleFactor > 100) Destroy(gameObject);
		transform.localScale = new Vector3(scaleFactor, 0.1f, scaleFactor);
		transform.position = originalPos;
	}

	public void OnTriggerEnter ( Collider hit){
		GameObject hitObject = hit.gameObject;
		if(hitObject.tag == "Alien") hitObject.SendMessage("DestroySelf");
		if(hitObject.tag == "AlienBoss") hitObject.SendMessage("DoDamage");
	}
}
