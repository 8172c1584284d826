/*
 * Swaps a sprite between Normal and Hover on mouse enter and exit, and on click plays a click
 * sound and loads the Target scene.
 */
using UnityEngine;

public class ShopPlayToGame : MonoBehaviour
{
	private void Start()
	{
		this.render = base.GetComponent<SpriteRenderer>();
	}

	private void OnMouseExit()
	{
		this.render.sprite = this.Normal;
	}

	private void OnMouseEnter()
	{
		this.render.sprite = this.Hover;
	}

	private void OnMouseDown()
	{
		// When currentLevel + 1 is a multiple of 5 (levels 4, 9, 14 and so on), the score and
		// ItemManager.num are saved under keys ending with the level number.
		if ((Score.currentLevel + 1) % 5 == 0)
		{
			PlayerPrefs.SetInt("MocScore" + Score.currentLevel, Score.score);
			PlayerPrefs.SetInt("NumBoom" + Score.currentLevel, ItemManager.num);
		}
		SoundsEffect.Instance.MakeClickSound();
		if (Score.currentLevel == 3 || Score.currentLevel == 30 || Score.currentLevel == 60)
		{
			Application.LoadLevel("Target");
		}
		else
		{
			Application.LoadLevel("Target");
		}
	}

	public Sprite Normal;

	public Sprite Hover;

	private SpriteRenderer render;
}
