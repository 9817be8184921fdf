/*
 * Steps through the sprite list one sprite per tick, at random intervals between timeMin and
 * timeMax. It starts at a random sprite and moves in a direction picked at random, keeping that
 * direction for a run of ticks.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RandomSpriteAnimation : MonoBehaviour
{
    public float timeMin;
    public float timeMax;

    public List<Sprite> animation;
    float timeUntilNextSprite;

    SpriteRenderer spriteRenderer;
    int curAnimationIndex;

    int ticksToKeepGoing;
    bool isIncreasing;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        timeUntilNextSprite = Random.Range(timeMin, timeMax);
        curAnimationIndex = Random.Range(0, animation.Count());
        spriteRenderer.sprite = animation[curAnimationIndex];
    }

    void Update()
    {
        timeUntilNextSprite -= Time.deltaTime;
        if (timeUntilNextSprite < 0)
        {
            timeUntilNextSprite = Random.Range(timeMin, timeMax);
            if (ticksToKeepGoing > 0)
            {
                ticksToKeepGoing--;
            }
            else
            {
                // A new direction lasts half the sprite count in ticks; Convert.ToInt32 rounds
                // half to even, so 5 sprites give 2.
                ticksToKeepGoing = System.Convert.ToInt32(animation.Count() * 0.5f);
                isIncreasing = Random.Range(0, 2) == 1;
            }
            if (isIncreasing)
            {
                 curAnimationIndex++;
                // Stepping off an end bounces back: with 4 sprites, index 4 becomes 2, the
                // direction reverses and one more tick keeps it.
                if (curAnimationIndex >= animation.Count())
                {
                    curAnimationIndex -= 2;
                    isIncreasing = false;
                    ticksToKeepGoing = 1;
                }
            }
            else
            {
                curAnimationIndex--;
                if (curAnimationIndex < 0)
                {
                    curAnimationIndex += 2;
                    isIncreasing = true;
                    ticksToKeepGoing = 1;
                }
            }
            spriteRenderer.sprite = animation[curAnimationIndex];
        }
    }
}
