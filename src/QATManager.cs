/*
 * Spawns QuyAnTrom prefab instances once at the level's start and again every 15 seconds while
 * none is present. Start picks from fixed lists of Score.currentLevel values whether one instance
 * (isQuy) or two (is2Quy) appear. Above level 60, two appear if an object named angelItem exists.
 * Start then loads the prefab from Resources and spawns at once, after which Update drives the
 * timer.
 */
using System;
using UnityEngine;

public class QATManager : MonoBehaviour
{
	private void Start()
	{
		// is2Quy is only ever set together with isQuy, so a level gets either the left instance
		// alone or both, never only the right one.
		if (Score.currentLevel == 4 || Score.currentLevel == 5 || Score.currentLevel == 9 || Score.currentLevel == 14 || Score.currentLevel == 21 || Score.currentLevel == 27 || Score.currentLevel == 32 || Score.currentLevel == 37 || Score.currentLevel == 44)
		{
			this.isQuy = true;
		}
		if (Score.currentLevel == 60 || Score.currentLevel == 59 || Score.currentLevel == 58 || Score.currentLevel == 57 || Score.currentLevel == 55 || Score.currentLevel == 53 || Score.currentLevel == 50 || Score.currentLevel == 46 || Score.currentLevel == 40 || Score.currentLevel == 42 || Score.currentLevel == 45)
		{
			this.is2Quy = true;
			this.isQuy = true;
		}
		if (Score.currentLevel > 60 && GameObject.Find("angelItem") != null)
		{
			this.is2Quy = true;
			this.isQuy = true;
		}
		this.quyantrom = (GameObject)Resources.Load("QuyAnTrom");
		this.Spawn();
	}

	private void Update()
	{
		this.delay += Time.deltaTime;
		if (this.delay >= 15f)
		{
			// While an object with that name exists, the timer is not reset, so this check repeats
			// every frame and a new spawn follows as soon as the old one is gone.
			if (GameObject.Find("QuyAnTrom") != null)
			{
				return;
			}
			this.Spawn();
			this.delay = 0f;
		}
	}

	private void Spawn()
	{
		// Spawn height depends on the level: up to level 30 it is 1.45, beyond that 1.65 (level 31
		// gives 1.65).
		if (Score.currentLevel <= 30)
		{
			this.y = 1.45f;
		}
		else
		{
			this.y = 1.65f;
		}
		if (this.isQuy)
		{
			// The left instance at x -4.3 is turned 180 degrees about y and marked moveRight; the
			// right instance at x 4.3 keeps the default rotation and moveRight false.
			GameObject leftThief = UnityEngine.Object.Instantiate<GameObject>(this.quyantrom, new Vector3(-4.3f, this.y, 0f), Quaternion.Euler(new Vector3(0f, 180f, 0f)));
			leftThief.name = "QuyAnTrom";
			leftThief.GetComponent<QuyAnTrom>().moveRight = true;
		}
		if (this.is2Quy)
		{
			GameObject rightThief = UnityEngine.Object.Instantiate<GameObject>(this.quyantrom, new Vector3(4.3f, this.y, 0f), Quaternion.Euler(new Vector3(0f, 0f, 0f)));
			rightThief.name = "QuyAnTrom";
			rightThief.GetComponent<QuyAnTrom>().moveRight = false;
		}
	}

	private float delay;

	private GameObject quyantrom;

	private bool isQuy;

	private bool is2Quy;

	private float y;
}
