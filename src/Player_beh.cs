using UnityEngine;
using System.Collections;

[System.Serializable]
public class Player_beh : MonoBehaviour {


	
	public float playerSpeed;   //player speed	
	public GameObject laserObj;  //laser prefab	
	public float bulletFrequency;  //Bullet Frequency
	public Camera theCamera;  //main camera to translate mouse into screen space
	
	public float bulletSpeed;  //bullet speed
	public static bool gameOver;  //Check game over status
	private bool isAlive;   //Is player alive?
	private bool invinc;  //Is this character invincible - Basic pick up powerup
	private int invincTimers;  //Running Invincible countdowns
	private GameObject Enemies;  //Store enemies on screen
	private bool bullets = false;  //Is the player able to shoot?
		//For Powerup event effect: Start
		public Texture2D invincibleTexture;  //For character appearance during Invincible Powerup event
		public Texture2D norTexture;
		public static bool multib = false;  //For multibullets Powerup
		//For Powerup event effect: End
		//Game explosion effect: Start
		public GameObject explosionEffect;
		public GameObject pickUpExp;
		public GameObject dieExp;
		//Game explosion effect: Stop
		public static int lives = 5;  //Set available lives
		public static float defaultInvincibiltyTime = 8f;  //standard time player is invincible during player pick up
	public virtual void Awake(  ) //Initialize all values
	{
		isAlive = true;
		StartBullets();
		Init();
	}
	
	public virtual void Init(  )  //Perform through restarts
	{
		bulletFrequency = 0.3f;
		Enemy_beh.enemySpeed = 10;
		Enemy2_beh.enemySpeed = 10;
		multib = false;
		lives = 5;
		Lazer_beh.score = 0;
		gameOver = false;
		Time.timeScale = 1;
	}
	
	public virtual void Update(  ) //Checking player condition
	{
		if (isAlive)
    {
	    UpdateMovement(  );
	    // Restarts firing after Die has stopped it and ReSpawn has set isAlive back.
	    if (!bullets)
	    {
	      StartBullets(  );
	    }
    }
	}
	
	public virtual void StartBullets(  )  //Sets Bullets to True and Creates Bullet
	{
		// Repeats at the bulletFrequency in force when called; changing the field later has no
		// effect until StopBullets and StartBullets run again.
		InvokeRepeating("UpdateBullets", 0, bulletFrequency);
		bullets = true;
	}
	
	public virtual void StopBullets(  )  //Stops Bullets from firing (During GUI Screens)
	{
		CancelInvoke("UpdateBullets");
		bullets = false;
	}
	
	public virtual void UpdateMovement(  ) //Grabs input and moves player
	{
		// Velocity is replaced each frame rather than added to, so releasing the keys stops the
		// player at once; Y is always zero so movement stays on the floor plane.
		rigidbody.velocity = new Vector3(Input.GetAxis("Horizontal") * playerSpeed, 0, Input.GetAxis("Vertical") * playerSpeed);
	}
	
