using UnityEngine;

/// <summary>
/// Scrolls the course, which holds the markers, obstacles and goal, toward the player along z.
/// </summary>
public class StageMove : MonoBehaviour
{
    public float StartSpeed;
    public bool ObstacleGaze;
    public int POPCount;

    // Update is called once per frame
    void Update()
    {
        transform.position -= new Vector3(0, 0, StartSpeed * Time.deltaTime);
    }
}
