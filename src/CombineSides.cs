using UnityEngine;

/// <summary>
/// On the puzzle piece prefab. Puzzle.RasporediElemente hands each new piece its four sides and
/// grid cell here; the pieces below and to the right read StrDole and StrDesno to fit against it.
/// Shaping the mesh to the sides is the renderer's part.
/// </summary>
public class CombineSides : MonoBehaviour
{
	public PuzzleData.Strana StrGore;

	public PuzzleData.Strana StrDole;

	public PuzzleData.Strana StrLevo;

	public PuzzleData.Strana StrDesno;

	/// <summary>
	/// Records the sides here and on the piece's PuzzlePiece, and gives the piece its row-major
	/// index r * brojKomX + c, which only this sets.
	/// </summary>
	public void KreirajKomadic(PuzzleData.Strana gore, PuzzleData.Strana dole, PuzzleData.Strana levo, PuzzleData.Strana desno, int brojKomX, int brojKomY, int c, int r)
	{
		StrGore = gore;
		StrDole = dole;
		StrLevo = levo;
		StrDesno = desno;

		PuzzlePiece komad = GetComponent<PuzzlePiece>();
		komad.StrGore = gore;
		komad.StrDole = dole;
		komad.StrLevo = levo;
		komad.StrLesno = desno;
		komad.redniBroj = r * brojKomX + c;
	}
}
