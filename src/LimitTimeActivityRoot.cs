/*
 * An activity panel component; OnRefreshIcon activates Icon_obj, and no code in this class
 * deactivates it.
 */
using UnityEngine;

public class LimitTimeActivityRoot : MonoBehaviour
{
    public GameObject Icon_obj;

    public void OnRegisterEvents()
    {
    }

    public void OnDeregisterEvents()
    {
    }

    public void OnRefreshIcon()
    {
        Icon_obj.SetActive(true);
    }
}
