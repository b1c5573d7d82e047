/*
 * A draggable answer piece whose label is read from its first child Text. If it is dropped within
 * 1 unit of the grid cell that the current level pairs with that label, it snaps there and counts
 * toward finishing the level; otherwise it goes back to where the drag began. OnMouseDown records
 * the start position and moves the piece under parentobj. OnMouseUp must call CheckPosition before
 * ComeBack, because ComeBack reads completedDraw. All level data and the completion counter live
 * on MagicGrid.
 */
using UnityEngine;
using UnityEngine.UI;


public class DragCube : MonoBehaviour
{

	Vector3 offset;
	Vector3 screenPoint;
	Vector3 startPosition;
	public Transform parentobj;
	public Transform childobj;
	string whatField;

	public AudioSource AudSrc;
	public AudioClip ClickSnd;
	public AudioClip CompletedSnd;
	public AudioClip WinPanelSnd;
	public AudioClip BackSnd;

	bool completedDraw;

	public void OnEnable()
	{ }


	public void OnMouseDown()
	{
		if (!MagicGrid.instance.RestartPanel.activeInHierarchy)
		{
			whatField = gameObject.transform.GetChild(0).GetComponent<Text>().text;
			AudSrc.PlayOneShot(ClickSnd);
			startPosition = gameObject.transform.position;
			// Keeping the piece's screen depth (z) lets ScreenToWorldPoint map the pointer onto
			// the piece's own plane while dragging.
			screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
			// While dragging, the piece sits under parentobj; ComeBack puts it back under
			// childobj.
			gameObject.transform.parent = parentobj;
		}
	}

	public void OnMouseDrag()
	{
		if (!MagicGrid.instance.RestartPanel.activeInHierarchy)
		{
			whatField = gameObject.transform.GetChild(0).GetComponent<Text>().text;
			Vector3 objPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			Vector3 position = Camera.main.ScreenToWorldPoint(objPosition);
			transform.position = position;
		}
	}


	public void OnMouseUp()
	{
		// Destroy is deferred to the end of the frame, so ComeBack still runs after CheckPosition
		// has called Destroy(this).
		CheckPosition();
		ComeBack();
	}

	public void ComeBack()
	{
		if (!MagicGrid.instance.RestartPanel.activeInHierarchy)
		{
			Debug.Log("Krene" + completedDraw);
			Debug.Log(completedDraw + "StaJe");
			if (!completedDraw)
			{
				gameObject.transform.parent = childobj;
				gameObject.transform.position = startPosition;
				AudSrc.PlayOneShot(BackSnd);
			}
			else
			{
				// Only this component is removed: the piece stays where it snapped but no longer
				// responds to the mouse.
				Destroy(this);
			}
		}
	}

	public void CheckPosition()
	{
		if (MagicGrid.instance.timerMain > 0)
		{
			for (int i = 0; i < MagicGrid.instance._listGridAttributes[MagicGrid.instance.WhatLevel].answersString.Length; i++)
			{
				// correctFields holds 1-based cell numbers, so a value of 5 checks child 4 of
				// parentGrid.
				if (whatField.Equals(MagicGrid.instance._listGridAttributes[MagicGrid.instance.WhatLevel].answersString[i]) && Vector3.Distance(transform.position, MagicGrid.instance.parentGrid.transform.GetChild(MagicGrid.instance._listGridAttributes[MagicGrid.instance.WhatLevel].correctFields[i] - 1).transform.position) < 1f)
				{
					gameObject.transform.position = MagicGrid.instance.parentGrid.transform.GetChild(MagicGrid.instance._listGridAttributes[MagicGrid.instance.WhatLevel].correctFields[i] - 1).transform.position;

					// Overwriting both entries with 200 uses up this answer slot, so a second
					// piece with the same label cannot claim the same cell.
					MagicGrid.instance._listGridAttributes[MagicGrid.instance.WhatLevel].correctFields[i] = 200;
					MagicGrid.instance._listGridAttributes[MagicGrid.instance.WhatLevel].answersString[i] = "200";
					completedDraw = true;
					MagicGrid.completedBr++;
					AudSrc.PlayOneShot(CompletedSnd);

					// The level is won when the static counter reaches the number of answers; with
					// 4 answers, the fourth snap opens ContinuePanel.
					if (MagicGrid.completedBr == MagicGrid.instance._listGridAttributes[MagicGrid.instance.WhatLevel].answersString.Length)
					{
						MagicGrid.instance.ContinuePanel.SetActive(true);
						AudSrc.PlayOneShot(WinPanelSnd);
						MagicGrid.instance.StopCoroutine("DecreseTimer");
                        MagicGrid.instance.coinInt = MagicGrid.instance.coinInt + 10;
                        MagicGrid.instance.coinText.text = MagicGrid.instance.coinInt.ToString();
                        PlayerPrefs.SetInt("CoinMagic", MagicGrid.instance.coinInt);
                        if (PlayerPrefs.HasKey("Coins"))
                        {
                            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 10);
                        }
                        else
                        {
                            // With no stored total, the value starts at 110, which is the default
                            // of 100 used elsewhere plus this 10-coin reward.
                            PlayerPrefs.SetInt("Coins", 110);
                        }
                        PlayerPrefs.Save();
						Debug.Log("CoinMagic iznosi " + MagicGrid.instance.coinInt.ToString());
						Debug.Log("\t\tUKUPAN SKOR IZNOSI \t" + PlayerPrefs.GetInt("Coins"));
					}

					Destroy(this);
					// A drop fills at most one answer slot.
					break;
				}
			}

		}
	}
}
