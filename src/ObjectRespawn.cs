/*
 * Spawns a scene's props at startup, choosing a fixed layout by the value of
 * GameStat.mainQuest[0]. Start tests that value against a series of codes, and unmatched values
 * spawn nothing. Positions and yaw angles are partly hard-coded and partly drawn from
 * UnityEngine.Random. PicObject picks which prefab to spawn for a mode, and it also draws a new
 * yaw into the shared field R, which the calling line then reads. Two codes keep one spawned
 * instance in ObjectsP and pass the transform of the scene object named FF to that instance's
 * RotateAround component.
 */
using UnityEngine;
using System;

[Serializable]
public class ObjectRespawn : MonoBehaviour
{
    public GameObject ChestFWA;
    public GameObject Cliff;
    public GameObject Small_wall;
    public GameObject Floating_column;
    public GameObject Torch;
    public GameObject SecretTar;
    public GameObject FlCol;
    public GameObject Ark_eve;
    /// <summary>
    /// Prefab slots filled in the inspector. The code reads indices 0, 1 and 3 to 17, so a layout
    /// that reaches an empty slot passes null to Instantiate, and that call fails.
    /// </summary>
    public GameObject[] Objects = new GameObject[18];
    /// <summary>
    /// Holds spawned instances that need setup after Instantiate. Only slots 9 and 10 are ever
    /// written.
    /// </summary>
    GameObject[] ObjectsP = new GameObject[18];
    /// <summary>
    /// Last prefab chosen by PicObject. It is kept between calls, so a mode with no match returns
    /// the previous choice, or null before any pick.
    /// </summary>
    GameObject RandObject;
    /// <summary>
    /// Scratch coordinates shared by all spawn calls. Each random draw overwrites them, so a read
    /// before a draw in the same block gets whatever value was left earlier.
    /// </summary>
    float X;
    float Y;
    int RandVal;
    /// <summary>
    /// Yaw in whole degrees from 0 to 359. Every PicObject call redraws it, and Start reads it on
    /// the same line.
    /// </summary>
    int R;
    /// <summary>
    /// Being static, the value outlives scene reloads. Start sets it back to 2 each time this
    /// component starts.
    /// </summary>
    [NonSerialized]
    public static int Units = 2;

