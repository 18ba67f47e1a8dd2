/*
 * Makes the camera trail a target and spawns obstacles every five seconds. FixedUpdate eases
 * toward the target at a fixed height and depth. Update counts down and spawns either one obstacle
 * at one of the first two spawners or one at each.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    private int spawn;
    public Transform target;
    public float smooth = 10;

    public GameObject obstacle;

    public List<Transform> spawners;
    private float time = 5;


    private void FixedUpdate()
    {
        if (target)
        {
            // The camera covers smooth*deltaTime of the remaining gap each step; with smooth 10
            // and a 0.02 s step that is 20%.
            Vector3 newpos = Vector3.Lerp(transform.position, target.position, smooth * Time.deltaTime);
            newpos.y = 0;
            newpos.z = -1;
            transform.position = newpos;
        }
    }

    private void Update()
    {
        time -= Time.deltaTime;
        if (time <= 0)
        {
            time = 5;
            // The integer Range(0, 3) gives 0, 1 or 2: 0 and 1 pick that spawner, 2 spawns at
            // both, so spawners needs at least two entries.
            spawn = UnityEngine.Random.Range(0, 3);
            if (spawn < 2)
            {
                GameObject newObs = Instantiate(obstacle, spawners[spawn].position, Quaternion.identity);
                newObs.transform.position = new Vector3(newObs.transform.position.x, newObs.transform.position.y, 0);
                // EnemyMovement matches on this exact name to stop colliding with obstacles.
                newObs.name = "obstacle";
            }
            else
            {
                for (int i = 0; i < 2; i++)
                {
                    GameObject newObs = Instantiate(obstacle, spawners[i].position, Quaternion.identity);
                    newObs.transform.position = new Vector3(newObs.transform.position.x, newObs.transform.position.y, 0);
                    newObs.name = "obstacle";
                }

            }

        }

    }



}
