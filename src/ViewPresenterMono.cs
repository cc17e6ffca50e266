/*
 * Base for presenters that share a GameObject with their view. Awake finds the T2 view and the T
 * component, stores T in the static Instance, then runs InitPanel, which subscribes Execute to the
 * view's OnSendMessage. Show and hide calls forward to the view.
 */
using UnityEngine;

/// <summary>
/// 基于Mono类型
/// 用于一些对象,这些对象想使用到一些Mono的功能,但是它又想减少对象的数量
/// 他就可以使View和Pressenter存在于同一对象身上
/// </summary>
public class ViewPresenterMono<T, T2> : MonoBehaviour
    where T2 : ViewMono
{
    public static T Instance;
    public T2 ViewComponent;

    protected virtual void Awake()
    {
        ViewComponent =  gameObject.GetComponent<T2>();
        Instance = GetComponent<T>();
        InitPanel();
    }

    protected virtual void Execute(ViewEvent ve, object o)
    {
    }

    protected virtual void InitPanel()
    {
        //默认挂上事件
        ViewComponent.OnSendMessage += Execute;
    }

    public virtual void ShowPanel()
    {
        ViewComponent.ShowPanel();
    }

    public virtual void HidePanel()
    {
        ViewComponent.HidePanel();
    }
}
