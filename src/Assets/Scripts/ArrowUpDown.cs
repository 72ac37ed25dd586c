/*
 * Drives a two-direction (Up/Down) arrow with a next and a current sprite and an Animator
 * parameter named ArrowStatus. The stored NextArrowType and CurrentArrowType pick the sprites when
 * LoadArrowImages runs. ArrowSwitch and the two Stop methods write integers that the Animator's
 * transitions read.
 */
using UnityEngine;

public class ArrowUpDown : MonoBehaviour {
    public Animator ArrowAnimation;
    public SpriteRenderer spriteArrowNext;
    public SpriteRenderer spriteArrowCurrent;

    public enum ArrowType {
        NotSelected,
        Up,
        Down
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
    /// Uses the sprites named ArrowUpDown and ArrowDownDown for Up and Down. NotSelected leaves a
    /// renderer unchanged.
    /// </summary>
    public void LoadArrowImages() {
        switch (nextArrowType) {
            case ArrowType.Up:
                spriteArrowNext.sprite = Resources.Load<Sprite>("MainGame/Arrows/UpDown/ArrowUpDown");
                break;
            case ArrowType.Down:
                spriteArrowNext.sprite = Resources.Load<Sprite>("MainGame/Arrows/UpDown/ArrowDownDown");
                break;
        }
        switch (currentArrowType) {
            case ArrowType.Up:
                spriteArrowCurrent.sprite = Resources.Load<Sprite>("MainGame/Arrows/UpDown/ArrowUpDown");
                break;
            case ArrowType.Down:
                spriteArrowCurrent.sprite = Resources.Load<Sprite>("MainGame/Arrows/UpDown/ArrowDownDown");
                break;
        }
    }

    /// <summary>
    /// StopUp writes 2 and StopDown writes 4, while ArrowSwitch writes 3 for Up and 1 for Down.
    /// Whatever the Animator Controller expects for ArrowStatus must line up with these values.
    /// </summary>
    public void StopUp() {
        ArrowAnimation.SetInteger("ArrowStatus", 2);
        LoadArrowImages();
    }

    public void StopDown() {
        ArrowAnimation.SetInteger("ArrowStatus", 4);
        LoadArrowImages();
    }

    // Update is called once per frame
    void Update() {

    }

    public void ArrowSwitch(ArrowType type) {
        switch (type) {
            case ArrowType.NotSelected:
                break;
            case ArrowType.Up:
                ArrowAnimation.SetInteger("ArrowStatus", 3);
                break;
            case ArrowType.Down:
                ArrowAnimation.SetInteger("ArrowStatus", 1);
                break;
        }
    }
}
