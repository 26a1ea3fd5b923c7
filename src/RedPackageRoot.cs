/*
 * A red packet panel; OnReceiveEvents shows UpgradeRedPacket_obj, and nothing in this class hides
 * it again.
 */
using UnityEngine;

public class RedPackageRoot : MonoBehaviour
{
    public GameObject UpgradeRedPacket_obj;

    public void Init()
    {
    }

    public void Quit()
    {
    }

    public void OnReceiveEvents()
    {
        UpgradeRedPacket_obj.SetActive(true);
    }
}