	public virtual void UpdateBullets(  ) //Controls shooting in game, with modifications for < Multibullets and < GunPowerUp
	{
		if (Input.GetMouseButton(0) || Input.GetButton("Shoot"))
		{
			GameObject thisBullet = (GameObject) Instantiate(laserObj);
			thisBullet.transform.position = transform.position;
			Physics.IgnoreCollision(thisBullet.collider, collider);
			// The camera's height is used as the depth so the mouse point lands on the play plane,
			// assuming the camera looks straight down.
			Vector3 mouse = theCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, theCamera.transform.position.y));
			Vector3 thisDir = mouse - transform.position;
			thisDir.Normalize();
			thisBullet.rigidbody.velocity = thisDir * bulletSpeed;
			float angle = 0;
			// Rotation is picked by which side of the X axis the shot goes; a shot with Z exactly
			// zero keeps angle 0, or the previous shot's angle in the extra shots.
			if (thisDir.z < 0)
			{
				angle = Vector3.Angle(thisDir, new Vector3(1, 0, 0));
			}
			else if (thisDir.z > 0)
			{
				angle = Vector3.Angle(thisDir, new Vector3(-1, 0, 0));
			}
			thisBullet.transform.Rotate(new Vector3(0, angle, 0));
			if (multib)
			{
				thisBullet = (GameObject) Instantiate(laserObj);
				thisBullet.transform.position = transform.position;
				Physics.IgnoreCollision(thisBullet.collider, collider);
				// The side shots aim 15 pixels off the cursor on both axes, so their spread in
				// degrees shrinks as the cursor moves away from the player.
				mouse = theCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x + 15, Input.mousePosition.y + 15, theCamera.transform.position.y));
				thisDir = mouse - transform.position;
				thisDir.Normalize();
				thisBullet.rigidbody.velocity = thisDir * bulletSpeed;
				if (thisDir.z < 0)
				{
					angle = Vector3.Angle(thisDir, new Vector3(1, 0, 0));
				}
				else if (thisDir.z > 0)
				{
					angle = Vector3.Angle(thisDir, new Vector3(-1, 0, 0));
				}
				thisBullet.transform.Rotate(new Vector3(0, angle, 0));
			}
			if (multib)
			{
				thisBullet = (GameObject) Instantiate(laserObj);
				thisBullet.transform.position = transform.position;
				Physics.IgnoreCollision(thisBullet.collider, collider);
				mouse = theCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x - 15, Input.mousePosition.y - 15, theCamera.transform.position.y));
				thisDir = mouse - transform.position;
				thisDir.Normalize();
				thisBullet.rigidbody.velocity = thisDir * bulletSpeed;
				if (thisDir.z < 0)
				{
					angle = Vector3.Angle(thisDir, new Vector3(1, 0, 0));
				}
				else if (thisDir.z > 0)
				{
					angle = Vector3.Angle(thisDir, new Vector3(-1, 0, 0));
				}
				thisBullet.transform.Rotate(new Vector3(0, angle, 0));
			}
		}
	}
	
	public virtual void OnTriggerEnter(Collider collision) //Watch for collision with the names of various objects in game
	{
		string name = collision.gameObject.name;
		if (name == "Enemy(Clone)")
		{  
		// if a enemy (1) is collided with, destroy it and turn on effect if invincible
			if (invinc)
			{
				Destroy(collision.gameObject);
				Instantiate(explosionEffect, transform.position, Quaternion.identity);
				Lazer_beh.score++;
				
			}
			else
			{
				UpdateLives();
			}
		}
		else if (name == "Enemy2(Clone)" || name == "Enemy3(Clone)")
		{  //enemy (2) or (3)
			// Enemy2 and Enemy3 share this branch: an invincible touch of either scores once, and
			// any other touch costs a life.
			if (invinc)
			{
				Destroy(collision.gameObject);
				Instantiate(explosionEffect, transform.position, Quaternion.identity);
				Lazer_beh.score++;
				
			}
			else
			{  //or take a life
				UpdateLives();
			}
		}
		else if (name == "Wall")
		{
			WallCollide();
		}
		else if (name == "FastGunSpeed(Clone)")
		{
			Destroy(collision.gameObject);
			Instantiate(pickUpExp, transform.position, Quaternion.identity);
			GunPowerUp();
		}
		else if (name == "SlowEnemies(Clone)")
		{
			Destroy(collision.gameObject);
			Instantiate(pickUpExp, transform.position, Quaternion.identity);
			SlowEnemies();
		}
		else if (name == "Invincibility(Clone)")
		{
			Destroy(collision.gameObject);
			Instantiate(pickUpExp, transform.position, Quaternion.identity);
			// Zero asks Invincible for defaultInvincibiltyTime, 8 seconds.
			StartCoroutine_Auto(Invincible(0));
		}
		else if (name == "Multibullets(Clone)")
		{
			Destroy(collision.gameObject);
			Instantiate(pickUpExp, transform.position, Quaternion.identity);
			Multibullets();
		}
		else
		{
		}
	}
	
	/// <summary>
	/// Each selector flashes its banner three times, 0.2s on and 0.1s off, about 0.9s in all.
	/// </summary>
	public virtual IEnumerator InText(int Selector) //Quickly bring up GUI time counter when picking up powerups - Selector chosen based on function caller
	{
		if (Selector == 1)
		{  //invincible
			int i = 0;
			while (i < 3)
			{
				ScoresLives_beh.Invincible = true;
				yield return new WaitForSeconds(0.2f);
				ScoresLives_beh.Invincible = false;
				yield return new WaitForSeconds(0.1f);
				i++;
			}
		}
		else if (Selector == 2)
		{  //gun power up
			int i = 0;
			while (i < 3)
			{
				ScoresLives_beh.GunSpeed = true;
				yield return new WaitForSeconds(0.2f);
				ScoresLives_beh.GunSpeed = false;
				yield return new WaitForSeconds(0.1f);
				i++;
			}
		}
		else if (Selector == 3)
		{  //slowing enemies
			int i = 0;
			while (i < 3)
			{
				ScoresLives_beh.EnemySlow = true;
				yield return new WaitForSeconds(0.2f);
				ScoresLives_beh.EnemySlow = false;
				yield return new WaitForSeconds(0.1f);
				i++;
			}
		}
		else if (Selector == 4)
		{  //triple shot multibullets
			int i = 0;
			while (i < 3)
			{
				ScoresLives_beh.Multibullets = true;
				yield return new WaitForSeconds(0.2f);
				ScoresLives_beh.Multibullets = false;
				yield return new WaitForSeconds(0.1f);
				i++;
			}
		}
	}

	public virtual void Multibullets(  )  //Multibullets powerup stage
	{
		if (isAlive)
		{  //set multib true, turn on countdown
			multib = true;
			StartCoroutine_Auto(InText(4));
		}
	}
	
	public virtual IEnumerator Invincible(float intime ) //Player invincible powerup
	{
		if (isAlive)
		{  //Set default time if not specified - Toggle on Invincibility and start Invincible Countdown Enumerator
			// A zero duration means the default, so a caller cannot ask for zero seconds.
			if (intime == 0)
			{
				intime = defaultInvincibiltyTime;
			}
			invinc = true;
			invincTimers++;
			StartInvincibility(  );
			StartCoroutine_Auto(InText(1));
			yield return new WaitForSeconds(intime);
			// Only the last running Invincible countdown clears invinc, so a shorter, later one
			// cannot end a longer one early.
			invincTimers--;
			if (invincTimers == 0)
			{
				invinc = false;
				StopInvincibility(  );
			}
		}
	}
	
	public virtual void StartInvincibility(  )  //Turns on invincible texture during event of powerup
	{
		renderer.material.mainTexture = invincibleTexture;
	}
	
	public virtual void StopInvincibility(  )  //Restore normal texture
	{
		renderer.material.mainTexture = norTexture;
	}
	
	public virtual void SlowEnemies(  )  //Slows speed of enemies
	{
		if (isAlive)
		{
			StartCoroutine_Auto(InText(3));
			Enemy_beh.enemySpeed -= 3;  //Slow by 3
			Enemy2_beh.enemySpeed -= 3;
			// Clamps to 4 only when both speeds are at or below 4; from 10 the steps are 7, then
			// 4, then stays 4.
			if (!(Enemy_beh.enemySpeed > 4) && !(Enemy2_beh.enemySpeed > 4))
			{
				Enemy_beh.enemySpeed = 4;  //Or not exceeding below 4
				Enemy2_beh.enemySpeed = 4;
			}
		}
	}
	
	public virtual void GunPowerUp(  )  //Increases rate of bullets from player
	{
		if (isAlive)
		{  //Stop bullet invoking, subtract by 0.07 from recurring function - up to a lowther value of 0.05 to maintain reasonable fire rate
			StartCoroutine_Auto(InText(2));
			// Firing is stopped before the frequency changes because a running InvokeRepeating
			// keeps its old rate.
			StopBullets(  );
			bulletFrequency -= 0.07f;
			// From 0.3 the intervals go 0.23, 0.16, 0.09, then 0.05 as the floor.
			if (!(bulletFrequency > 0.05f))
			{
				bulletFrequency = 0.05f;
			}
			StartBullets(  );
		}
	}
	
	public virtual void WallCollide(  )   //Checks for if the player is colliding with the walls and translates them to other side of play area
	{
		Vector3 tempPos = rigidbody.position;
		// Only one axis wraps per wall touch; X is checked first, so a corner contact wraps X
		// only.
		if (tempPos.x >= 19)
		{
			transform.position = new Vector3(-19, 0, tempPos.z);
		}
		else if (tempPos.x <= -19)
		{
			transform.position = new Vector3(19, 0, tempPos.z);
		}
		else if (tempPos.z >= 19)
		{
			transform.position = new Vector3(tempPos.x, 0, -19);
		}
		else if (tempPos.z <= -19)
		{
			transform.position = new Vector3(tempPos.x, 0, 19);
		}
	}
	
	public virtual void UpdateLives(  ) //Keeps track of lives left during collision with enemies, else call GameOver()
	{
		if (isAlive && !invinc)
		{
			// The last life ends the game straight away instead of being lost and respawned, so
			// lives shows 1 until GameOver sets 0.
			if (lives < 2)
			{
				GameOver(  );
			}
			else
			{
				lives--;
				StartCoroutine_Auto(Die());
			}
		}
	}
	
	public virtual IEnumerator Die(  ) //Performs actions for what happens when the player dies - loops for effects and respawn delay
	{
	//Death Effect:
	
		Instantiate(dieExp, transform.position, Quaternion.identity);
		// insideUnitCircle has Z = 0, so its Y is taken as Z: the respawn is within 10 units of
		// centre on the floor plane.
		Vector3 spawnPos = Random.insideUnitCircle * 10;
		spawnPos.z = spawnPos.y;
	
		//Init:
	
		isAlive = false;
		StopBullets(  );
		// Death drops every active powerup back to the values Init sets, except invincibility and
		// lives.
		bulletFrequency = 0.3f;
		Enemy_beh.enemySpeed = 10;
		Enemy2_beh.enemySpeed = 10;
		multib = false;
	
		//Death movement instance:
	
		transform.position = new Vector3(spawnPos.x, 10, spawnPos.z);
		renderer.enabled = false;
		yield return new WaitForSeconds(2);
		ReSpawn(spawnPos);
	}
	
	public virtual void ReSpawn( Vector3 spawnPos  ) //Makes player spawn at atall times (through invincible loop) with spawn effect
	{
		renderer.enabled = true;
		isAlive = true;
		transform.position = new Vector3(spawnPos.x, 0, spawnPos.z);
		// Two seconds of invincibility after respawn; Invincible runs only because isAlive was set
		// true just above.
		StartCoroutine_Auto(Invincible(2));
		StartCoroutine_Auto(SpawnFlash());
	}
	
	public virtual IEnumerator SpawnFlash(  ) //Flashes on/off during respawn
	{
		yield return new WaitForSeconds(0.1f);
		renderer.enabled = false;
		yield return new WaitForSeconds(0.1f);
		renderer.enabled = true;
		yield return new WaitForSeconds(0.1f);
		renderer.enabled = false;
		yield return new WaitForSeconds(0.1f);
		renderer.enabled = true;
		yield return new WaitForSeconds(0.1f);
		renderer.enabled = false;
		yield return new WaitForSeconds(0.1f);
		renderer.enabled = true;
	}
	
	/// <summary>
	/// Time.timeScale 0 freezes physics and WaitForSeconds, so running coroutines and invoked
	/// bullets pause until Init resets it.
	/// </summary>
	public virtual void GameOver(  ) //Based ib UpdateLives(), load game over state and GUI screen for restart/exit
	{
		lives = 0;
		gameOver = true;
		Time.timeScale = 0;
		renderer.enabled = false;
	}
	
	public virtual void Main() {}
}
