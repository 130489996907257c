/*
 * Cycles the color of an attached Text and/or SpriteRenderer through red, green and blue, holding
 * each one for 10 frames.
 */
using UnityEngine;
using UnityEngine.UI;

public class RGBColorfulize : MonoBehaviour
{

    private int _frameCounter;
    private Text _text;
    private SpriteRenderer _sprite_renderer;

    // Use this for initialization
    void Awake ()
    {
        _text = GetComponent<Text>();
        _sprite_renderer = GetComponent<SpriteRenderer>();
    }

    // Use this for initialization
    void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
        if (_text != null)
        {
            // Frames 0 to 9 give red, 10 to 19 green and 20 to 29 blue, and frame 30 starts over
            // at red.
            switch((_frameCounter / 10) % 3)
            {
            case 0:
                // The whole color is replaced, so any alpha set elsewhere goes back to 1.
                _text.color = Color.red;
                break;
            case 1:
                _text.color = Color.green;
                break;
            case 2:
                _text.color = Color.blue;
                break;
            }
        }

        if (_sprite_renderer != null)
        {
            switch ((_frameCounter / 10) % 3)
            {
            case 0:
                _sprite_renderer.color = Color.red;
                break;
            case 1:
                _sprite_renderer.color = Color.green;
                break;
            case 2:
                _sprite_renderer.color = Color.blue;
                break;
            }
        }
        // Counts frames, not time, so the cycle speed follows the frame rate.
        ++_frameCounter;
    }
}
