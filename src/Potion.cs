/*
 * Moves the potion toward the fixed point (-1.5, 0, 0) at 3 units per second. On arrival it
 * destroys itself, spawns goGainEffect there and plays the item-get sound.
 */
using UnityEngine;

public class Potion : MonoBehaviour
{
    public GameObject goGainEffect;
    Vector3 target = new Vector3(-1.5f, 0, 0);
    float speed = 3f;

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        // MoveTowards never overshoots, so the position lands exactly on target and this test
        // becomes true.
        if (transform.position == target)
        {
            GameObjectUtil.Destroy(this.gameObject);
            GameObjectUtil.Instantiate(goGainEffect, target);
            Singleton<AudioManager>.Instance.PlayEffect(AudioManager.AudioTag.ITEM_GET, false);
        }
    }
}
