/*
 * Handles the player's reaction to collisions. When the player touches an object tagged Monster or
 * Boss, it picks one of three swing animations at random and plays the matching attack sound
 * through the shared AudioManager singleton. The Animator is fetched once in Awake, so the
 * collision handler depends on Awake having run. FixedUpdate clears two walk flags on each physics
 * step. uniqueRand draws random integers that this instance has not returned before.
 */
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
    Animator playerAnim;
    bool doLevelUp = false;
    bool doWalkToStartPos = false;
    bool doWalkToEnd = false;
    int damage;
    List<int> usedValues = new List<int>();

    /// <summary>
    /// Random.Range with ints excludes max, so candidates run from min to max-1. Each returned
    /// value is stored in usedValues, and any repeat is redrawn, so a value is returned at most
    /// once per instance.
    /// </summary>
    int uniqueRand(int min, int max)
    {        int val = Random.Range(min, max);
        while (usedValues.Contains(val))
        {
            val = Random.Range(min, max);
        }
        usedValues.Add(val);
        return (val);
    }

    void Awake()
    {
        playerAnim = this.GetComponent<Animator>();
    }
    void FixedUpdate()
    {
        if (doWalkToStartPos)
        {
            doWalkToStartPos = false;
        }
        if (doWalkToEnd)
        {
            doWalkToEnd = false;
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag.Equals("Monster"))
        {
            // Random.Range(0, 3) yields 0, 1 or 2 with equal odds. 0 picks DoSwing with ATTACK1, 1
            // picks DoSwing2 with ATTACK2, and 2 picks DoSwing3 with ATTACK3.
            int attType = Random.Range(0, 3);
            if (attType < 1)
            {
                playerAnim.SetTrigger("DoSwing");
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.ATTACK1);
            }
            else if (attType < 2)
            {
                playerAnim.SetTrigger("DoSwing2");
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.ATTACK2);
            }
            else
            {
                playerAnim.SetTrigger("DoSwing3");
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.ATTACK3);
            }
        }
        else if (other.gameObject.tag.Equals("Boss"))
        {
            // Boss contact uses the same three-way random choice as Monster contact.
            int attType = Random.Range(0, 3);
            if (attType < 1)
            {
                playerAnim.SetTrigger("DoSwing");
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.ATTACK1);
            }
            else if (attType < 2)
            {
                playerAnim.SetTrigger("DoSwing2");
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.ATTACK2);
            }
            else
            {
                playerAnim.SetTrigger("DoSwing3");
                Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.ATTACK3);
            }
        }
    }
}
