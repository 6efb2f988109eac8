/*
 * Moves a spawned skill object according to its tag and destroys it after duration seconds. Start
 * picks a random horizontal direction and starts the timed removal. Update reapplies velocity on
 * every frame: SkillA moves sideways in the chosen direction, SkillB diagonally right and down,
 * and SkillD right. SkillC and any other tag keep whatever velocity the body already has.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Skill : MonoBehaviour
{
    Rigidbody2D body2d;
    public float speed = 1;
    public float duration = 1.5f;

    Vector3 LeftUp = new Vector3(-1, 1, 0);
    Vector3 LeftDown = new Vector3(-1, -1, 0);
    Vector3 movingVector = new Vector3(-1, 1, 0);
    int direction;

    void Start()
    {
        body2d = GetComponent<Rigidbody2D>();
        // Random.Range(-10, 10) returns -10 to 9, of which ten values are non-negative, so each
        // direction has even odds.
        direction = Random.Range(-10, 10) >= 0 ? 1 : -1;
        StartCoroutine(disappearInSeconds(duration));
    }

    void Update()
    {
        switch (this.gameObject.tag)
        {
            case "SkillA":
                body2d.velocity = new Vector2(speed * direction, 0f);
                break;
            case "SkillB":
                body2d.velocity = new Vector2(speed, -speed);
                break;
            case "SkillC":
                break;
            case "SkillD":
                body2d.velocity = new Vector2(speed, 0f);
                break;
        }
    }

    IEnumerator disappearInSeconds(float second)
    {
        yield return new WaitForSeconds(second);
        GameObjectUtil.Destroy(this.gameObject);
    }
}
