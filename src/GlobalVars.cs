// State shared across the game's scripts; the game begins on level 1 with sound on.
public class GlobalVars {
	public static int nivel = 1;
	public static float tiempoPartida;
	public static int peoplePicked, coinsEarned;
	public static bool sound = true;
	public static bool puede_abrir;
}
