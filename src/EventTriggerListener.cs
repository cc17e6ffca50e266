using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Added to each race button by GameView: passes pointer down and up on to onDown and onUp with
/// the button's GameObject, so a button can be held.
/// </summary>
public class EventTriggerListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onDown;
    public VoidDelegate onUp;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null)
            onDown(gameObject);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null)
            onUp(gameObject);
    }
}
