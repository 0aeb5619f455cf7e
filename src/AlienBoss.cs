/*
 * A boss that turns toward the player every frame and moves only while it is not paused and
 * GameScript.canBossMove is set, holding its height at 2.82. It has the same pause-then-shoot
 * cycle as the regular alien and launches weaponBoss from height 3. Its death sets
 * GameScript.isBossDead rather than changing the alien count.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AlienBoss : MonoBehaviour
{
	public Rigidbody weaponBoss;
	public GameObject bloodSplatterSmall;
	public GameObject bloodSplatter;
	
	private int health = 1;
    private int speed = 5;
    private Transform player;
	private bool isPaused;
  	private Transform alienMesh;
  	private bool isAttacking;
  	private bool canShoot;
  	
	public void  Start (){
		player = GameObject.FindGameObjectWithTag("Player").transform;
		alienMesh = transform.Find("CaveWorm");
			
		alienMesh.animation.Play("walk");
		// 300 hit points, and each DoDamage call removes one, whether it comes from a gun ray or a
		// Blaster trigger, so 300 hits kill it.
		health = 300;
	}
	
	public void  Update (){
		transform.LookAt(player);	
		if(!isPaused && GameScript.canBossMove) transform.Translate(Vector3.forward * Time.deltaTime * speed);
		var pos = transform.position;
		pos.y = 2.82f;
		transform.position = pos;
			
		// About a 1 in 99 chance per frame while alive, so the boss attacks far more often than
		// regular aliens.
		if(!isAttacking && health > 0 && Random.Range(1,100) == 50){
			isAttacking = true;
			StartCoroutine (Pause ());
			alienMesh.animation.Play("attack");
			canShoot = true;
		}
			
		if(!isPaused){
			isAttacking = false;
			if(canShoot){
				canShoot = false;
		        Vector3 weaponAttack = transform.position;
		        weaponAttack.y = 3;
				Rigidbody aWeapon = (Rigidbody)Instantiate(weaponBoss, weaponAttack, transform.rotation);
				aWeapon.velocity = transform.forward * 50;
			}
			
			alienMesh.animation.Play("walk");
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
	/// Each hit plays the attack clip as a reaction. On a non-fatal hit the boss pauses, and after
	/// a second it walks again only if still alive, since another hit could land while it waits.
	/// </summary>
	public IEnumerator  DoDamage (){
	    alienMesh.animation.Play("attack");      
        Vector3 pos = transform.position;
        pos.y = pos.y + 1;
        Instantiate(bloodSplatterSmall, pos, Quaternion.identity);
        
    	health --;
		
    	if(health <= 0){
			StopMovingForward();
			alienMesh.animation.Play("dead");
			// After the death clip there is a five-second wait before the boss is removed.
			yield return new WaitForSeconds(5);
        	DestroySelf();
    	}else{
			StartCoroutine (Pause ());
			yield return new WaitForSeconds(1);
        	if(health > 0) alienMesh.animation.Play("walk");
    	}
    }
    
    public void  DestroySelf (){
    	// The flag is set before the boss is destroyed. BloodSpatter reads it to stop dropping
    	// pickups.
    	GameScript.isBossDead = true;
        Vector3 pos = transform.position;
        pos.y = pos.y + 1;
        Instantiate(bloodSplatter, pos, Quaternion.identity);
		Destroy(transform.gameObject);
	}
	
    public void  OnCollisionEnter ( Collision hit  ){
		// Each contact costs the player 10 health, but the boss stays in play, unlike a regular
		// alien.
		if(hit.gameObject.tag == "Player"){
			player.SendMessage("PlayGruntSound");
			GuiBloodSpatter.duration = 0;
			GameScript.showGuiBloodSplatter = true;
			GameScript.health-= 10;
		}
	}
}
