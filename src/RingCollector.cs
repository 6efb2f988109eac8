/*
 * On contact with a Ring-tagged object, destroys that ring, shows the ring-plus indicator and adds
 * one ring to the play UI.
 */
using UnityEngine;

public class RingCollector : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag.Equals("Ring"))
        {
            GameObjectUtil.Destroy(other.gameObject);
            Singleton<AHL>.Instance.showRingPlus();
            Singleton<ScenePlayUI>.Instance.AddRing(1);
        }
    }
}
