/// <summary>
/// The puzzles that a Gorev can stand for.
/// </summary>
public enum Gorevim {
    Kitaplik, Saat, Asansor, Tuvalet, Morg, Pc, Kat2Oda1
}
