/*
 * On pointer press, stops any iTween animations running on this object, resets its scale and plays
 * a short elastic punch-scale bounce.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonClickAnimation : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    private CanvasGroup _BtnCanvasGroup;

    public void OnPointerDown(PointerEventData eventData) {

        if (GetComponent<iTween>()) {
            iTween[] animations = GetComponents<iTween>();
            // Every iTween component is destroyed so a new press does not stack on an unfinished
            // bounce.
            for (int i = animations.Length - 1; i >= 0; i--) {
                Destroy(animations[i]);
            }
        }
        // An interrupted punch can leave the scale mid-swing, so it is reset before the next one
        // starts.
        gameObject.transform.localScale = Vector3.one;

        iTween.PunchScale(gameObject, iTween.Hash("amount", Vector3.one * 0.2f, "time", 0.45f, "delay", 0.06f, "easetype", iTween.EaseType.easeOutElastic));
    }

    public void OnPointerUp(PointerEventData eventData) {
    }
}
