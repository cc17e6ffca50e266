/*
 * Gives its GameObject an arrow icon on the minimap: Start creates a 10 by 10 UI Image under
 * MiniMap, tints it red for the Player tag and registers the marker, and OnDestroy removes both.
 * MiniMap moves and turns the icon each physics step.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using Image = UnityEngine.UI.Image;

public class MapMarker : MonoBehaviour
{
    [HideInInspector]
    public Image markerImage;
    private float markerSize = 10;

    void Start()
    {
        // Without a minimap in the scene no icon is made and markerImage stays null.
        if (MiniMap.Instance != null)
        {
            GameObject markerGO = new GameObject("Marker");
            markerGO.AddComponent<Image>();
            markerGO.transform.SetParent(MiniMap.Instance.transform);
            markerImage = markerGO.GetComponent<Image>();
            markerImage.sprite = Resources.Load<Sprite>("arrow");
            markerImage.rectTransform.localPosition = Vector3.zero;
            markerImage.rectTransform.localScale = Vector3.one;
            markerImage.rectTransform.sizeDelta = new Vector2(markerSize, markerSize);
            if (this.gameObject.tag == "Player")
                markerImage.color = Color.red;

            MiniMap.Instance.markers.Add(this);
        }

    }
    void OnDestroy()
    {
        if (MiniMap.Instance != null)
        {
            Destroy(markerImage.gameObject);
            MiniMap.Instance.markers.Remove(this);
        }
    }
}
