/*
 * Shows the scene's map image and moves each registered MapMarker's icon to match its world
 * position and heading, measured from the Centre transform and scaled by f.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Image = UnityEngine.UI.Image;

public class MiniMap : MonoBehaviour
{
    public static MiniMap Instance;

    [HideInInspector]
    public List<MapMarker> markers;

    public Transform Centre;
    public Sprite[] maps;
    public float[] fs;

    public Image map;
    [Range(0.01f, 0.3f)]
    public float f;


    void Awake()
    {
        Instance = this;
        // Creating the list in Awake readies it before any marker registers in its Start.
        markers = new List<MapMarker>();
    }


    void Start()
    {
        // Scene names must parse as integers; the name picks both the map sprite and the scale f,
        // replacing any Inspector value.
        int index = int.Parse(SceneManager.GetActiveScene().name);
        GetComponent<Image>().sprite = maps[index];
        f = fs[index];
    }

    void FixedUpdate()
    {
        for (int i = 0; i < markers.Count; i++)
        {
            UpdateMarker(markers[i]);
        }
    }

    private void UpdateMarker(MapMarker mar)
    {
        Vector3 pos = Vector3.zero;

        // World X and Z offsets become icon X and Y, e.g. with f at 0.1 an object 50 units along X
        // from Centre sits 5 units right.
        pos.x = (mar.transform.position.x - Centre.position.x) * f;

        pos.y = (mar.transform.position.z - Centre.position.z) * f;
        mar.markerImage.rectTransform.localPosition = pos;
        // 360 minus the yaw, because UI Z rotation turns counterclockwise while world yaw turns
        // clockwise seen from above.
        pos.z = 360 - mar.transform.localEulerAngles.y;
        pos.x = 0;
        pos.y = 0;
        mar.markerImage.rectTransform.localEulerAngles = pos;
    }
}
