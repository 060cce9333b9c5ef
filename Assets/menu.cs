/*
 * Drives a sprite panel that follows the camera vertically and is controlled through static flags
 * set elsewhere: einblenden slides it in, ausblenden slides it out, and the buy, feedback and
 * waiting flags override its image and toggle the shop, replay and close buttons every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class menu : MonoBehaviour
{
	public Sprite[] gfx;

	public SpriteRenderer sprite;

	[NonSerialized] public static bool einblenden;

	[NonSerialized] public static bool ausblenden;

	public int randomInt;

	public float movey;

	public Transform cammain;

	public GameObject button;

	public GameObject replayButton;

	public Sprite buy;

	public Sprite buyNotAvailable;

	public Sprite badreturn;

	public Sprite goodreturn;

	public Sprite shopwaiting;

	public GameObject shop;

	public GameObject closeButtonForFeedback;

	[NonSerialized] public static bool buymenu;

	[NonSerialized] public static bool buymenuNotAvailable;

	[NonSerialized] public static bool buyInProgress;

	[NonSerialized] public static bool badfeedback;

	[NonSerialized] public static bool goodfeedback;

	[NonSerialized] public static bool showReplayButton;

	public menu()
	{
		movey = -3f;
	}

	static menu()
	{
	}

	public void Start()
	{
		// With int bounds the upper limit is exclusive, so the index stays within gfx.
		randomInt = UnityEngine.Random.Range(0, gfx.Length);
		sprite.enabled = false;
		movey = -3f;
		closeButtonForFeedback.SetActive(false);
	}

	public void Update()
	{
		// Only y follows the camera; movey is the offset, -3 hidden below and 0 at rest.
		transform.position = transform.position with { y = cammain.position.y + movey };
		if (einblenden)
		{
			sprite.enabled = true;
			sprite.sprite = gfx[randomInt];
			// Rises 3 units per second, so from -3 it reaches 0 in about one second, then stops
			// and shows the button.
			movey += Time.deltaTime * 3;
			if (movey > 0f)
			{
				movey = 0f;
				einblenden = false;
				button.SetActive(true);
			}
			closeButtonForFeedback.SetActive(false);
		}
		replayButton.SetActive(showReplayButton && !buymenu && !goodfeedback && !badfeedback);
		if (ausblenden)
		{
			button.SetActive(false);
			// Sinks at 5 units per second, about 0.6 seconds from 0 to past -3; a new random image
			// is then chosen for the next slide-in.
			movey -= Time.deltaTime * 5;
			if (movey < -3f)
			{
				randomInt = UnityEngine.Random.Range(0, gfx.Length);
				movey = -3f;
				ausblenden = false;
				sprite.enabled = true;
			}
		}
		if (buymenu)
		{
			sprite.enabled = true;
			if (buymenuNotAvailable)
			{
				sprite.sprite = buyNotAvailable;
			}
			else
			{
				sprite.sprite = buy;
			}
			button.SetActive(false);
		}
		if (goodfeedback)
		{
			// Feedback clears buymenu after the buy block has run, so the shop check below hides
			// the shop in the same frame.
			buymenu = false;
			sprite.enabled = true;
			sprite.sprite = goodreturn;
			closeButtonForFeedback.SetActive(true);
		}
		if (badfeedback)
		{
			buymenu = false;
			sprite.enabled = true;
			sprite.sprite = badreturn;
			closeButtonForFeedback.SetActive(true);
		}
		shop.SetActive(buymenu && !buymenuNotAvailable);
		// Checked last, so the waiting image replaces any buy or feedback image and the shop stays
		// hidden.
		if (buyInProgress)
		{
			sprite.enabled = true;
			sprite.sprite = shopwaiting;
			shop.SetActive(false);
		}
	}

	public void Main()
	{
	}
}
