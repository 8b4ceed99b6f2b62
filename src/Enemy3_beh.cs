/*
 * Drives an enemy that chases Player, teleports once to a random spot, and dies from one laser
 * hit. The first UpdateMovement call starts the RandSpawn coroutine, and from then on each frame
 * eases the rigidbody velocity toward a target built from the player's position. OnTriggerEnter
 * wraps the enemy at the walls through WallCollide, or removes it and adds score when a laser
 * hits. enemySpeed is static and shared by every Enemy3_beh.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Enemy3_beh : MonoBehaviour
{
    GameObject playerReference;
    Vector3 movementVector;
    bool randSpawnStarted;
    public GameObject explosionEffect;

    public static float enemySpeed = 10;
    public virtual void ChangeSpeed(float inSpeed)
    {
        enemySpeed = inSpeed;
    }

    public virtual void Awake()
    {
        // Cached once, and RandSpawn also relies on it for the player's collider, so Player must
        // exist when this runs.
        playerReference = GameObject.Find("Player");
    }

    public virtual void Update()
    {
        // If Player is missing, UpdateMovement is skipped, so neither movement nor RandSpawn
        // starts.
        if (GameObject.Find("Player") != null)
        {
            UpdateMovement();
        }
    }

    /// <summary>
    /// Ignores collisions with the player; after 10 seconds it moves the enemy to a random spot at
    /// y = -10 within ±18, and 2 seconds later lets the two collide again.
    /// </summary>
    public virtual IEnumerator RandSpawn()
    {
        Physics.IgnoreCollision(playerReference.collider, collider);
        // WaitForSeconds counts scaled time, so while a pause holds timeScale at 0 the wait stops
        // too; if the enemy is destroyed first, the coroutine ends with it.
        yield return new WaitForSeconds(10);
        // The int overload of Random.Range leaves out its maximum, so x and z are whole numbers
        // from -18 to 17.
        transform.position = new Vector3(UnityEngine.Random.Range(-18, 18), -10, UnityEngine.Random.Range(-18, 18));
        yield return new WaitForSeconds(2);
        Physics.IgnoreCollision(playerReference.collider, collider, false);
    }

    public virtual void OnTriggerEnter(Collider collision)
    {
        switch (collision.gameObject.name)
        {
            case "Wall":
                WallCollide();
                break;
            // Unity appends "(Clone)" to instantiated objects, so this name matches spawned
            // lasers.
            case "Lazer(Clone)":
                // Enemy that jumps to a random spot; a single hit destroys it for 10
                // points.
                Destroy(gameObject);
                // Destroy is carried out at the end of the frame, so the position read here is
                // still the enemy's.
                Instantiate(explosionEffect, transform.position, Quaternion.identity);
                Lazer_beh.score += 10;
                break;
        }
    }

    public virtual void WallCollide()
    {
        Vector3 objPosition = rigidbody.position;
        // Wraps at ±19 onto the opposite edge with y reset to 0, and only the first matching axis
        // moves per contact; for example, z = -19.2 with x inside the bounds becomes z = 19.
        if (objPosition.x >= 19)
        {
            transform.position = new Vector3(-19, 0, objPosition.z);
        }
        else
        {
            if (objPosition.x <= -19)
            {
                transform.position = new Vector3(19, 0, objPosition.z);
            }
            else
            {
                if (objPosition.z >= 19)
                {
                    transform.position = new Vector3(objPosition.x, 0, -19);
                }
                else
                {
                    if (objPosition.z <= -19)
                    {
                        transform.position = new Vector3(objPosition.x, 0, 19);
                    }
                }
            }
        }
    }

    public virtual void UpdateMovement()
    {
        float playerPosX = playerReference.transform.position.x;
        float playerPosZ = playerReference.transform.position.z;
        float enemyPosX = transform.position.x;
        float enemyPosZ = transform.position.z;
        float axisCompareMax = 19;
        Vector3 targetVelocity;
        float xVal;
        float zVal;
        float policeEnemyAxisX = 0;
        float policeEnemyAxisZ = 0;
        // Uses the movementVector from the previous frame, since it is recomputed further down; on
        // the first frame it is zero, so the target starts at zero.
        targetVelocity = enemySpeed * movementVector;
        // Runs every frame, so RandSpawn is started on the first one only.
        if (!randSpawnStarted)
        {
            randSpawnStarted = true;
            StartCoroutine(RandSpawn());
        }
        //If not around player, Get enemy to player
        if (playerPosX >= 7 ||
                playerPosX <= -7 ||
                playerPosZ >= 7 ||
                playerPosZ <= -7)
        {
            // Runs when the player stands outside the central square where both |x| and |z| are
            // under 7; xVal is the absolute x gap.
            if (playerPosX < enemyPosX)
            {
                xVal = enemyPosX - playerPosX;
            }
            else
            {
                xVal = playerPosX - enemyPosX;
            }

            // A gap over 19 gives -1, reversing x, and a gap under 19 gives 1; exactly 19 keeps 0
            // and zeroes x. For example, a gap of 5 gives 1.
            if (xVal > axisCompareMax)
            {
                policeEnemyAxisX = -1;
            }
            else
            {
                if (xVal < axisCompareMax)
                {
                    policeEnemyAxisX = 1;
                }
            }

            if (playerPosZ < enemyPosZ)
            {
                zVal = enemyPosZ - playerPosZ;
            }
            else
            {
                zVal = playerPosZ - enemyPosZ;
            }

            if (zVal > axisCompareMax)
            {
                policeEnemyAxisZ = -1;
            }
            else
            {
                if (zVal < axisCompareMax)
                {
                    policeEnemyAxisZ = 1;
                }
            }

            movementVector = playerReference.transform.position - transform.position;
            movementVector.Normalize();

            targetVelocity.x = targetVelocity.x * policeEnemyAxisX;
            targetVelocity.y = 0;
            targetVelocity.z = targetVelocity.z * policeEnemyAxisZ;
            // Moves the velocity 3% of the way to the target each frame, so going from 0 toward 10
            // gives 0.3 and then 0.591.
            rigidbody.velocity = rigidbody.velocity + 0.03f * (targetVelocity - rigidbody.velocity);
        }
        else
        {
            movementVector = playerReference.transform.position - transform.position;
            movementVector.Normalize();
            // Close to the centre the enemy heads straight for the player, and y is not cleared on
            // this branch.
            rigidbody.velocity = rigidbody.velocity + 0.03f * ((movementVector * enemySpeed) - rigidbody.velocity);
        }
    }
}
