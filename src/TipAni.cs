/*
 * A MonoBehaviour with no members, so it adds no behaviour itself.
 */
using UnityEngine;

public class TipAni : MonoBehaviour {
}
