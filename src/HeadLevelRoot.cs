/*
 * A MonoBehaviour panel component that offers OnInit and OnQuit entry points.
 */
using UnityEngine;

public class HeadLevelRoot : MonoBehaviour
{
    public void OnInit()
    {
    }

    public void OnQuit()
    {
    }
}