    public void Start()
    {
        Units = 2;
        // Each quest code has its own independent if. The codes are all distinct, so at most one
        // block runs per Start.
        if (GameStat.mainQuest[0] == 1)
        {
            // With integer arguments, Random.Range uses its int overload, whose maximum is
            // exclusive. X is therefore a whole number from -10 to 9, stored as a float.
            X = UnityEngine.Random.Range(-10, 10);
            Instantiate(ChestFWA, new Vector3(X, 0.4f, -25), new Quaternion(0, 0, 0, 0));
            Instantiate(Cliff, new Vector3(25, -5.3f, -14), new Quaternion(0, 0, 0, 0));
            Instantiate(Small_wall, new Vector3(4.34f, -0.5f, -17), Quaternion.Euler(0, 300, 0));
            Instantiate(Small_wall, new Vector3(-3, -1, -11.7f), new Quaternion(0, 0, 0, 0));
            X = UnityEngine.Random.Range(-10, 10);
            Instantiate(Small_wall, new Vector3(X, -1.2f, -21), new Quaternion(0, 0, 0, 0));
            X = UnityEngine.Random.Range(-10, 10);
            Instantiate(Floating_column, new Vector3(X, 1.7f, -10.1f), new Quaternion(0, 0, 0, 0));
            X = UnityEngine.Random.Range(-10, 10);
            // Quaternion.Euler takes degrees; Quaternion constructor arguments are raw components.
            Instantiate(PicObject(1), new Vector3(X, 1.7f, -35.8f), Quaternion.Euler(0, 90, 0));
            X = UnityEngine.Random.Range(-10, 10);
            // Y is not assigned earlier in this block, so this yaw is whatever Y already held,
            // which is 0 on a fresh component.
            Instantiate(PicObject(1), new Vector3(X, 2.2f, -21), Quaternion.Euler(0, Y, 0));
            X = UnityEngine.Random.Range(-10, 10);
            Instantiate(PicObject(1), new Vector3(X, 3, -4), Quaternion.Euler(0, 40, 0));
            X = UnityEngine.Random.Range(-10, 10);
            Instantiate(Torch, new Vector3(X, -0.8f, -6.3f), new Quaternion(0, 0, 0, 0));
            X = UnityEngine.Random.Range(-10, 10);
            Instantiate(SecretTar, new Vector3(X, 0.7f, -41), new Quaternion(0, 0, 0, 0));
        }
        if (GameStat.mainQuest[0] == 10)
        {
            Instantiate(ChestFWA, new Vector3(0, 0.34f, -19.7f), new Quaternion(0, 0, 0, 0));
            Instantiate(Objects[1], new Vector3(9.88f, 0.38f, -12.78f), Quaternion.Euler(0, -36, 0));
            // Y is read here before the draw on the next line, so this copy's height is Y's
            // earlier value, not the new random one.
            Instantiate(Objects[1], new Vector3(-8.82f, Y, -8.79f), Quaternion.Euler(0, -13.8f, 0));
            // With float arguments, Random.Range uses its float overload, so Y can be any value
            // from -0.5 to 5, both ends included.
            Y = UnityEngine.Random.Range(-0.5f, 5);
            Instantiate(FlCol, new Vector3(11.05f, Y, -26), Quaternion.Euler(0, 0, 0));
            Y = UnityEngine.Random.Range(-0.5f, 3);
            Instantiate(PicObject(1), new Vector3(-5.4f, Y, -29.3f), new Quaternion(0, 0, 0, 0));
            Y = UnityEngine.Random.Range(-0.5f, 3);
            Instantiate(Small_wall, new Vector3(-4.5f, Y, -14.3f), Quaternion.Euler(0, 339, 0));
            Instantiate(Small_wall, new Vector3(4.03f, 2.6f, -16.8f), Quaternion.Euler(0, 223.63f, 0));
            Y = UnityEngine.Random.Range(-0.5f, 3);
            Instantiate(Small_wall, new Vector3(7.55f, Y, -23.97f), Quaternion.Euler(0, 96, 0));
            Instantiate(Small_wall, new Vector3(4.95f, 5, -19.83f), Quaternion.Euler(0, 46, 0));
            Instantiate(Small_wall, new Vector3(-1.68f, 3, -27.42f), Quaternion.Euler(0, 153, 0));
            Instantiate(Small_wall, new Vector3(-20.3228f, 3.250236f, -24.9481f), Quaternion.Euler(0, 261.9389f, 0));
            Instantiate(Small_wall, new Vector3(-10.8f, 1.5f, -36), Quaternion.Euler(0, 217, 0));
            Instantiate(Objects[0], new Vector3(-5.5f, 4.2f, -3.3f), Quaternion.Euler(0, 9, 0));
            Instantiate(Objects[0], new Vector3(-8.5f, 5.3f, -37), Quaternion.Euler(0, 212, 0));
            // The instance is kept so that its RotateAround component can receive the transform of
            // the scene object named FF. If no object has that name, Find returns null and the
            // next line fails.
            ObjectsP[9] = (Instantiate(Objects[9], new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)));
            ObjectsP[9].GetComponent<RotateAround>().Init(GameObject.Find("FF").transform);
        }
        if (GameStat.mainQuest[0] == 2)
        {
            Instantiate(FlCol, new Vector3(2.38f, -3.03f, -7.32f), Quaternion.Euler(0, 0, 0));
            // C# evaluates arguments left to right, so PicObject sets R before Quaternion.Euler
            // reads it, and each copy gets its own freshly drawn yaw.
            Instantiate(PicObject(1), new Vector3(-8.3f, -2.9f, -1.5f), Quaternion.Euler(0, R, 0));
            Instantiate(PicObject(1), new Vector3(-8.36f, -2.3f, -6.3f), Quaternion.Euler(0, R, 0));
            Instantiate(PicObject(1), new Vector3(-8.36f, -1.3f, -10), Quaternion.Euler(0, R, 0));
            Instantiate(PicObject(1), new Vector3(3.8f, -1.3f, -1.5f), Quaternion.Euler(0, R, 0));
            Instantiate(PicObject(1), new Vector3(5, -1, -10), Quaternion.Euler(0, R, 0));
            X = UnityEngine.Random.Range(-2.3f, 5.3f);
            Instantiate(Objects[8], new Vector3(X, -1.2f, -17), Quaternion.Euler(0, 0, 0));
            Instantiate(Objects[7], new Vector3(-3.8f, 5, -7.5f), Quaternion.Euler(0, 0, 0));
            // PicObject still redraws R here, but this rotation is fixed at zero. The new R goes
            // unused, because the next call draws again.
            Instantiate(PicObject(2), new Vector3(-1.17f, 2, -27), Quaternion.Euler(0, 0, 0));
            Instantiate(PicObject(5), new Vector3(-4, 4, -4.5f), Quaternion.Euler(0, R, 0));
        }
        if (GameStat.mainQuest[0] == 20)
        {
            Instantiate(PicObject(1), new Vector3(-5.6f, -2.3f, -1.12f), Quaternion.Euler(0, R, 0));
            Instantiate(PicObject(1), new Vector3(-9.5f, 1.4f, -13), Quaternion.Euler(0, R, 0));
            Instantiate(PicObject(1), new Vector3(-11.7f, 0.8f, -3.52f), Quaternion.Euler(0, R, 0));
            Instantiate(Ark_eve, new Vector3(3.5f, 0, -16.9f), Quaternion.Euler(0, 0, 0));
            Instantiate(Ark_eve, new Vector3(3.5f, -1, -21), Quaternion.Euler(0, 0, 0));
            Instantiate(Ark_eve, new Vector3(3.5f, 1, -25), Quaternion.Euler(0, 0, 0));
            Instantiate(Ark_eve, new Vector3(3.5f, -1.3f, -30), Quaternion.Euler(0, 0, 0));
            Instantiate(Objects[4], new Vector3(7.27f, -0.4f, -5), Quaternion.Euler(0, R, 0));
            Instantiate(Objects[4], new Vector3(-3.88f, -1, -27), Quaternion.Euler(0, R, 0));
            Instantiate(Objects[3], new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0));
        }
        if (GameStat.mainQuest[0] == 3)
        {
            Instantiate(ChestFWA, new Vector3(-3.45f, -0.5f, -27.6f), new Quaternion(0, 0, 0, 0));
            Instantiate(Objects[11], new Vector3(5.07f, -3.06f, -21.43f), Quaternion.Euler(0, 65.2f, 0));
            Instantiate(Objects[11], new Vector3(-17.6f, -3.06f, -21.43f), Quaternion.Euler(0, 0, 0));
            Instantiate(Objects[12], new Vector3(-24.57f, 6.79f, -27.53f), Quaternion.Euler(0, -100, 0));
            Instantiate(Objects[12], new Vector3(-24.7f, 6.79f, -17), Quaternion.Euler(0, -65, 0));
            Instantiate(Objects[12], new Vector3(-15.7f, 5.4f, -11.3f), Quaternion.Euler(0, -30, 0));
            Instantiate(Objects[12], new Vector3(-6.2f, 5.4f, -9.8f), Quaternion.Euler(0, 0, 0));
            Instantiate(Objects[12], new Vector3(3, 5.4f, -11.7f), Quaternion.Euler(0, 24, 0));
            Instantiate(Objects[12], new Vector3(-21.67131f, 5.456728f, -35.7561f), Quaternion.Euler(0, -114.3449f, 0));
            Instantiate(Objects[12], new Vector3(-6.278861f, 5.456728f, -32.91462f), Quaternion.Euler(0, -177.4547f, 0));
            Instantiate(Objects[12], new Vector3(-5.575607f, 5.456728f, -19.66459f), Quaternion.Euler(0, 0, 0));
            Instantiate(Objects[12], new Vector3(10.41289f, 5.456728f, -17.96991f), Quaternion.Euler(0, 58.4912f, 0));
            Instantiate(Objects[12], new Vector3(-14.31f, 5.456728f, -27.31f), Quaternion.Euler(0, 89.4355f, 0));
            Instantiate(Objects[12], new Vector3(13.05f, 5.456728f, -28.5f), Quaternion.Euler(0, 95, 0));
            Instantiate(Objects[12], new Vector3(10.18332f, 5.456728f, -37.45986f), Quaternion.Euler(0, 119.981f, 0));
            Instantiate(Objects[12], new Vector3(-5.575607f, 13.46f, -19.66459f), Quaternion.Euler(0, 0, 0));
            Instantiate(Objects[12], new Vector3(4.37f, 5.456728f, -27.13f), Quaternion.Euler(0, 89.4355f, 0));
            Instantiate(Objects[12], new Vector3(-6.278861f, 13.46f, -32.91462f), Quaternion.Euler(0, -177.4547f, 0));
            Instantiate(Objects[12], new Vector3(-15.04564f, 5, -42.85809f), Quaternion.Euler(0, -148.7321f, 0));
            Instantiate(Objects[12], new Vector3(3.231925f, 5, -44.24335f), Quaternion.Euler(0, 154.3682f, 0));
            Instantiate(Objects[12], new Vector3(-6.147932f, 5, -45.92896f), Quaternion.Euler(0, -172.8361f, 0));
            Instantiate(Objects[13], new Vector3(-20.62535f, 3.501397f, -36.37269f), Quaternion.Euler(-90, 68.0214f, 0));
            // Same setup as in the quest 10 layout, but using slot 10. The quest 30 layout repeats
            // it.
            ObjectsP[10] = (Instantiate(Objects[10], new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)));
            ObjectsP[10].GetComponent<RotateAround>().Init(GameObject.Find("FF").transform);
        }
        if (GameStat.mainQuest[0] == 30)
        {
            Instantiate(Objects[14], new Vector3(-3.9f, 4, -9.05f), Quaternion.Euler(0, 0, 0));
            Instantiate(Objects[14], new Vector3(-16.31568f, 4, -9.059694f), Quaternion.Euler(0, 0, 0));
            Instantiate(Objects[14], new Vector3(-20.24294f, 4, -30.50901f), Quaternion.Euler(0, 270, 0));
            Instantiate(Objects[14], new Vector3(14.33384f, 4, -16.05897f), Quaternion.Euler(0, 90, 0));
            Instantiate(Objects[14], new Vector3(-1.878402f, 4, -37.77618f), Quaternion.Euler(0, 180, 0));
            Instantiate(Objects[14], new Vector3(10.48106f, 4, -37.78965f), Quaternion.Euler(0, 180, 0));
            Instantiate(PicObject(5), new Vector3(4, 2.61026f, -20), Quaternion.Euler(0, R, 0));
            Instantiate(PicObject(5), new Vector3(-0.3601f, 10.17f, -22.03f), Quaternion.Euler(0, R, 0));
            ObjectsP[10] = (Instantiate(Objects[10], new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0)));
            ObjectsP[10].GetComponent<RotateAround>().Init(GameObject.Find("FF").transform);
            // A pitch of -90 tilts these copies about the X axis, unlike the yaw-only rotations
            // used for most other props.
            Instantiate(Objects[16], new Vector3(-0.16f, -0.66f, -23), Quaternion.Euler(-90, -24, 0));
            Instantiate(Objects[16], new Vector3(-7.9f, -0.16f, -19), Quaternion.Euler(-90, -7, 0));
            Instantiate(Objects[16], new Vector3(-7.6f, 1, -25), Quaternion.Euler(-90, 0, 0));
        }
        if (GameStat.mainQuest[0] == 4)
        {
            Instantiate(Small_wall, new Vector3(-1, -0.5f, -11.7f), Quaternion.Euler(0, -2, 0));
            Instantiate(Objects[15], new Vector3(13.37f, -2.12f, -11.77f), Quaternion.Euler(0, 311.2f, 0));
            Instantiate(PicObject(5), new Vector3(13.5f, -1.9f, -15.3f), Quaternion.Euler(0, R, 0));
        }
        if (GameStat.mainQuest[0] == 40)
            Instantiate(Objects[17], new Vector3(-7.6f, 3.6f, -2.2f), Quaternion.Euler(0, 0, 0));
        if (GameStat.mainQuest[0] == 102)
        {
            Instantiate(PicObject(4), new Vector3(-9.12f, -4.716954f, -3.33f), Quaternion.Euler(0, R, 0));
            Instantiate(PicObject(4), new Vector3(-4.64f, -2.588017f, -5.03f), Quaternion.Euler(0, R, 0));
        }
        if (GameStat.mainQuest[0] == 103)
        {
            Instantiate(PicObject(3), new Vector3(-0.56f, -5.02f, -33.61f), Quaternion.Euler(0, 0, 0));
            Instantiate(PicObject(4), new Vector3(-5.87f, -2.588017f, -28.06f), Quaternion.Euler(0, R, 0));
        }
        if (GameStat.mainQuest[0] == 1000)
        {
            Instantiate(Cliff, new Vector3(-10, -5.3f, -24), Quaternion.Euler(0, 90, 0));
            Instantiate(PicObject(3), new Vector3(14.88f, 1.81f, -2.47f), Quaternion.Euler(0, 0, 0));
        }
        if (GameStat.mainQuest[0] == 1001)
        {
            // Before spawning, this layout writes the static spawn ranges on Respawn. X is pinned
            // to -45 by equal bounds, and the Z bounds are set to -17 and -19.
            Respawn.MinRandomXS = -45;
            Respawn.MaxRandomXS = -45;
            Respawn.MinRandomYS = -2.5f;
            Respawn.MaxRandomYS = 14;
            Respawn.MinRandomZS = -17;
            Respawn.MaxRandomZS = -19;
            Instantiate(PicObject(3), new Vector3(11.07f, -2.27f, -2.38f), Quaternion.Euler(0, 0, 0));
            Instantiate(PicObject(3), new Vector3(-8.5f, -1.51f, -2.38f), Quaternion.Euler(0, 0, 0));
            Instantiate(PicObject(3), new Vector3(-13, 4, -2.38f), Quaternion.Euler(0, 90, 0));
            Instantiate(PicObject(3), new Vector3(-15.13f, 4, -10.83f), Quaternion.Euler(0, 120, 0));
            Instantiate(PicObject(3), new Vector3(3.66f, 10, -15.44f), Quaternion.Euler(0, -48.7f, 0));
            Instantiate(Ark_eve, new Vector3(-5.48f, 15.4f, -41.9f), Quaternion.Euler(0, 200, 0));
            Instantiate(Ark_eve, new Vector3(-14.3f, 6.12f, -38.7f), Quaternion.Euler(0, 0, 0));
        }
    }
    /// <summary>
    /// Returns the prefab for a mode and, as a side effect, redraws R for the caller's rotation.
    /// Modes 2 and 5 each pick one of two prefabs with even odds. Modes 3 and 4 call Range(0, 1),
    /// whose exclusive maximum makes it return 0 every time, so each always yields one fixed
    /// prefab. Any other mode returns RandObject unchanged.
    /// </summary>
    public GameObject PicObject(int Mode)
    {
        // R is drawn on every call, whatever the mode, so callers that ignore R still use up a
        // random number.
        R = UnityEngine.Random.Range(0, 360);
        if (Mode == 1)
            RandObject = Objects[1];
        if (Mode == 2)
        {
            // The int overload Range(0, 2) yields 0 or 1. A 0 picks slot 6 and a 1 picks
            // SecretTar.
            RandVal = UnityEngine.Random.Range(0, 2);
            if (RandVal == 0)
                RandObject = Objects[6];
            else
                RandObject = SecretTar;
        }
        if (Mode == 3)
        {
            RandVal = UnityEngine.Random.Range(0, 1);
            if (RandVal == 0)
                RandObject = Objects[15];
        }
        if (Mode == 4)
        {
            RandVal = UnityEngine.Random.Range(0, 1);
            if (RandVal == 0)
                RandObject = Objects[4];
        }
        if (Mode == 5)
        {
            // Both possible outcomes, 0 and 1, map to a prefab, so RandObject is always set in
            // this mode.
            RandVal = UnityEngine.Random.Range(0, 2);
            if (RandVal == 0)
                RandObject = Objects[5];
            if (RandVal == 1)
                RandObject = Floating_column;
        }
        return RandObject;
    }
    public void Main() { }
}
