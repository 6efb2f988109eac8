/*
 * DoTweenPos tweens this object once, over one second, from the given position to 200 units above
 * it.
 */
using UnityEngine;

public class TweenPos : MonoBehaviour
{
    private TweenPosition tween;

    Vector3 pos;
    Vector3 pos2;

    public void DoTweenPos(Vector3 pos)
    {
        // Inside this method, pos is the parameter, which hides the field of the same name.
        this.pos2 = pos;
        pos2.y += 200f;

        //Animate
        this.tween = TweenPosition.Begin(this.gameObject, 1f, this.transform.position);
        this.tween.from = pos;
        this.tween.to = pos2;
        this.tween.style = UITweener.Style.Once;
    }
}
