using UnityEngine;
using UnityEngine.UI;

public class SpriteAnimation : MonoBehaviour
{
    public bool isLooping = true;
    public string spriteName;
    private Sprite[] oneShotSprites;
    private float oneShotTimeToChange;

    // this is the selected sprite set provided in the spritename string
    private Sprite[] sprites = null;
    private float timeToChange;

    private int currentSpriteIndex = -1;
    /// <summary>
    /// A huge elapsed time makes the next Update switch frames at once.
    /// </summary>
    private float timeSinceLastChange = 99999;
    private bool isPaused = false;
    private bool isReverse = false;
    private Image image;
    private SpriteRenderer spriteRenderer;
    private AnimationFactory animationFactory;
    private bool isAwake = false;
    private string loadSpriteOnStart;

    private void Awake()
    {
        oneShotSprites = null;
        isPaused = false;
        image = GetComponent<Image>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        isAwake = true;

        // spriteName is cleared so Load doesn't treat the inspector value as already loaded. Since
        // the factory isn't set yet, Load only stores the name for Start.
        string tempSpriteName = spriteName;
        spriteName = string.Empty;
        Load(tempSpriteName);
    }

    private void Start()
    {
        // Do an initial assignment of the imageToEdit based on the sprite set
        animationFactory = GameObject.Find("GlobalData").GetComponent<AnimationFactory>();

        if (!string.IsNullOrEmpty(loadSpriteOnStart))
        {
            Load(loadSpriteOnStart);
        }
    }

    public void Load(string newSpriteName)
    {
        // Until Start has found the factory, the request is deferred, and only the latest one is
        // kept.
        if (animationFactory == null)
        {
            loadSpriteOnStart = newSpriteName;
            return;
        }

        if (string.IsNullOrEmpty(newSpriteName) || newSpriteName == spriteName)
            return;

        spriteName = newSpriteName;

        if (!isAwake)
            return;

        animationFactory.GetSpriteData(spriteName, out sprites, out timeToChange);

        // Forces one step even while paused so the new set can show a frame right away; the pause
        // state is restored afterwards.
        bool wasPaused = isPaused;
        isPaused = false;
        Update();
        isPaused = wasPaused;
    }

    public void PlayOneShot(string oneShotSpriteName)
    {
        // Lets a one-shot play before Start has run.
        if (animationFactory == null)
            Start();

        animationFactory.GetSpriteData(oneShotSpriteName, out oneShotSprites, out oneShotTimeToChange);
        isReverse = false;
        SetToInitialFrame();
    }

    public void PlayReverseOnce()
    {
        isReverse = true;
        isPaused = false;
    }

    public void SetToInitialFrame()
    {
        bool tempReverse = isReverse;
        isReverse = false;

        // An index of -1 plus a huge elapsed time makes Update advance to frame 0 immediately.
        currentSpriteIndex = -1;
        timeSinceLastChange = 99999;

        Update();
        isReverse = tempReverse;
    }

    public void SetToFinalFrame()
    {
        bool tempReverse = isReverse;
        bool tempPaused = isPaused;

        isPaused = false;
        isReverse = false;

        // Update adds one, so with 5 sprites index 3 becomes 4, the last frame. Needs a loaded
        // sprite set.
        currentSpriteIndex = sprites.Length - 2;
        timeSinceLastChange = 99999;

        Update();

        isReverse = tempReverse;
        isPaused = tempPaused;
    }

    public void PauseAnimation(bool setToInitialFrame = true)
    {
        if (setToInitialFrame)
            SetToInitialFrame();

        isPaused = true;
    }

    public void UnpauseAnimation()
    {
        isPaused = false;
    }

    private void Update()
    {
        // Do an animation update if necessary
        if (isPaused)
            return;

        timeSinceLastChange += Time.deltaTime;

        if (oneShotSprites == null)
        {
            if (sprites == null || sprites.Length == 0)
                return;

            if (timeSinceLastChange > timeToChange)
            {
                // move onto the next frame
                if (isReverse)
                    currentSpriteIndex--;
                else
                    currentSpriteIndex++;

                if (currentSpriteIndex < 0)
                    currentSpriteIndex = 0;

                // Determine if we have gone back as far as we want to go
                if (currentSpriteIndex == 0 && isReverse)
                {
                    isReverse = false;
                    isPaused = true;
                }

                // Determine if we have gone as far as we can go on this animation set
                if (currentSpriteIndex >= sprites.Length)
                {
                    if (!isLooping)
                    {
                        // A non-looping set pauses on its last valid frame.
                        PauseAnimation(false);
                        currentSpriteIndex = sprites.Length - 1;
                    }
                    else
                    {
                        currentSpriteIndex = 0;
                    }
                }

                // set the image to the sprite
                if (image != null)
                {
                    image.sprite = sprites[currentSpriteIndex];
                }
                else
                {
                    spriteRenderer.sprite = sprites[currentSpriteIndex];
                }

                timeSinceLastChange = 0;
            }
        }
        else
        {
            if (timeSinceLastChange > oneShotTimeToChange)
            {
                // move onto the next frame
                currentSpriteIndex++;

                // Determine if we have gone as far as we can go on this animation set
                if (currentSpriteIndex >= oneShotSprites.Length)
                {
                    // After a one-shot, the looping set resumes from index 0 at the next frame
                    // change. With no looping set, the SpriteRenderer, if any, is cleared and the
                    // animation pauses.
                    oneShotSprites = null;
                    currentSpriteIndex = -1;
                    if (sprites == null || sprites.Length == 0)
                    {
                        if (spriteRenderer != null)
                        {
                            spriteRenderer.sprite = null;
                        }
                        isPaused = true;
                    }
                }
                else if (image != null)
                {
                    image.sprite = oneShotSprites[currentSpriteIndex];
                }
                else
                {
                    spriteRenderer.sprite = oneShotSprites[currentSpriteIndex];
                }

                timeSinceLastChange = 0;
            }
        }
    }
}
