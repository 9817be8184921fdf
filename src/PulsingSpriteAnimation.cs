/*
 * Plays the sprites in order, spread evenly over timePulsing, then rests on the first sprite for
 * timeBetweenPulse before repeating.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PulsingSpriteAnimation : MonoBehaviour
{
    public float timeBetweenPulse;
    public float timePulsing;

    public List<Sprite> animation;
    float timeUntilNextSprite;
    float timeBetweenSprites;

    SpriteRenderer spriteRenderer;
    int curAnimationIndex;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        curAnimationIndex = 0;
        spriteRenderer.sprite = animation[curAnimationIndex];

        // Example: timePulsing 1 with 4 sprites gives 0.25 seconds per sprite.
        timeBetweenSprites = timePulsing / animation.Count;

    }

    void Update()
    {
        timeUntilNextSprite -= Time.deltaTime;
        if (timeUntilNextSprite < 0)
        {
            timeUntilNextSprite = timeBetweenSprites;
            // Past the last sprite it wraps to index 0 and waits timeBetweenPulse instead of the
            // per-sprite time.
            curAnimationIndex++;
            if (curAnimationIndex >= animation.Count())
            {
                curAnimationIndex = 0;
                timeUntilNextSprite = timeBetweenPulse;
            }
            spriteRenderer.sprite = animation[curAnimationIndex];
        }
    }
}
