/*
 * Drives an enemy that chases the object named Player and needs two laser hits to die. Update
 * looks the player up by name each frame and, while it exists, UpdateMovement eases the rigidbody
 * velocity toward a target. OnTriggerEnter sends wall contacts to WallCollide, which wraps the
 * enemy to the opposite edge, and laser contacts to the damage count. enemySpeed is static, so
 * ChangeSpeed on any instance changes the speed of every Enemy2_beh.
 */
using System;
using UnityEngine;

[Serializable]
public class Enemy2_beh : MonoBehaviour
{
    int maxDamage = 1;
    int currentDamage;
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
        // Cached once here and read by UpdateMovement, while Update finds Player again each frame
        // only to decide whether to move at all.
        playerReference = GameObject.Find("Player");
    }

    public virtual void Update()
    {
        // If Player is gone, no velocity is set this frame and the rigidbody's velocity is left as
        // it was.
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
            // Unity appends "(Clone)" to the names of instantiated objects, so this matches
            // spawned lasers.
            case "Lazer(Clone)":

                // currentDamage starts at 0, so with maxDamage 1 the first hit turns the enemy red
                // and raises the count to 1, and the second hit destroys it for 5 points.
                if (currentDamage == maxDamage)
                {
                    Destroy(gameObject);
                    // Destroy takes effect at the end of the frame, so transform.position is still
                    // valid for placing the explosion.
                    Instantiate(explosionEffect, transform.position, Quaternion.identity);
                    Lazer_beh.score += 5;
                }
                else
                {
                    renderer.material.color = Color.red;
                    currentDamage++;
                }

                break;
        }
    }

    public virtual void WallCollide()
    {
        Vector3 objPosition = rigidbody.position;
        // Wraps at ±19 with y forced to 0, and only the first matching axis moves per contact; for
        // example, x = 19.4 becomes x = -19 and z is kept.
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
        // Built from last frame's movementVector, because movementVector is refreshed only further
        // down; on the very first frame it is still zero.
        targetVelocity = enemySpeed * movementVector;
        //If not around player, Get enemy to player
        if (playerPosX >= 7 ||
                playerPosX <= -7 ||
                playerPosZ >= 7 ||
                playerPosZ <= -7)
        {
            // Reached when the player is outside the square where both |x| and |z| are under 7;
            // xVal ends up as the absolute x distance.
            if (playerPosX < enemyPosX)
            {
                xVal = enemyPosX - playerPosX;
            }
            else
            {
                xVal = playerPosX - enemyPosX;
            }

            // A distance above 19 negates the x velocity and one below 19 keeps it, while exactly
            // 19 leaves the factor at 0 and zeroes x; for example, player x 10 and enemy x -12
            // give 22, so the factor is -1.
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
            // Closes 3% of the gap to the target each frame; starting from 0 toward 10, the
            // velocity becomes 0.3, then 0.591.
            rigidbody.velocity = rigidbody.velocity + 0.03f * (targetVelocity - rigidbody.velocity);
        }
        else
        {
            movementVector = playerReference.transform.position - transform.position;
            movementVector.Normalize();
            // Near the centre the enemy steers straight at the player at enemySpeed with the same
            // easing, and y is not zeroed here.
            rigidbody.velocity = rigidbody.velocity + 0.03f * ((movementVector * enemySpeed) - rigidbody.velocity);
        }
    }
}
