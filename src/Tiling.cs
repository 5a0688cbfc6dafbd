using UnityEngine;
using UnityEngine.UI;

public class Tiling : MonoBehaviour
{
    public Vector2 speed;
    private RectTransform rt;
    // Start is called before the first frame update
    void Start()
    {
        rt = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        // Looked up every frame, so swapping the sprite changes the wrap size immediately.
        Sprite sprite = GetComponent<Image>().sprite;

        Vector2 anchoredPosition = rt.anchoredPosition;

        // Offset wraps by texture width in pixels, so scrolling repeats every tile without the
        // position growing unbounded.
        anchoredPosition.x = (anchoredPosition.x + speed.x * Time.deltaTime) % sprite.texture.width;
        anchoredPosition.y = (anchoredPosition.y + speed.y * Time.deltaTime) % sprite.texture.height;

        rt.anchoredPosition = anchoredPosition;
    }
}
