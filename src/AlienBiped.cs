/*
 * A ground enemy that turns toward the object tagged Player every frame, moves at it and, on level
 * 3 and up, now and then stops to throw a projectile. The shared isPaused flag stops movement:
 * Pause sets it for one second, and StopMovingForward sets it for good. Pause clears it only while
 * health is above zero, so a dead alien stays still. DoDamage takes one hit point per call, and at
 * zero it plays the death clip and calls DestroySelf two seconds later, which lowers
 * GameScript.numAliens.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AlienBiped : MonoBehaviour
{
	public Rigidbody weaponCube;
	public GameObject bloodSplatterSmall;
	public GameObject bloodSplatter;
	
	/// <summary>
	/// Holds 1 during the one-second spawn jump, and Start then sets it to 2 on any level from 1
	/// up.
	/// </summary>
	private int health = 1;
    private int speed = 5;
    private Transform player;
	private bool isPaused;
  	private Transform alienMesh;
  	private Light topLight;
  	private bool isAttacking;
  	private bool canShoot;
  	
	/// <summary>
	/// Runs as a coroutine: it plays the jump clip and holds movement for one second, then picks
	/// the clip and speed by GameScript.level. Level 2 runs at speed 10, and levels 1 and 3 and up
	/// walk at 5.
	/// </summary>
	public IEnumerator  Start (){
		player = GameObject.FindGameObjectWithTag("Player").transform;
		alienMesh = transform.Find("monsterprefab");
			
		alienMesh.animation.Play("jump");
		StartCoroutine (Pause ());
		
		yield return new WaitForSeconds(1);
		   
		if(GameScript.level == 1){
			alienMesh.animation.Play("walk");
			speed = 5;
			health = 2;
		}else if(GameScript.level == 2){
			alienMesh.animation.Play("run");
			speed = 10;
			health = 2;
		}else if(GameScript.level >= 3){
			alienMesh.animation.Play("walk");
			speed = 5;
			health = 2;
		}
	}
	
	public void  Update (){
		transform.LookAt(player);	
		// LookAt runs first, so translating along local forward moves straight at the player, at
		// speed units per second.
		if(!isPaused) transform.Translate(Vector3.forward * Time.deltaTime * speed);
		
		var pos = transform.position;
		// Height is reset each frame because LookAt tilts the alien toward the player's height and
		// the forward move would otherwise lift or sink it.
		pos.y = 0.5f;
		transform.position = pos;
		
		if(GameScript.level >= 3){
			// Roughly a 1 in 499 chance per frame while alive and not already attacking, so the rate
			// depends on frame rate.
			if(!isAttacking && health > 0 && Random.Range(1,500) == 250){
				isAttacking = true;
				StartCoroutine (Pause ());
				alienMesh.animation.Play("attack");
				canShoot = true;
			}
				
			// When the one-second attack pause ends, canShoot is cleared before spawning, so each
			// attack throws exactly one projectile.
			if(!isPaused){
				isAttacking = false;
				if(canShoot){
					canShoot = false;
			        Vector3 weaponAttack = transform.position;
			        // The projectile starts 2 units up and leaves at 50 units per second along the
			        // alien's facing.
			        weaponAttack.y = 2;
					Rigidbody aWeapon = (Rigidbody)Instantiate(weaponCube, weaponAttack, transform.rotation);
					aWeapon.velocity = transform.forward * 50;
				}
				
				alienMesh.animation.Play("walk");
			}
		}
	}
	
	public IEnumerator  Pause (){
		isPaused = true;
		yield return new WaitForSeconds(1);
		if(health > 0) isPaused = false;
	}
	
	public void  StopMovingForward ()
	{
		isPaused = true;
	}
	
	/// <summary>
	/// With two hit points, the first call drops health from 2 to 1, pauses and restores the move
	/// clip after a second. The second call drops it to 0, and the lower block then runs in the
	/// same call to play the death clip and remove the alien.
	/// </summary>
	public IEnumerator  DoDamage (){
    	if(health > 0){
			GameScript.enemiesHit++;	
    		alienMesh.animation.Play("gothit");
		
	        Vector3 pos = transform.position;
	        pos.y = pos.y + 4;
	        Instantiate(bloodSplatterSmall, pos, Quaternion.identity);
	        
	    	health --;
			StartCoroutine (Pause ());
        
			yield return new WaitForSeconds(1);
			if(GameScript.level == 1)
				alienMesh.animation.Play("walk");
			else if(GameScript.level == 2)
				alienMesh.animation.Play("run");
			else if(GameScript.level >= 3)
				alienMesh.animation.Play("walk");
		}if(health <= 0){
			StopMovingForward();
			alienMesh.animation.Play("die");
			yield return new WaitForSeconds(2);
        	DestroySelf();
		}
    }
    
    public void  DestroySelf (){
		GameScript.numAliens --;
		
        Vector3 pos = transform.position;
        pos.y = pos.y + 1;
        Instantiate(bloodSplatter, pos, Quaternion.identity);
		Destroy(transform.gameObject);
		
	}
	
    public IEnumerator  OnCollisionEnter ( Collision hit  ){
		// On contact the player loses 10 health, the blood overlay flags are set, and the alien
		// removes itself after one second without going through DestroySelf.
		if(hit.gameObject.tag == "Player"){
			alienMesh.animation.Play("attack");
			player.SendMessage("PlayGruntSound");
			GuiBloodSpatter.duration = 0;
			GameScript.showGuiBloodSplatter = true;
			GameScript.health-= 10;
			yield return new WaitForSeconds(1);
			GameScript.numAliens --;
			Destroy(gameObject);
		}
	}
}
