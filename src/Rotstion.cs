using UnityEngine;
using DG.Tweening;

public class Rotstion : MonoBehaviour
{
    public float rotationvalue;
    public float time = 0.5f;

    // Use this for initialization
    void Start()
    {

        float movevalue = rotationvalue * -1;
        // The rotation is relative, so it first tilts to -rotationvalue.
        this.gameObject.transform.Rotate(new Vector3(0, 0, movevalue));


        // Swings from -rotationvalue to +rotationvalue and back. For example, a value of 10 swings
        // between -10 and +10 degrees, taking 0.5 s per leg.
        iTween.RotateTo(this.gameObject, iTween.Hash("z", rotationvalue, "time", time, "looptype", "pingpong", "easetype", iTween.EaseType.linear));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
