/*
 * Toggles an Image's overrideSprite between two sprites, with usingDefaultSprite recording which
 * one is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwapSprites : MonoBehaviour
{
    public Sprite DefaultSprite;
    public Sprite SecondSprite;
    
    private Image ImageSwapSprite;
    bool usingDefaultSprite = true;

    void Start()
    {
        ImageSwapSprite = GetComponent<Image>();
    }

    public void SwapSprite()
    {
        if (ImageSwapSprite != null)
        {
            if (usingDefaultSprite)
            {
                ImageSwapSprite.overrideSprite = SecondSprite;
            }
            else
            {
                ImageSwapSprite.overrideSprite = DefaultSprite;
            }
        }
        // The flag flips even when no Image was found, so it still follows the number of swap
        // calls.
        usingDefaultSprite = !usingDefaultSprite;
    }

    public void UseSecondSprite()
    {
        // Repeated calls leave the second sprite in place instead of toggling back.
        if (usingDefaultSprite)
        {
            ImageSwapSprite.overrideSprite = SecondSprite;
            usingDefaultSprite = false;
        }
    }
}
