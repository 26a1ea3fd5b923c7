/*
 * A MonoBehaviour panel component that offers Init and Quit entry points.
 */
using UnityEngine;

public class SerialPiecesRoot : MonoBehaviour
{
    public void Init()
    {
    }

    public void Quit()
    {
    }
}
