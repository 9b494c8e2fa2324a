using UnityEngine;

/// <summary>
/// Marks an object that ObstacleCamera turns toward when it enters the camera's trigger.
/// </summary>
public class Obstacle : MonoBehaviour
{
}
