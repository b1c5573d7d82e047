using UnityEngine;

namespace PuzzleData {
    /// <summary>
    /// One piece of the picture puzzle, kept in Puzzle.AllPuzzlePieces under its redniBroj. A
    /// class, so values written through the dictionary or a foreach variable stay on the shared
    /// entry.
    /// </summary>
    public class PuzzlePieceData {
        public GameObject komadic;
        /// <summary>
        /// World position of the piece in the solved picture, taken when it was created.
        /// </summary>
        public Vector3 PocetnaPozicija;
        /// <summary>
        /// Row-major index: redY * Puzzle.brojKomX + redX.
        /// </summary>
        public int redniBroj;
        public int redX;
        public int redY;
        public int razmak;
        public float scaleX;
        public float scaleY;
        public Strana StrGore;
        public Strana StrDole;
        public Strana StrLevo;
        public Strana StrDesno;

        /// <summary>
        /// Start and target of the shuffle animation, which moves the piece's parent between them.
        /// </summary>
        public Vector3 PocetnaPozicijaRoditelja;
        public Vector3 ZadataPozicijaRoditelja;
        /// <summary>
        /// Parent position that a neighbour dropped next to this piece snaps to.
        /// </summary>
        public Vector3 SnapOffset;

        public PuzzlePieceData(GameObject komadic, Vector3 pocetnaPozicija, int redniBroj, int redX, int redY, int razmak, float scaleX, float scaleY, Strana gore, Strana dole, Strana levo, Strana desno) {
            this.komadic = komadic;
            PocetnaPozicija = pocetnaPozicija;
            this.redniBroj = redniBroj;
            this.redX = redX;
            this.redY = redY;
            this.razmak = razmak;
            this.scaleX = scaleX;
            this.scaleY = scaleY;
            StrGore = gore;
            StrDole = dole;
            StrLevo = levo;
            StrDesno = desno;
        }

        /// <summary>
        /// Where the piece is now, in world space.
        /// </summary>
        public Vector3 TrenutnaPozicija {
            get { return komadic.transform.position; }
        }

        /// <summary>
        /// Position of the piece's parent ("par_..."), which carries the piece and any group
        /// joined to it.
        /// </summary>
        public Vector3 TrenutnaPozicijaRoditelja {
            get { return komadic.transform.parent.position; }
            set { komadic.transform.parent.position = value; }
        }
    }
}
