/*
 * Drives a two-direction (Left/Right) arrow with a next and a current sprite and an Animator
 * parameter named ArrowStatus. Callers set the stored types, start an animation with ArrowSwitch,
 * and finish with StopLeft or StopRight. The Stop methods also reload both sprites from the stored
 * types.
 */
using UnityEngine;

public class ArrowLeftRight : MonoBehaviour {
    public Animator ArrowAnimation;
    public SpriteRenderer spriteArrowNext;
    public SpriteRenderer spriteArrowCurrent;

    public enum ArrowType {
        NotSelected,
        Left,
        Right
    }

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

    /// <summary>
    /// Only Left and Right have images. NotSelected leaves the renderer's sprite as it was.
    /// </summary>
    public void LoadArrowImages() {
        switch (nextArrowType) {
            case ArrowType.Left:
                spriteArrowNext.sprite = Resources.Load<Sprite>("MainGame/Arrows/LeftRight/ArrowLeft");
                break;
            case ArrowType.Right:
                spriteArrowNext.sprite = Resources.Load<Sprite>("MainGame/Arrows/LeftRight/ArrowRight");
                break;
        }
        switch (currentArrowType) {
            case ArrowType.Left:
                spriteArrowCurrent.sprite = Resources.Load<Sprite>("MainGame/Arrows/LeftRight/ArrowLeft");
                break;
            case ArrowType.Right:
                spriteArrowCurrent.sprite = Resources.Load<Sprite>("MainGame/Arrows/LeftRight/ArrowRight");
                break;
        }
    }

    /// <summary>
    /// The stop values are Left 4 and Right 2, one above the start values 3 and 1 that ArrowSwitch
    /// writes. They must match the ArrowStatus conditions in the Animator Controller.
    /// </summary>
    public void StopLeft() {
        ArrowAnimation.SetInteger("ArrowStatus", 4);
        LoadArrowImages();
    }

    public void StopRight() {
        ArrowAnimation.SetInteger("ArrowStatus", 2);
        LoadArrowImages();
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// NotSelected writes nothing, so the Animator keeps its last ArrowStatus value.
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
        }
    }
}
