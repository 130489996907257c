/*
 * Spawns stone and item prefabs at y 120 over a random x, on a timer run by Update. In normal play
 * it spawns at frequency times per second, and each spawn is an item with chance itemRatio and
 * otherwise a stone. While an item fever or stone fever still has seconds left, only that kind
 * spawns, magnitude times faster. The two fever timers exclude each other and share one last-spawn
 * time with normal play.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoneGenerator : MonoBehaviour {
	public float frequency = 1.0f;
	public int maxScale = 2;
	public bool uraFlag;
	public GameObject stone;
	public List<GameObject> items = new List<GameObject>();
	public float itemRatio = 0.1f;
    public float itemFeverMagnitude = 5.0f;
    public float stoneFeverMagnitude = 5.0f;

    private float _itemFever;
    private float _stoneFever;

    public float itemFever
    {
        get { return _itemFever; }
        // A new item fever is ignored while one is still running, and starting one cancels any
        // stone fever, so at most one fever is active.
        set
        {
            if (_itemFever <= 0)
            {
                _itemFever = value;
                _stoneFever = 0;
            }
        }
    }

    public float stoneFever
    {
        get { return _stoneFever; }
        set
        {
            if (_stoneFever <= 0)
            {
                _stoneFever = value;
                _itemFever = 0;
            }
        }
    }

    private float _last_gen_time;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (_itemFever > 0) {
            // With frequency 1 and itemFeverMagnitude 5 the interval is 0.2 s; a frequency of zero
            // makes it infinite, so nothing spawns.
            if (Time.time - _last_gen_time >= (1 / (frequency * itemFeverMagnitude)))
            {
                randomGenerateItem();
                _last_gen_time = Time.time;
            }
            _itemFever -= Time.deltaTime;
		}
        else if (_stoneFever > 0)
        {
            if (Time.time - _last_gen_time >= (1 / (frequency * stoneFeverMagnitude)))
            {
                GenerateStone();
                _last_gen_time = Time.time;
            }
            _stoneFever -= Time.deltaTime;
        }
		else if (Time.time - _last_gen_time >= (1 / frequency)) {
			_last_gen_time = Time.time;
			Generate ();
		}
	}
	
	void Generate() {
		if (Random.Range (0.0f, 1.0f) < itemRatio) {
			randomGenerateItem ();
		} else {
			GenerateStone();
		}
	}

	void GenerateStone () {
		GameObject obj = (GameObject)Instantiate (stone, new Vector3(getRandomPosX(), 120, 0), new Quaternion ());
		obj.transform.localScale *= getrandomScale ();
	}

	float getRandomPosX () {
		// The integer Range excludes 320, so x runs from -160 to 159.
		return Random.Range (0, 320) - 160;
	}

	int getrandomScale () {
		// The upper bound is exclusive, so maxScale 2 gives a scale of 1 or 2.
		return Random.Range (1, maxScale + 1);
	}

	void randomGenerateItem() {
		if (items.Count == 0) return;
		int index = Random.Range (0, items.Count);
		Instantiate (items [index], new Vector3(getRandomPosX(), 120, 0), new Quaternion ());
	}

	void OnCollisionEnter2D (Collision2D c) {

	}
}
