using UnityEngine;

/// <summary>
/// The cursor of the ladder lottery.
/// </summary>
public class SphereController : MonoBehaviour
{
    /// <summary>
    /// Moves the sphere to postion; it shows only while flag is true, that is where a click would be
    /// taken.
    /// </summary>
    public void SetIni(Vector3 postion, bool flag)
    {
        transform.position = postion;
        GetComponent<Renderer>().enabled = flag;
    }
}
