/*
 * Turns this camera toward an obstacle's first child while that child is ahead of it in z, and
 * otherwise clears the stage's ObstacleGaze flag and eases back to the identity rotation. Touching
 * anything with an Obstacle component sets the flag and destroys that object ten seconds later.
 */
using UnityEngine;

public class ObstacleCamera : MonoBehaviour
{
    public GameObject obstacle;
    public StageMove stageMove;

    private Obstacle obstacleType;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (obstacle.transform.childCount != 0 )
        {
            GameObject targetPlayer = obstacle.transform.GetChild(0).gameObject; // 基本はplayerに
            if (targetPlayer.transform.position.z > transform.position.z)
            {
                // A small per-frame Slerp fraction makes the turn gradual: at 60 fps it covers
                // roughly 0.8 percent of the remaining angle each frame.
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetPlayer.transform.position - transform.position), 0.5f * Time.deltaTime);
            }
            else
            {
                stageMove.ObstacleGaze = false;
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 0), 1f * Time.deltaTime);
            }
        }
        else
        {
            stageMove.ObstacleGaze = false;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 0), 1f * Time.deltaTime);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        obstacleType = other.gameObject.GetComponent(typeof(Obstacle)) as Obstacle;
        if (obstacleType != null)
        {
            stageMove.ObstacleGaze = true;
            Destroy(other.gameObject, 10);
        }
        
        
    }
}
