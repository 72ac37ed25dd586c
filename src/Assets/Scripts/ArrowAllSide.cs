/*
 * Drives a four-direction arrow made of a next-direction sprite, a current-direction sprite and an
 * Animator, using the red arrow images from the AllSide folder. The stored NextArrowType and
 * CurrentArrowType decide which sprites LoadArrowImages assigns. ArrowSwitch starts a direction's
 * animation by writing an ArrowStatus integer. Each Stop method writes the matching stop value and
 * then reloads both sprites, so callers should update the stored types before calling it.
 */
using UnityEngine;

public class ArrowAllSide : MonoBehaviour {
    public Animator ArrowAnimation;
    public SpriteRenderer spriteArrowNext;
    public SpriteRenderer spriteArrowCurrent;

    public enum ArrowType {
        NotSelected,
        Left,
        Right,
        Up,
        Down,
    }

    /// <summary>
    /// Defaults to NotSelected, which no image is mapped to, so a renderer keeps its existing
    /// sprite until a direction is assigned.
    /// </summary>
    ArrowType nextArrowType;
    public ArrowType NextArrowType {
        get { return nextArrowType; }
        set { nextArrowType = value; }
    }
    ArrowType currentArrowType;
    public ArrowType CurrentArrowType {
        get { return currentArrowType; }
        set { currentArrowType = value; }
    }

    // Use this for initialization
    void Start() {
    }

    public void ArrowHide() {
        spriteArrowCurrent.gameObject.SetActive(false);
        spriteArrowNext.gameObject.SetActive(false);
    }

    public void ArrowShow() {
        spriteArrowCurrent.gameObject.SetActive(true);
        spriteArrowNext.gameObject.SetActive(true);
    }

    /// <summary>
    /// Builds each renderer's sprite from its own stored type independently. For example, next = Up
    /// and current = Left loads ArrowUpRed into the next renderer and ArrowLeftRed into the current
    /// one.
    /// </summary>
    public void LoadArrowImages() {
        switch (nextArrowType) {
            case ArrowType.Left:
                spriteArrowNext.sprite = Resources.Load<Sprite>("MainGame/Arrows/AllSide/ArrowLeftRed");
                break;
            case ArrowType.Right:
                spriteArrowNext.sprite = Resources.Load<Sprite>("MainGame/Arrows/AllSide/ArrowRightRed");
                break;
            case ArrowType.Up:
                spriteArrowNext.sprite = Resources.Load<Sprite>("MainGame/Arrows/AllSide/ArrowUpRed");
                break;
            case ArrowType.Down:
                spriteArrowNext.sprite = Resources.Load<Sprite>("MainGame/Arrows/AllSide/ArrowDownRed");
                break;
        }
        switch (currentArrowType) {
            case ArrowType.Left:
                spriteArrowCurrent.sprite = Resources.Load<Sprite>("MainGame/Arrows/AllSide/ArrowLeftRed");
                break;
            case ArrowType.Right:
                spriteArrowCurrent.sprite = Resources.Load<Sprite>("MainGame/Arrows/AllSide/ArrowRightRed");
                break;
            case ArrowType.Up:
                spriteArrowCurrent.sprite = Resources.Load<Sprite>("MainGame/Arrows/AllSide/ArrowUpRed");
                break;
            case ArrowType.Down:
                spriteArrowCurrent.sprite = Resources.Load<Sprite>("MainGame/Arrows/AllSide/ArrowDownRed");
                break;
        }
    }

    /// <summary>
    /// Writes the stop value for Left (4), which is the start value 3 from ArrowSwitch plus one.
    /// The same pairing holds for Right 1/2, Up 5/6 and Down 7/8, and these integers must agree
    /// with the transitions in the Animator Controller.
    /// </summary>
    public void StopLeft() {
        ArrowAnimation.SetInteger("ArrowStatus", 4);
        LoadArrowImages();
    }

    public void StopRight() {
        ArrowAnimation.SetInteger("ArrowStatus", 2);
        LoadArrowImages();
    }

    public void StopUp() {
        ArrowAnimation.SetInteger("ArrowStatus", 6);
        LoadArrowImages();
    }

    public void StopRDown() {
        ArrowAnimation.SetInteger("ArrowStatus", 8);
        LoadArrowImages();
    }

    // Update is called once per frame
    void Update() {
    }

    /// <summary>
    /// Only changes the animation parameter and loads no sprites. NotSelected is ignored, leaving
    /// the previous ArrowStatus in place.
    /// </summary>
    public void ArrowSwitch(ArrowType type) {
        switch (type) {
            case ArrowType.NotSelected:
                break;
            case ArrowType.Left:
                ArrowAnimation.SetInteger("ArrowStatus", 3);
                break;
            case ArrowType.Right:
                ArrowAnimation.SetInteger("ArrowStatus", 1);
                break;
            case ArrowType.Up:
                ArrowAnimation.SetInteger("ArrowStatus", 5);
                break;
            case ArrowType.Down:
                ArrowAnimation.SetInteger("ArrowStatus", 7);
                break;
        }
    }
}
