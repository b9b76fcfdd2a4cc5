/*
 * Restricts clicks on a UI Image to its visibly opaque pixels by acting as a raycast filter. Start
 * caches the Image and checks that its sprite texture can be read, logging an error if it can't.
 * IsRaycastLocationValid maps each screen point into the sprite's texture and accepts the hit only
 * where alpha exceeds 0.1.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlphaButtonClickMask : MonoBehaviour, ICanvasRaycastFilter {

    protected Image _image;

    public void Start () {
        _image = GetComponent<Image>();
        Texture2D tex = _image.sprite.texture;
        bool message = false;
        if (tex != null) {
            try {
                // The result is discarded: the call only probes readability, since it throws
                // UnityException for a non-readable texture.
                tex.GetPixels32();
            } catch (UnityException e) {
                Debug.LogError(e.Message);
                message = true;
            }
        } else {
            message = true;
        }
        if (message) {
            Debug.LogError("This script need an Image with a readbale Texture2D to work.");
        }
    }

    public bool IsRaycastLocationValid (Vector2 sp, Camera eventCamera) {
        Vector2 local;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_image.rectTransform, sp, eventCamera, out local);
        // Maps local points from the rect's own origin onto 0..1, whatever its pivot. For example,
        // local x -25 in a 100-wide rect with a centre pivot (x -50) gives 0.25.
        Vector2 normPoint = new Vector2((local.x - _image.rectTransform.rect.x) / _image.rectTransform.rect.width, (local.y - _image.rectTransform.rect.y) / _image.rectTransform.rect.height);
        // Offsets into the sprite's own sub-rectangle, so atlas-packed sprites sample their own
        // pixels; e.g. normPoint x 0.25 on a sprite rect at x 64, width 128 gives pixel 96, then
        // divided by texture width to get UV.
        Vector2 spritePixelCoord = new Vector2(_image.sprite.rect.x + (normPoint.x * _image.sprite.rect.width), _image.sprite.rect.y + (normPoint.y * _image.sprite.rect.height));
        spritePixelCoord.x /= _image.sprite.texture.width;
        spritePixelCoord.y /= _image.sprite.texture.height;
        return (_image.sprite.texture.GetPixelBilinear(spritePixelCoord.x, spritePixelCoord.y).a > 0.1f);
    }
}
