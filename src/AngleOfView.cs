/*
 * Holds two public floats, dis and hig, with no behaviour.
 */
using UnityEngine;

public class AngleOfView : MonoBehaviour {
    public float dis;//摄影曾的距离
    public float hig;//摄影曾的高度
}
