/*
 * Loops the attached Image through the sprites at fps frames per second since level load.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimateFrames : MonoBehaviour
{
    public Sprite[] sprites;
    public float fps;

    void Update()
    {
        int index = Mathf.FloorToInt((Time.timeSinceLevelLoad * fps) % sprites.Length);
        GetComponent<Image>().sprite = sprites[index];
    }
}
