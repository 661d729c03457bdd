/*
 * Sets up the cannon components on RotateSctipt from the saved Val values when the object wakes:
 * rotation speed, vertical limits, starting ammo for the equipped type and the reload delay. After
 * that, Update switches shooting on or off each frame depending on the menu state.
 */
using UnityEngine;

[System.Serializable]
public class CTConnect : MonoBehaviour
{
    public GameObject RotateSctipt;

    public virtual void Awake()
    {
        if (Val.BaseR == 1) ((CannonRotate)RotateSctipt.GetComponent(typeof(CannonRotate))).SetRotationSpeed(0.3f, 0.2f);

        if (Val.platform == 2)
        {
            ((CannonRotate)RotateSctipt.GetComponent(typeof(CannonRotate))).CanMoveUpDown = true;
            ((CannonRotate)RotateSctipt.GetComponent(typeof(CannonRotate))).UpDownMoveStops.x = 8;
            ((CannonRotate)RotateSctipt.GetComponent(typeof(CannonRotate))).UpDownMoveStops.y = -2;
        }

        if (Val.EqippedCann == 2) ((CannonShooting)RotateSctipt.GetComponent(typeof(CannonShooting))).AnimationEffect = null;
        // With Val.Ammo 3, types 0, 1 and 3 start with 9 shots and type 2 starts with 16. Only the
        // equipped type's slot is written.
        if (Val.EqippedCann == 0) ((CannonShooting)RotateSctipt.GetComponent(typeof(CannonShooting))).AmmoByTypes[0] = 6 + Val.Ammo;
        if (Val.EqippedCann == 1) ((CannonShooting)RotateSctipt.GetComponent(typeof(CannonShooting))).AmmoByTypes[1] = 6 + Val.Ammo;
        if (Val.EqippedCann == 2) ((CannonShooting)RotateSctipt.GetComponent(typeof(CannonShooting))).AmmoByTypes[2] = 10 + Val.Ammo * 2;
        if (Val.EqippedCann == 3) ((CannonShooting)RotateSctipt.GetComponent(typeof(CannonShooting))).AmmoByTypes[3] = 6 + Val.Ammo;

        ((CannonShooting)RotateSctipt.GetComponent(typeof(CannonShooting))).MainAmmo = Val.EqippedCann;
        // Each Ramrod level shortens the reload by 10%.
        ((CannonShooting)RotateSctipt.GetComponent(typeof(CannonShooting))).ReloadTimeDelay = ((CannonShooting)RotateSctipt.GetComponent(typeof(CannonShooting))).ReloadTimeDelay * (1 - Val.Ramrod / 10f);
    }

    public virtual void Update()
    {
        // CanShoot is rewritten every frame, so it is true only while MenState is 10 or 11, and a
        // value set elsewhere lasts only until the next Update.
        if (GameStat.MenState == 10 || GameStat.MenState == 11) ((CannonShooting)RotateSctipt.GetComponent(typeof(CannonShooting))).CanShoot = true;
        else ((CannonShooting)RotateSctipt.GetComponent(typeof(CannonShooting))).CanShoot = false;
    }
}
