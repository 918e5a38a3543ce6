/*
 * Tracks an enemy's integer health, scaling its health bar and hiding it outside 1–100, lowering
 * health on contact with the tagged projectile (10) or melee object (30), and flagging death so
 * the animator plays it and the object is destroyed about thirty frames later.
 */
using UnityEngine;

public class Enemy_Health_Hit : MonoBehaviour {
	
	public Animator enemyAnim;
	
	public int health = 100;
	
	private GameObject projectile;
	private GameObject melee;
	
	public GameObject health_red;
	public GameObject health_bg;
	
	public bool dead;
	private float deadTime;

    // Use this for initialization
    void Start () {
		projectile = GameObject.FindGameObjectWithTag("Projectile"); 
		melee = GameObject.FindGameObjectWithTag("Melee");
		
	}
	
	// Update is called once per frame
	void Update () {
		// Integer math: health 55 gives 10*55/100 = 5, so the bar width changes in whole steps.
		health_red.transform.localScale = new Vector3(10 * health / 100, 1.5f, 1);
		
		
		if (health <= 0 || health > 100)
		{
			
			if(health <= 0)
			{
				dead = true; 
			}
			
			health_red.SetActive (false);
			health_bg.SetActive(false);
		}
		else
		{
			health_red.SetActive (true);
			health_bg.SetActive(true);
		}
		
		if (dead) 
		{
			deadTime += 1.0f / 30.0f;
			
			if (deadTime > 1.0f)
			{	
				Destroy(this.gameObject);
			}
			
			
		}
		
		enemyAnim.SetBool ("Dead", dead);
	}
	
	void OnCollisionEnter2D(Collision2D col)
	{
		
		if (col.gameObject == projectile)
		{
			projectile.GetComponent<ProjectileScript>().thrown = false;
			health = health - 10;
			
		}
		
		if (col.gameObject == melee)
		{
			health = health - 30;
			
		}
		
	}
}
