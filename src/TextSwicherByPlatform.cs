/*
 * Sets the attached Text component to textForPC when the scene starts, after Awake caches the
 * component.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class TextSwicherByPlatform : MonoBehaviour
{
    public string textForPC = "PC用テキスト";
    public string textForSmartPhone = "スマートフォン用テキスト";

    private Text _text;

    void Awake()
    {
        _text = GetComponent<Text>();
    }

	void Start ()
	{
	    _text.text = textForPC;
	}
	
	void Update ()
	{
	}
}
