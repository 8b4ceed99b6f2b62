/*
 * Drives the basic enemy: it chases Player and is removed by a single laser hit for 1 point. While
 * Player exists, Update calls UpdateMovement each frame, which eases the rigidbody velocity toward
 * a target derived from the player's position. OnTriggerEnter wraps the enemy at walls through
 * WallCollide or destroys it on a laser hit. enemySpeed is static, so ChangeSpeed on one instance
 * applies to all of them.
 */
using System;
using UnityEngine;

[Serializable]
public class Enemy_beh : MonoBehaviour
{
    GameObject playerReference;
    Vector3 movementVector;
    public GameObject explosionEffect;

    public static float enemySpeed = 10;
    public virtual void ChangeSpeed(float inSpeed)
    {
        enemySpeed = inSpeed;
    }

    public virtual void Awake()
    {
        // Looked up once, and UpdateMovement relies on it, so Player must be in the scene when
        // Awake runs.
        playerReference = GameObject.Find("Player");
    }

    public virtual void Update()
    {
        // A fresh lookup each frame, so movement stops being driven once Player is destroyed.
        if (GameObject.Find("Player") != null)
        {
            UpdateMovement();
        }
    }

    public virtual void OnTriggerEnter(Collider collision)
    {
        switch (collision.gameObject.name)
        {
            case "Wall":
                WallCollide();
                break;
            // "(Clone)" is the suffix Unity gives to instantiated copies, so this catches fired
            // lasers.
            case "Lazer(Clone)":
                Destroy(gameObject);
                // Destroy is deferred to the end of the frame, so transform.position still holds
                // the enemy's position here.
                Instantiate(explosionEffect, transform.position, Quaternion.identity);
                Lazer_beh.score++;
                break;
        }
    }

    public virtual void WallCollide()
    {
        Vector3 objPosition = rigidbody.position;
        // Teleports to the opposite edge at ±19 and sets y to 0, testing x before z so only one
        // axis wraps per contact; for example, x = -19.5 becomes 19.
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
        float xVal;
        float zVal;
        float policeEnemyAxisX = 0;
        float policeEnemyAxisZ = 0;
        // Uses the movementVector left from the previous frame, which is zero on the first frame.
        Vector3 targetVelocity = enemySpeed * movementVector;
        //If not around player, Get enemy to player
        if (playerPosX >= 7 ||
                playerPosX <= -7 ||
                playerPosZ >= 7 ||
                playerPosZ <= -7)
        {
            // Taken only when the player is outside the square |x| < 7, |z| < 7; xVal becomes the
            // absolute x distance.
            if (playerPosX < enemyPosX)
            {
                xVal = enemyPosX - playerPosX;
            }
            else
            {
                xVal = playerPosX - enemyPosX;
            }

            // A distance over 19 flips the x velocity, under 19 keeps it, and exactly 19 leaves 0;
            // for example, a distance of 25 gives -1.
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
            // Eases 3% toward the target each frame, for example 0 → 0.3 → 0.591 toward a target
            // of 10.
            rigidbody.velocity = rigidbody.velocity + 0.03f * (targetVelocity - rigidbody.velocity);
        }
        else
        {
            movementVector = playerReference.transform.position - transform.position;
            movementVector.Normalize();
            // Near the centre it aims directly at the player at enemySpeed, and y is left
            // unzeroed.
            rigidbody.velocity = rigidbody.velocity + 0.03f * ((movementVector * enemySpeed) - rigidbody.velocity);
        }
    }
}
