using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// This flies a coin card to its slot and calls back when its clip has played.
/// </summary>
public class FlyCardRoot : MonoBehaviour
{
    public RectTransform Card_rect;
    public Animation Card_ani;

    private const string CARD_FLY_CLIP_NAME = "Anim_UI_card_fly";

    public void PlayCardAnim(CoinCardCountChangeEventData data, Action onDone, Vector3 endPos)
    {
        Card_rect.localPosition = endPos;
        Card_ani.Play(CARD_FLY_CLIP_NAME);
        StartCoroutine(WaitClip(Card_ani.GetClip(CARD_FLY_CLIP_NAME).length, onDone));
    }

    private IEnumerator WaitClip(float length, Action onDone)
    {
        for (float timer = 0f; timer < length; timer += Time.deltaTime)
        {
            yield return null;
        }
        onDone();
    }
}
