/*
 * Exposes two material slots, body and spoiler, with no behaviour.
 */
using UnityEngine;

public class PlayShare : MonoBehaviour {
    public Material bodyMaterial;
    public Material spoilerMaterial;
}
