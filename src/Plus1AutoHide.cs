/*
 * Floats an object upward, then removes it. On Start it tweens once, over 2 seconds, from its
 * current position to 0.4 units higher. A coroutine destroys it through GameObjectUtil after the
 * same 2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Plus1AutoHide : MonoBehaviour {
    private TweenPosition tween;
    Vector3 pos;
    Vector3 pos2;

    void Start()
    {
        pos = this.gameObject.transform.position;
        pos2 = this.gameObject.transform.position;
        pos2.y += 0.4f;

        //Animate
        this.tween = TweenPosition.Begin(this.gameObject, 2f, this.transform.position);
        // These from and to values replace the target passed to Begin just above.
        this.tween.from = pos;
        this.tween.to = pos2;
        this.tween.style = UITweener.Style.Once;

        StartCoroutine(DieInAMinute());
    }

    IEnumerator DieInAMinute()
    {
        yield return new WaitForSeconds(2);
        GameObjectUtil.Destroy(this.gameObject);
    }
}
