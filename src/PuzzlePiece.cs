/*
 * Lets the player drag a puzzle piece together with every piece sharing its parent group, then
 * snaps that group onto another group when a grid neighbour is dropped close enough. Each piece
 * polls the mouse in Update: a press on its own collider starts dragging the parent, and release
 * disables dragging and flags one positioning pass. That pass searches Puzzle.AllPuzzlePieces for
 * pieces of other groups within snap range and checks grid adjacency. It then moves the group
 * toward its slot until 0.2 seconds have passed, merges its children into the target group and
 * destroys the old parent. Shared state lives in static Puzzle fields such as the piece list, grid
 * width and z-height counters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PuzzlePiece : MonoBehaviour
{
	private Vector3 dropPos;

	private Vector3 snapPos;

	private Vector3 screenPoint;

	private Vector3 offset;

	private Vector3 offsetKomadicRoditelj;

	public Vector3 curPosition;

	/// <summary>
	/// True from a press on this piece until release; while set, Update moves the group every
	/// frame.
	/// </summary>
	private bool bStartDrag;

	private float backTime;

	public PuzzleData.Strana StrGore;

	public PuzzleData.Strana StrDole;

	public PuzzleData.Strana StrLevo;

	public PuzzleData.Strana StrLesno;

	public PuzzleData.Rotacija rotacija;

	public int redniBroj;

	private float najbliza;

	private float najbliza2;

	private float offsetPuzzle;

	private bool bOKPos = true;

	/// <summary>
	/// Cleared on release and set again once the post-release pass runs past 0.2 seconds; while
	/// false, Update runs the snapping logic instead of input handling.
	/// </summary>
	private bool bEnableDrag = true;

	/// <summary>
	/// Pieces from SnapList that pass the adjacency test in IspitajMogucnostSpajanja; only the
	/// first entry becomes the snap target.
	/// </summary>
	private List<PuzzleData.PuzzlePieceData> SnapListOK = new List<PuzzleData.PuzzlePieceData>();

	/// <summary>
	/// Pieces within najbliza of the tested piece, measured in XY only, that belong to a different
	/// parent group.
	/// </summary>
	private List<PuzzleData.PuzzlePieceData> SnapList = new List<PuzzleData.PuzzlePieceData>();

	private GameObject pozadina2;

	private float maxPomeranjeX;

	private float maxPomeranjeY;

	private Vector3 PocPosVanEkr = Vector3.zero;

	private Vector3 ZavrsnaPosVanEkr = Vector3.zero;

	/// <summary>
	/// Set on release so that the neighbour search runs once, on the first Update after dragging is
	/// disabled.
	/// </summary>
	private bool bPozicioniranje;

	/// <summary>
	/// Parent of the moved group and parent of the target group; both stay null when no snap was
	/// found.
	/// </summary>
	private Transform par1;

	private Transform par2;

	public float pomeranje;

	private float pom_pomeranje;

	private float startZPoz;

	private float backOutOfBorderTime;

	private bool bVanEkrana;

	private void Start()
	{
		pozadina2 = GameObject.Find("pozadina2");
		// Drop limits used by MouseStopDragItem: a third of the background's scale times 1.4, so a
		// scale of 15 gives 7 units either side of the origin.
		maxPomeranjeX = pozadina2.transform.localScale.x / 3f * 1.4f;
		maxPomeranjeY = pozadina2.transform.localScale.y / 3f * 1.4f;
		// Snap range is 10% wider than the first piece's spacing; najbliza2 holds the same value
		// and restores najbliza if it was ever lowered.
		najbliza = Puzzle.AllPuzzlePieces[0].razmak * Puzzle.AllPuzzlePieces[0].scaleX * 1.1f;
		najbliza2 = Puzzle.AllPuzzlePieces[0].razmak * Puzzle.AllPuzzlePieces[0].scaleX * 1.1f;
		// Grid step between neighbouring pieces, used to turn row and column differences into
		// position offsets.
		offsetPuzzle = Puzzle.AllPuzzlePieces[0].razmak * Puzzle.AllPuzzlePieces[0].scaleX;
	}

	private void Update()
	{
		try
		{
			if (bEnableDrag)
			{
				// Every piece sees the same mouse events; MouseBtnDown only starts a drag when the
				// raycast hits this piece.
				if (Input.GetMouseButtonDown(0) && !bStartDrag)
				{
					MouseBtnDown();
				}
				if (Input.GetMouseButtonUp(0) && bStartDrag)
				{
					// The controller's result only drives a log message; release handling
					// continues either way.
					if (PodesiKomade())
					{
						Debug.Log("Pozicija");
					}
					MouseStopDragItem();
				}
				if (bStartDrag)
				{
					MouseDragItem();
				}
			}
			if (!bEnableDrag)
			{
				// Time since release; MouseStopDragItem reset it to zero.
				backTime += Time.deltaTime;
				if (bPozicioniranje)
				{
					snapPos = Vector3.zero;
					if (najbliza2 > najbliza)
					{
						najbliza = najbliza2;
					}
					SnapListOK.Clear();
					SnapList.Clear();
					// First look for neighbours of the piece that was actually grabbed.
					for (int i = 0; i < Puzzle.ukupanBrKom; i++)
					{
						if (i == redniBroj)
						{
							continue;
						}
						PuzzleData.PuzzlePieceData otherPiece = Puzzle.AllPuzzlePieces[i];
						float distance = Vector3.Distance(new Vector3(base.transform.position.x, base.transform.position.y, 0f), new Vector3(otherPiece.TrenutnaPozicija.x, otherPiece.TrenutnaPozicija.y, 0f));
						if (!(distance < najbliza) || base.transform.parent == otherPiece.komadic.transform.parent)
						{
							continue;
						}
						SnapList.Add(otherPiece);
					}
					PuzzleData.PuzzlePieceData currentPiece = Puzzle.AllPuzzlePieces[redniBroj];
					IspitajMogucnostSpajanja(currentPiece);
					// If the grabbed piece has no match, each other piece of the same group is
					// tried in turn until one finds a neighbour; currentPiece then refers to that
					// piece.
					if (SnapListOK.Count == 0)
					{
						List<PuzzleData.PuzzlePieceData> groupPieces = new List<PuzzleData.PuzzlePieceData>();
						for (int j = 0; j < Puzzle.ukupanBrKom; j++)
						{
							if (j != redniBroj)
							{
								PuzzleData.PuzzlePieceData groupPiece = Puzzle.AllPuzzlePieces[j];
								if (groupPiece.komadic.transform.parent == currentPiece.komadic.transform.parent)
								{
									groupPieces.Add(groupPiece);
								}
							}
						}
						bool found = false;
						int groupIndex = 0;
						while (!found && groupIndex < groupPieces.Count)
						{
							SnapListOK.Clear();
							SnapList.Clear();
							currentPiece = groupPieces[groupIndex];
							for (int k = 0; k < Puzzle.ukupanBrKom; k++)
							{
								if (k == currentPiece.redniBroj)
								{
									continue;
								}
								PuzzleData.PuzzlePieceData candidate = Puzzle.AllPuzzlePieces[k];
								float candidateDistance = Vector3.Distance(new Vector3(currentPiece.komadic.transform.position.x, currentPiece.komadic.transform.position.y, 0f), new Vector3(candidate.TrenutnaPozicija.x, candidate.TrenutnaPozicija.y, 0f));
								if (candidateDistance < najbliza && currentPiece.komadic.transform.parent != candidate.komadic.transform.parent)
								{
									SnapList.Add(candidate);
								}
							}
							IspitajMogucnostSpajanja(currentPiece);
							groupIndex++;
							if (SnapListOK.Count != 0)
							{
								found = true;
							}
						}
					}
					bOKPos = false;
					par1 = null;
					par2 = null;
					if (SnapListOK.Count > 0)
					{
						par1 = base.transform.parent;
						par2 = SnapListOK[0].komadic.transform.parent;
						// The first child of both groups must still have an active collider;
						// otherwise the drop stays where it is.
						if (par1.GetChild(0).GetComponent<BoxCollider>().enabled && par2.GetChild(0).GetComponent<BoxCollider>().enabled)
						{
							bOKPos = true;
							// The snapped group gets a z one KorakPomeranja past the last snapped
							// group, and the shared counter advances so the next snap goes
							// further.
							snapPos = SnapListOK[0].SnapOffset + SnapListOK[0].komadic.transform.localPosition - currentPiece.komadic.transform.localPosition;
							snapPos = new Vector3(snapPos.x, snapPos.y, Puzzle.minVisinaKomadica + Puzzle.KorakPomeranja);
							Puzzle.minVisinaKomadica += Puzzle.KorakPomeranja;
						}
					}
					bPozicioniranje = false;
				}
				if (bOKPos)
				{
					// Target pieces cannot be grabbed while the moved group settles.
					if (par2 != null)
					{
						foreach (Transform item in par2)
						{
							item.GetComponent<PuzzlePiece>().bEnableDrag = false;
						}
					}
					bVanEkrana = false;
					backOutOfBorderTime = 0f;
					if (PlayerPrefs.GetString("Effect", "ON") == "ON" && !GetComponent<AudioSource>().isPlaying)
					{
						GetComponent<AudioSource>().Play();
					}
					try
					{
						// The group position is rebuilt from the grid numbers in the parent names.
						// With brojKomX 4, par_010 against par_005 gives column 2 minus 1 and row
						// 2 minus 1, so the group goes one step right of and one step below par2,
						// as y is negated per row.
						int movedIndex = int.Parse(par1.name.Replace("par_", string.Empty));
						int targetIndex = int.Parse(par2.name.Replace("par_", string.Empty));
						float targetColumn = targetIndex % Puzzle.brojKomX;
						int targetRow = (int)Mathf.Floor((float)(targetIndex / Puzzle.brojKomX));
						float movedColumn = movedIndex % Puzzle.brojKomX;
						int movedRow = (int)Mathf.Floor((float)(movedIndex / Puzzle.brojKomX));
						float columnDiff = movedColumn - targetColumn;
						float rowDiff = (float)movedRow - (float)targetRow;
						snapPos = new Vector3(par2.position.x + columnDiff * offsetPuzzle, par2.position.y + (0f - rowDiff) * offsetPuzzle, snapPos.z);
						// With t = backTime*10, the Lerp reaches snapPos after 0.1 seconds because
						// Lerp clamps t to 1.
						base.transform.parent.position = Vector3.Lerp(base.transform.parent.position, snapPos, backTime * 10f);
						if (base.transform.parent.position.z > 5f)
						{
							base.transform.parent.position = new Vector3(base.transform.parent.position.x, base.transform.parent.position.y, 5f);
						}
					}
					catch
					{
					}
				}
				// Snapping and input stay suspended until 0.2 seconds after release.
				if (!(backTime > 0.2f))
				{
					return;
				}
				if (par1 != null && par2 != null && bOKPos)
				{
					if (par2 != null)
					{
						foreach (Transform item2 in par2)
						{
							item2.GetComponent<PuzzlePiece>().bEnableDrag = true;
						}
					}
					// Children are copied first so that reparenting does not change the collection
					// being enumerated.
					List<Transform> movedChildren = new List<Transform>();
					foreach (Transform item3 in par1)
					{
						movedChildren.Add(item3);
					}
					foreach (Transform item4 in movedChildren)
					{
						// Local z is reset to 0 so the merged group lies in one plane.
						item4.parent = par2;
						item4.localPosition = new Vector3(item4.localPosition.x, item4.localPosition.y, 0f);
					}
					// Removes par1's root object, which is par1 itself when it has no parent.
					UnityEngine.Object.Destroy(par1.root.gameObject);
					par2.transform.position = new Vector3(par2.transform.position.x, par2.transform.position.y, snapPos.z);
					// The end-of-game check runs after a half-second delay through
					// ProveraKrajaIgre.
					StartCoroutine("ProveraKrajaIgre");
				}
				// Reached whether or not a snap happened, so a drop with no neighbour simply
				// returns control to the player.
				bEnableDrag = true;
				bOKPos = false;
			}
		}
		catch
		{
		}
	}

	private void IspitajMogucnostSpajanja(PuzzleData.PuzzlePieceData apd)
	{
		// Pieces whose group is nested under another object take no part in snapping.
		if (apd.komadic.transform.parent.parent != null)
		{
			Debug.Log(apd.komadic.transform.parent.parent.name);
			return;
		}
		foreach (PuzzleData.PuzzlePieceData item in SnapList)
		{
			if (item.komadic.transform.parent.parent != null)
			{
				Debug.Log(item.komadic.transform.parent.parent.name);
				continue;
			}
			float deltaX = apd.TrenutnaPozicija.x - item.TrenutnaPozicija.x;
			float deltaY = apd.TrenutnaPozicija.y - item.TrenutnaPozicija.y;
			// The dominant axis of the offset decides which side is tested. Horizontal matches
			// need consecutive numbers and equal redY, so apd 2 lying left of item 3 in the same
			// row matches. Vertical matches need numbers exactly brojKomX apart.
			if (Mathf.Abs(deltaX) > Mathf.Abs(deltaY))
			{
				if (deltaX < 0f)
				{
					if (apd.redniBroj == item.redniBroj - 1 && apd.redY == item.redY)
					{
						// SnapOffset is stored on the shared piece data: item's parent position
						// shifted one spacing toward the side where apd lies.
						Vector3 snapOffset = item.TrenutnaPozicijaRoditelja + new Vector3((0f - item.razmak) * item.scaleX, 0f, 0f);
						SnapListOK.Add(item);
						item.SnapOffset = snapOffset;
					}
				}
				else if (apd.redniBroj == item.redniBroj + 1 && apd.redY == item.redY)
				{
					Vector3 snapOffset2 = item.TrenutnaPozicijaRoditelja + new Vector3(item.razmak * item.scaleX, 0f, 0f);
					SnapListOK.Add(item);
					item.SnapOffset = snapOffset2;
				}
			}
			else if (deltaY > 0f)
			{
				// deltaY > 0 means apd lies above item, so apd must be one grid row earlier.
				if (apd.redniBroj == item.redniBroj - Puzzle.brojKomX)
				{
					Vector3 snapOffset3 = item.TrenutnaPozicijaRoditelja + new Vector3(0f, item.razmak * item.scaleY, 0f);
					SnapListOK.Add(item);
					item.SnapOffset = snapOffset3;
				}
			}
			else if (apd.redniBroj == item.redniBroj + Puzzle.brojKomX)
			{
				Vector3 snapOffset4 = item.TrenutnaPozicijaRoditelja + new Vector3(0f, (0f - item.razmak) * item.scaleY, 0f);
				SnapListOK.Add(item);
				item.SnapOffset = snapOffset4;
			}
		}
	}

	private void MouseBtnDown()
	{
		RaycastHit hitInfo = default(RaycastHit);
		// The hit must be this piece by name, and the object found under that name must have an
		// enabled BoxCollider.
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitInfo) && hitInfo.transform.name == base.gameObject.name && GameObject.Find(base.gameObject.name).transform.GetComponent<BoxCollider>().enabled)
		{
			ProveraPogresnoSpojeno();
			bStartDrag = true;
			// The parent's screen depth and the cursor-to-group offset are kept so the group does
			// not jump to the cursor.
			screenPoint = Camera.main.WorldToScreenPoint(base.transform.parent.position);
			offset = base.transform.parent.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
			startZPoz = base.transform.parent.position.z;
			// Each grab lowers the shared maxVisinaKomadica by one KorakPomeranja, never below
			// -990; a value of -10 with a step of 1 gives -11.
			pomeranje = ((Puzzle.maxVisinaKomadica - Puzzle.KorakPomeranja >= -990f) ? (Puzzle.maxVisinaKomadica - Puzzle.KorakPomeranja) : (-990f));
			Puzzle.maxVisinaKomadica = pomeranje;
		}
	}

	/// <summary>
	/// Before a drag, any piece whose offset from its group differs from its grid offset by more
	/// than 0.1 is split off into a new group of its own. The piece's own number follows "pp_r", 2 or
	/// 3 digits up to the "_x" part.
	/// </summary>
	private void ProveraPogresnoSpojeno()
	{
		Transform parent = base.transform.parent;
		List<Transform> misplacedPieces = new List<Transform>();
		foreach (Transform item in parent)
		{
			int parentIndex = int.Parse(parent.name.Replace("par_", string.Empty));
			string pieceName = item.name.Replace("pp_r", string.Empty);
			int pieceIndex = int.Parse(pieceName.Substring(0, pieceName.IndexOf('_')));
			float parentColumn = parentIndex % Puzzle.brojKomX;
			int parentRow = (int)Mathf.Floor((float)(parentIndex / Puzzle.brojKomX));
			float pieceColumn = pieceIndex % Puzzle.brojKomX;
			int pieceRow = (int)Mathf.Floor((float)(pieceIndex / Puzzle.brojKomX));
			float columnDiff = pieceColumn - parentColumn;
			float rowDiff = pieceRow - parentRow;
			// Zero when the piece sits exactly at its grid offset: with brojKomX 4, parent par_005
			// and piece 6 give columnDiff 1 and rowDiff 0, so the piece belongs offsetPuzzle to
			// the right of the parent.
			Vector3 deviation = parent.position - item.position + new Vector3(columnDiff * offsetPuzzle, (0f - rowDiff) * offsetPuzzle, 0f);
			if (Mathf.Abs(deviation.x) > 0.1f || Mathf.Abs(deviation.y) > 0.1f)
			{
				Debug.Log("GRESKA U POZICIJI     " + item.name + "         " + deviation);
				misplacedPieces.Add(item);
			}
		}
		// Split-off pieces are collected first and moved afterwards so that reparenting does not
		// alter the enumeration above.
		foreach (Transform item2 in misplacedPieces)
		{
			int groupIndex = int.Parse(parent.name.Replace("par_", string.Empty));
			string pieceName2 = item2.name.Replace("pp_r", string.Empty);
			int pieceIndex2 = int.Parse(pieceName2.Substring(0, pieceName2.IndexOf('_')));
			Transform oldParent = parent;
			// The new group is named with the piece's number padded to three digits, matching the
			// par_ pattern parsed in Update. It is placed at the piece so the piece keeps its
			// world position.
			GameObject newParent = new GameObject("par_" + pieceIndex2.ToString().PadLeft(3, '0'));
			newParent.tag = "PuzzlePieceParent";
			newParent.transform.position = item2.transform.position;
			item2.transform.parent = newParent.transform;
			if (item2.transform.parent.position.z > 5f)
			{
				item2.transform.parent.position = new Vector3(item2.transform.parent.position.x, item2.transform.parent.position.y, 5f);
			}
			// The old group is destroyed once its last piece has left.
			if (oldParent.childCount == 0)
			{
				UnityEngine.Object.Destroy(oldParent.gameObject);
			}
		}
	}

	private void MouseDragItem()
	{
		// The depth captured on press keeps the cursor mapped onto the group's plane.
		Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		curPosition = Camera.main.ScreenToWorldPoint(position) + offset;
		float minX = base.transform.parent.GetChild(0).position.x;
		float maxX = base.transform.parent.GetChild(0).position.x;
		float minY = base.transform.parent.GetChild(0).position.y;
		float maxY = base.transform.parent.GetChild(0).position.y;
		for (int i = 0; i < base.transform.parent.childCount; i++)
		{
			if (minX > base.transform.parent.GetChild(i).position.x)
			{
				minX = base.transform.parent.GetChild(i).position.x;
			}
			if (minY > base.transform.parent.GetChild(i).position.y)
			{
				minY = base.transform.parent.GetChild(i).position.y;
			}
			if (maxX < base.transform.parent.GetChild(i).position.x)
			{
				maxX = base.transform.parent.GetChild(i).position.x;
			}
			if (maxY < base.transform.parent.GetChild(i).position.y)
			{
				maxY = base.transform.parent.GetChild(i).position.y;
			}
		}
		// The drag z becomes 5 once the cursor point is inside the camera view shrunk by 3/8 of
		// this piece's width and 5/14 of its height on each side, and pomeranje exceeds 5;
		// otherwise pom_pomeranje keeps its last value. With a left edge of -10 and a width of 2,
		// x must be at least -9.25.
		if (Camera.main.ViewportToWorldPoint(Vector3.zero).x + GetComponent<Renderer>().bounds.size.x / 2f - GetComponent<Renderer>().bounds.size.x / 8f <= curPosition.x && Camera.main.ViewportToWorldPoint(Vector3.one).x - GetComponent<Renderer>().bounds.size.x / 2f + GetComponent<Renderer>().bounds.size.x / 8f >= curPosition.x && Camera.main.ViewportToWorldPoint(Vector3.zero).y + GetComponent<Renderer>().bounds.size.y / 2f - GetComponent<Renderer>().bounds.size.y / 7f <= curPosition.y && Camera.main.ViewportToWorldPoint(Vector3.one).y - GetComponent<Renderer>().bounds.size.y / 2f + GetComponent<Renderer>().bounds.size.y / 7f >= curPosition.y && pomeranje > 5f)
		{
			pom_pomeranje = 5f;
		}
		base.transform.parent.position = new Vector3(curPosition.x, curPosition.y, pom_pomeranje);
	}

	private void MouseStopDragItem()
	{
		bStartDrag = false;
		backTime = 0f;
		dropPos = base.transform.parent.position;
		// Groups of more than one piece are dropped at z 0; a single piece keeps its dragging z.
		if (base.transform.parent.childCount > 1)
		{
			base.transform.parent.position = new Vector3(base.transform.parent.position.x, base.transform.parent.position.y, 0f);
			dropPos = base.transform.parent.position;
		}
		// Hands control to the snapping pass in Update.
		bEnableDrag = false;
		bPozicioniranje = true;
		Vector2 overflow = new Vector2(0f, 0f);
		// Measures how far any piece of the group lies beyond the drop limits; below the origin
		// only 70% of maxPomeranjeY is allowed. With maxPomeranjeX 7, a piece at x -8.5 overflows
		// by 1.5.
		for (int i = 0; i < base.transform.parent.childCount; i++)
		{
			Vector3 position = base.transform.parent.GetChild(i).position;
			float overflowX = Mathf.Abs(position.x) - maxPomeranjeX;
			float overflowY = Mathf.Abs(position.y) - maxPomeranjeY;
			if (position.y < 0f)
			{
				overflowY = Mathf.Abs(position.y) - maxPomeranjeY * 0.7f;
			}
			if (overflowX > 0f)
			{
				if (overflow.x < overflowX)
				{
					overflow.x = overflowX;
					bVanEkrana = true;
				}
			}
			else
			{
				overflowX = 0f;
			}
			if (overflowY > 0f)
			{
				if (overflow.y < overflowY)
				{
					overflow.y = overflowY;
				}
			}
			else
			{
				overflowY = 0f;
			}
			PocPosVanEkr = base.transform.parent.position;
			// The values left after the loop combine the largest overflows with the signs of the
			// last child's position, and add 5 to z.
			ZavrsnaPosVanEkr = base.transform.parent.position - new Vector3(Mathf.Sign(position.x) * overflow.x, Mathf.Sign(position.y) * overflow.y, -5f);
		}
	}

	private IEnumerator ProveraKrajaIgre()
	{
		// Delay before the puzzle-wide completion check in Puzzle.ProveraKraja.
		yield return new WaitForSeconds(0.5f);
		Puzzle.ProveraKraja();
	}

	private bool PodesiKomade()
	{
		// Looks up the level controller by object name on each call.
		return GameObject.Find("empty_LevelControl").GetComponent<Puzzle>().ProveriPozicijuKomada();
	}
}
