using UnityEngine;

public class ObstacleCount : MonoBehaviour
{
    public StageMove stageMove;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "ObstacleCount")
        {
            // Adds one for each "ObstacleCount" trigger entered, so each passed obstacle counts
            // once.
            stageMove.POPCount++;
        }
    }
}
