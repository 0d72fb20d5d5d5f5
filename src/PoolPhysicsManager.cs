/*
 * Holds two static, writable drag values shared program-wide.
 */
using UnityEngine;
public class PoolPhysicsManager : MonoBehaviour
{

    public static float DRAG = 3f;
    public static float ANGULAR_DRAG = 1;
}
