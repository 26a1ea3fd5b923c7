/*
 * A MonoBehaviour component that gives this panel Init and OnQuit entry points.
 */
using UnityEngine;

public class GetMoneyOptimizeRoot : MonoBehaviour
{
    public void Init()
    {
    }

    public void OnQuit()
    {
    }
}
