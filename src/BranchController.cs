/*
 * Places a branch object from an angle in degrees about z, a world position and a local scale;
 * SetDelete destroys it.
 */
using UnityEngine;

public class BranchController : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    public void SetIni(float angle, Vector2 scale, Vector2 postion)
    {
        transform.rotation = Quaternion.Euler(0, 0, angle);
        transform.position = postion;
        transform.localScale = scale;
    }

    void SetDelete()
    {
        Destroy(this.gameObject);
    }
}
