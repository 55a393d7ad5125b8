/*
 * Holds one list entry's name text, sprite image and equipped-marker image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ListItemFields : MonoBehaviour {
    public Text Name;
    public Image spriteImage;
    public Image EquippedImage;
}
