using UnityEngine;

/// <summary>
/// This is the base of every screen. Awake registers its events, Update runs its timers, and
/// CloseUI destroys it so that OnDestroy removes the events again.
/// </summary>
public class UICtrlBase : MonoBehaviour
{
    protected virtual void Awake()
    {
        AddEvents();
    }

    protected virtual void Update()
    {
        Tick();
    }

    protected virtual void OnDestroy()
    {
        RemoveEvents();
    }

    public virtual void ShowUI(object[] args)
    {
    }

    public virtual void CloseUI()
    {
        Destroy(gameObject);
    }

    protected virtual void AddEvents()
    {
    }

    protected virtual void RemoveEvents()
    {
    }

    protected virtual void Tick()
    {
    }
}
