/*
 * Places one ladder piece: SetIni sets its world position, local scale and a z rotation, given
 * either directly in degrees or derived from a direction vector; SetDelete destroys the object.
 */
using UnityEngine;

public class KuziController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetIni(float angle, Vector3 scale, Vector3 postion)
    {
        transform.localRotation = Quaternion.Euler(0, 0, angle);
        transform.position = postion;

        transform.localScale = scale;
    }

    public void SetIni(Vector3 angle, Vector3 scale, Vector3 postion)
    {
        transform.position = postion;

        transform.localScale = scale;

        float eu1 = ChangeData.RadToDeg(ChangeData.Vector2ToAngle(new Vector2(angle.x, angle.y)));
        float eu2 = 0;
        float eu3 = ChangeData.RadToDeg(ChangeData.Vector2ToAngle(new Vector2(angle.y, angle.z)));
        eu3 = 0;
        // Only the z rotation is used: it comes from angle's x and y, with 90 degrees added on
        // top.
        transform.eulerAngles = new Vector3(eu3, eu2, eu1);
        transform.eulerAngles += new Vector3(0, 0, 90);

    }

    void SetDelete()
    {
        Destroy(this.gameObject);
    }
}
