/*
 * Reacts when the single-play character collides with an object tagged Monster or Boss. It picks
 * one of three swing animations at random and plays the matching attack sound through the shared
 * AudioManager. The Animator is cached once in Awake and reused by every collision. FixedUpdate
 * only clears its two walk flags on each physics step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 케릭터. (For Single Play Scenes)
/// </summary>
public class Character : MonoBehaviour
{

	//----------------------------------
	// Field
	//----------------------------------
	// Animator
	private Animator characterAnim;
	// Flags
	private bool doLevelUp;
	private bool doWalkToStartPos;
	private bool doWalkToEnd;

	// Variables
	private int damage;
	/// <summary>
	/// Holds every value uniqueRand has returned, and nothing here clears it. So within one
	/// component instance a given value is handed out at most once.
	/// </summary>
	private List<int> usedValues = new List<int>();

	//----------------------------------
	// Method
	//----------------------------------
	private int uniqueRand(int min, int max)
	{
		// The integer overload of Random.Range excludes max, so results lie in min..max-1. It
		// keeps redrawing until it gets a value not already in usedValues.
		int newValue = UnityEngine.Random.Range(min, max);
		while (usedValues.Contains(newValue))
		{
			newValue = UnityEngine.Random.Range(min, max);
		}
		usedValues.Add(newValue);
		return newValue;
	}

	//----------------------------------
	// Override Method
	//----------------------------------
	// 초기화
	void Awake()
	{
		characterAnim = GetComponent<Animator>();
	}

	// 계산
	void FixedUpdate()
	{
		// 레벨업 -> 몹 쪽으로 다가감
		if (doWalkToStartPos)
		{
			// The flag is consumed on the next physics step with no other effect.
			doWalkToStartPos = false;
		}

		// 몹 잡음 -> 끝자리로 이동
		if (doWalkToEnd)
		{
			doWalkToEnd = false;
		}
	}

	// 몹 공격
	void OnCollisionEnter2D(Collision2D other)
	{
		// COLLISION -> ATTACK
		if (other.gameObject.tag.Equals("Monster"))
		{
			// Range(0, 3) yields 0, 1 or 2 with equal chance, so each swing trigger and its sound
			// plays one time in three.
			int rand = UnityEngine.Random.Range(0, 3);
			if (rand < 1)
			{
				characterAnim.SetTrigger("DoSwing");
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.ATTACK1);
			}
			else if (rand < 2)
			{
				characterAnim.SetTrigger("DoSwing2");
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.ATTACK2);
			}
			else
			{
				characterAnim.SetTrigger("DoSwing3");
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.ATTACK3);
			}
		}
		else if (other.gameObject.tag.Equals("Boss"))
		{
			// Boss collisions use exactly the same three-way choice as Monster collisions.
			int rand = UnityEngine.Random.Range(0, 3);
			if (rand < 1)
			{
				characterAnim.SetTrigger("DoSwing");
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.ATTACK1);
			}
			else if (rand < 2)
			{
				characterAnim.SetTrigger("DoSwing2");
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.ATTACK2);
			}
			else
			{
				characterAnim.SetTrigger("DoSwing3");
				Singleton<AudioManager>.Instance.Play(AudioManager.AudioTag.ATTACK3);
			}
		}
	}

}
